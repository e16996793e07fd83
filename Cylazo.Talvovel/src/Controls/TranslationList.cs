/*
 * Fetches translations of a term from the configured service and fills a three-column list with
 * the term, language and translation from each returned JSON object. Each SetSourceTerm call
 * builds its own RestService with a five-second timeout and waits for the answer on the caller's
 * thread. The configure and close buttons are public so the host can wire them.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Cylazo.Resources;
using Newtonsoft.Json.Linq;

namespace Cylazo.Controls
{
    /// <summary>
    /// Lists translations of the typed term into the current language, from the translation
    /// service.
    /// </summary>
    public class TranslationList : UserControl
    {
        public TranslationList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty term, or no answer from the service, leaves the list empty.
        /// </summary>
        public void SetSourceTerm(string term, string fromCode, string toCode)
        {
            // Clearing first means an early return shows an empty list rather than the previous
            // term's results.
            translationsList.Items.Clear();
            if (string.IsNullOrEmpty(term))
            {
                return;
            }
            var service = new RestService.RestService(Options.Instance.Settings.General.ServiceUrl) { Timeout = 5000 };
            string answer;
            try
            {
                // Each value is escaped so that a term containing spaces or & stays a single query
                // value; e.g. avoir faim is sent as avoir%20faim.
                answer = service.CallRestService(string.Format("translate?term={0}&from={1}&to={2}",
                    Uri.EscapeDataString(term), Uri.EscapeDataString(fromCode), Uri.EscapeDataString(toCode)), null, RestService.RestService.MethodType.GET);
            }
            catch (WebException)
            {
                // A WebException from the call ends here, with the list already cleared.
                return;
            }
            // The answer must parse as a JSON array of objects; JArray.Parse throws otherwise, and
            // that exception is not caught here.
            foreach (var translation in JArray.Parse(answer))
            {
                var item = new ListViewItem((string)translation["Term"]);
                item.SubItems.Add((string)translation["Language"]);
                item.SubItems.Add((string)translation["Translation"]);
                translationsList.Items.Add(item);
            }
        }

        #region Code Behind Designer
        public ListView translationsList;
        private ColumnHeader columnTerm;
        private ColumnHeader columnLanguage;
        private ColumnHeader columnTranslation;
        public Button translationsConfigure;
        public Button translationsClose;

        private void InitializeComponent()
        {
            this.translationsList = new System.Windows.Forms.ListView();
            this.columnTerm = new System.Windows.Forms.ColumnHeader();
            this.columnLanguage = new System.Windows.Forms.ColumnHeader();
            this.columnTranslation = new System.Windows.Forms.ColumnHeader();
            this.translationsConfigure = new System.Windows.Forms.Button();
            this.translationsClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // translationsList
            // 
            this.translationsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.translationsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTerm,
            this.columnLanguage,
            this.columnTranslation});
            this.translationsList.FullRowSelect = true;
            this.translationsList.Location = new System.Drawing.Point(0, 0);
            this.translationsList.MultiSelect = false;
            this.translationsList.Name = "translationsList";
            this.translationsList.Size = new System.Drawing.Size(680, 27);
            this.translationsList.View = System.Windows.Forms.View.Details;
            // 
            // columnTerm
            // 
            this.columnTerm.Text = "Term";
            this.columnTerm.Width = 160;
            // 
            // columnLanguage
            // 
            this.columnLanguage.Text = "Language";
            this.columnLanguage.Width = 80;
            // 
            // columnTranslation
            // 
            this.columnTranslation.Text = "Translation";
            this.columnTranslation.Width = 200;
            // 
            // translationsConfigure
            // 
            this.translationsConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.translationsConfigure.Location = new System.Drawing.Point(684, 0);
            this.translationsConfigure.Name = "translationsConfigure";
            this.translationsConfigure.Size = new System.Drawing.Size(22, 22);
            this.translationsConfigure.Text = "...";
            // 
            // translationsClose
            // 
            this.translationsClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.translationsClose.Location = new System.Drawing.Point(708, 0);
            this.translationsClose.Name = "translationsClose";
            this.translationsClose.Size = new System.Drawing.Size(22, 22);
            this.translationsClose.Text = "X";
            // 
            // TranslationList
            // 
            this.Controls.Add(this.translationsList);
            this.Controls.Add(this.translationsConfigure);
            this.Controls.Add(this.translationsClose);
            this.Name = "TranslationList";
            this.Size = new System.Drawing.Size(732, 27);
            this.ResumeLayout(false);
        }
        #endregion Code Behind Designer
    }
}

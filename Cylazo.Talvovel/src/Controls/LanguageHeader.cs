/*
 * A user control that shows a language's name, SIL code, verb count and flag, with two public
 * buttons for the host form to wire up.
 */
using System.Windows.Forms;
using Cylazo.Database.Model;

namespace Cylazo.Controls
{
    /// <summary>
    /// Shows the selected language beside the language list.
    /// </summary>
    public class LanguageHeader : UserControl
    {
        public LanguageHeader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call replaces all three displays; a null FlagImage clears the picture.
        /// </summary>
        public void SetLanguage(Language language)
        {
            labelName.Text = language.Name;
            labelDetails.Text = string.Format("Code: {0}\r\nVerbs: {1}", language.SilCode, language.WordCount);
            pictureFlag.Image = language.FlagImage;
        }

        #region Code Behind Designer
        private PictureBox pictureFlag;
        private Label labelName;
        private Label labelDetails;
        public Button buttonConjugateVerbs;
        public Button buttonMoreInformation;

        private void InitializeComponent()
        {
            this.pictureFlag = new System.Windows.Forms.PictureBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelDetails = new System.Windows.Forms.Label();
            this.buttonConjugateVerbs = new System.Windows.Forms.Button();
            this.buttonMoreInformation = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureFlag
            // 
            this.pictureFlag.Location = new System.Drawing.Point(12, 14);
            this.pictureFlag.Name = "pictureFlag";
            this.pictureFlag.Size = new System.Drawing.Size(32, 22);
            this.pictureFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.labelName.Location = new System.Drawing.Point(52, 10);
            this.labelName.Name = "labelName";
            // 
            // labelDetails
            // 
            this.labelDetails.AutoSize = true;
            this.labelDetails.Location = new System.Drawing.Point(54, 46);
            this.labelDetails.Name = "labelDetails";
            // 
            // buttonConjugateVerbs
            // 
            this.buttonConjugateVerbs.Location = new System.Drawing.Point(54, 90);
            this.buttonConjugateVerbs.Name = "buttonConjugateVerbs";
            this.buttonConjugateVerbs.Size = new System.Drawing.Size(140, 26);
            this.buttonConjugateVerbs.Text = "Conjugate Verbs";
            // 
            // buttonMoreInformation
            // 
            this.buttonMoreInformation.Location = new System.Drawing.Point(204, 90);
            this.buttonMoreInformation.Name = "buttonMoreInformation";
            this.buttonMoreInformation.Size = new System.Drawing.Size(140, 26);
            this.buttonMoreInformation.Text = "More Information";
            // 
            // LanguageHeader
            // 
            this.Controls.Add(this.pictureFlag);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelDetails);
            this.Controls.Add(this.buttonConjugateVerbs);
            this.Controls.Add(this.buttonMoreInformation);
            this.Name = "LanguageHeader";
            this.Size = new System.Drawing.Size(592, 405);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Code Behind Designer
    }
}

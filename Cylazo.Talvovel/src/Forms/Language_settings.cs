/*
 * Lets the user mark favourite languages. The constructor fills a checked list with the
 * repository's languages, each ticked by its stored Favorite flag. The OK handler writes each
 * item's ticked state back through SetFavorite. Cancel saves nothing, because only OK's Click
 * handler writes.
 */
using System;
using System.Windows.Forms;
using Cylazo.Database.Model;
using Cylazo.Database.Repository;

namespace Cylazo.Talvovel
{
    /// <summary>
    /// Marks the favourite languages that View > Show Languages can filter on.
    /// </summary>
    public class Language_settings : Form
    {
        public Language_settings()
        {
            InitializeComponent();
            foreach (var language in new LanguageRepository().GetList(null))
            {
                // Each item is the Language object itself, so buttonOk_Click can cast it back, and
                // DisplayMember shows its Name.
                listFavorites.Items.Add(language, language.Favorite);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            var repository = new LanguageRepository();
            for (var i = 0; i < listFavorites.Items.Count; i++)
            {
                var language = (Language)listFavorites.Items[i];
                language.Favorite = listFavorites.GetItemChecked(i);
                repository.SetFavorite(language);
            }
        }

        #region Code Behind Designer
        private Label labelFavorites;
        private CheckedListBox listFavorites;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.labelFavorites = new System.Windows.Forms.Label();
            this.listFavorites = new System.Windows.Forms.CheckedListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFavorites
            // 
            this.labelFavorites.Location = new System.Drawing.Point(16, 12);
            this.labelFavorites.Name = "labelFavorites";
            this.labelFavorites.Size = new System.Drawing.Size(300, 20);
            this.labelFavorites.Text = "Favorite languages:";
            // 
            // listFavorites
            // 
            this.listFavorites.CheckOnClick = true;
            this.listFavorites.DisplayMember = "Name";
            this.listFavorites.Location = new System.Drawing.Point(16, 36);
            this.listFavorites.Name = "listFavorites";
            this.listFavorites.Size = new System.Drawing.Size(300, 160);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(160, 208);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 24);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(241, 208);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.Text = "Cancel";
            // 
            // Language_settings
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(332, 244);
            this.Controls.Add(this.labelFavorites);
            this.Controls.Add(this.listFavorites);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Language_settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Language Options";
            this.ResumeLayout(false);
        }
        #endregion Code Behind Designer
    }
}

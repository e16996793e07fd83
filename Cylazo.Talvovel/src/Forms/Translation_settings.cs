/*
 * Edits two translation options. The constructor copies them from Options.Instance into the check
 * box and text box. The OK handler copies them back and saves the options file. Cancel leaves the
 * shared settings as they were.
 */
using System;
using System.Windows.Forms;
using Cylazo.Resources;

namespace Cylazo.Talvovel
{
    public class Translation_settings : Form
    {
        public Translation_settings()
        {
            InitializeComponent();
            checkTranslateWhenTyping.Checked = Options.Instance.Settings.Translation.TranslateWhenTyping;
            textFromLanguage.Text = Options.Instance.Settings.Translation.TranslateFromLanguage;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Options.Instance.Settings.Translation.TranslateWhenTyping = checkTranslateWhenTyping.Checked;
            // The code is stored trimmed, so " eng " is saved as "eng", and a blank box saves an
            // empty string.
            Options.Instance.Settings.Translation.TranslateFromLanguage = textFromLanguage.Text.Trim();
            Options.Instance.Save();
        }

        #region Code Behind Designer
        private CheckBox checkTranslateWhenTyping;
        private Label labelFromLanguage;
        private TextBox textFromLanguage;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.checkTranslateWhenTyping = new System.Windows.Forms.CheckBox();
            this.labelFromLanguage = new System.Windows.Forms.Label();
            this.textFromLanguage = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkTranslateWhenTyping
            // 
            this.checkTranslateWhenTyping.Location = new System.Drawing.Point(16, 16);
            this.checkTranslateWhenTyping.Name = "checkTranslateWhenTyping";
            this.checkTranslateWhenTyping.Size = new System.Drawing.Size(300, 20);
            this.checkTranslateWhenTyping.Text = "Translate when typing";
            // 
            // labelFromLanguage
            // 
            this.labelFromLanguage.Location = new System.Drawing.Point(16, 46);
            this.labelFromLanguage.Name = "labelFromLanguage";
            this.labelFromLanguage.Size = new System.Drawing.Size(200, 20);
            this.labelFromLanguage.Text = "Translate from (SIL code):";
            // 
            // textFromLanguage
            // 
            this.textFromLanguage.Location = new System.Drawing.Point(220, 44);
            this.textFromLanguage.Name = "textFromLanguage";
            this.textFromLanguage.Size = new System.Drawing.Size(96, 22);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(160, 84);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 24);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(241, 84);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.Text = "Cancel";
            // 
            // Translation_settings
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(332, 120);
            this.Controls.Add(this.checkTranslateWhenTyping);
            this.Controls.Add(this.labelFromLanguage);
            this.Controls.Add(this.textFromLanguage);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Translation_settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Translation Options";
            this.ResumeLayout(false);
        }
        #endregion Code Behind Designer
    }
}

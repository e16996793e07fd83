/*
 * A dialog that loads two general options into checkboxes and, on OK, writes them back and saves
 * Options. Cancel closes the dialog without writing anything.
 */
using System;
using System.Windows.Forms;
using Cylazo.Resources;

namespace Cylazo.Talvovel
{
    public class General_settings : Form
    {
        public General_settings()
        {
            InitializeComponent();
            checkWarnNonExisting.Checked = Options.Instance.Settings.General.WarnNonExisting;
            checkForUpdates.Checked = Options.Instance.Settings.General.CheckForUpdates;
        }

        /// <summary>
        /// buttonOk also carries DialogResult.OK, so the dialog closes as well. The settings are
        /// saved here at once rather than left for the caller.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Options.Instance.Settings.General.WarnNonExisting = checkWarnNonExisting.Checked;
            Options.Instance.Settings.General.CheckForUpdates = checkForUpdates.Checked;
            Options.Instance.Save();
        }

        #region Code Behind Designer
        private CheckBox checkWarnNonExisting;
        private CheckBox checkForUpdates;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.checkWarnNonExisting = new System.Windows.Forms.CheckBox();
            this.checkForUpdates = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkWarnNonExisting
            // 
            this.checkWarnNonExisting.Location = new System.Drawing.Point(16, 16);
            this.checkWarnNonExisting.Name = "checkWarnNonExisting";
            this.checkWarnNonExisting.Size = new System.Drawing.Size(300, 20);
            this.checkWarnNonExisting.Text = "Warn when a verb is unknown";
            // 
            // checkForUpdates
            // 
            this.checkForUpdates.Location = new System.Drawing.Point(16, 42);
            this.checkForUpdates.Name = "checkForUpdates";
            this.checkForUpdates.Size = new System.Drawing.Size(300, 20);
            this.checkForUpdates.Text = "Check for updates at start";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(160, 80);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 24);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(241, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.Text = "Cancel";
            // 
            // General_settings
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(332, 116);
            this.Controls.Add(this.checkWarnNonExisting);
            this.Controls.Add(this.checkForUpdates);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "General_settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "General Options";
            this.ResumeLayout(false);
        }
        #endregion Code Behind Designer
    }
}

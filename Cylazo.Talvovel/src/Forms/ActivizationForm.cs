/*
 * A dialog that passes the trimmed key to the ActivationManager it was given. It closes with OK
 * when Activate succeeds; otherwise it stays open and shows the manager's message. Close cancels.
 */
using System;
using System.Windows.Forms;
using Cylazo.Resources;

namespace Cylazo.Talvovel
{
    /// <summary>
    /// Asks for an activation key and says why the licence service refused it.
    /// </summary>
    public class ActivizationForm : Form
    {
        private readonly ActivationManager _activationManager;

        public ActivizationForm(ActivationManager activationManager)
        {
            _activationManager = activationManager;
            InitializeComponent();
            // Shows whatever message the manager holds before any attempt is made.
            labelMessage.Text = activationManager.Message;
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            // Trimming drops spaces pasted around the key; setting DialogResult closes the modal
            // dialog.
            if (_activationManager.Activate(textKey.Text.Trim()))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // Message is read after Activate, so it reflects the attempt just made.
            labelMessage.Text = _activationManager.Message;
        }

        #region Code Behind Designer
        private Label labelKey;
        private TextBox textKey;
        private Button buttonActivate;
        private Button buttonClose;
        private Label labelMessage;

        private void InitializeComponent()
        {
            this.labelKey = new System.Windows.Forms.Label();
            this.textKey = new System.Windows.Forms.TextBox();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelKey
            // 
            this.labelKey.Location = new System.Drawing.Point(16, 16);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(360, 20);
            this.labelKey.Text = "Enter your activation key for Cylazo 10:";
            // 
            // textKey
            // 
            this.textKey.Location = new System.Drawing.Point(16, 40);
            this.textKey.Name = "textKey";
            this.textKey.Size = new System.Drawing.Size(360, 22);
            // 
            // labelMessage
            // 
            this.labelMessage.ForeColor = System.Drawing.Color.DarkRed;
            this.labelMessage.Location = new System.Drawing.Point(16, 72);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(360, 40);
            // 
            // buttonActivate
            // 
            this.buttonActivate.Location = new System.Drawing.Point(220, 120);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(75, 24);
            this.buttonActivate.Text = "Activate";
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(301, 120);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 24);
            this.buttonClose.Text = "Close";
            // 
            // ActivizationForm
            // 
            this.AcceptButton = this.buttonActivate;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(392, 156);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.textKey);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonActivate);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivizationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activate Cylazo 10";
            this.ResumeLayout(false);
        }
        #endregion Code Behind Designer
    }
}

/*
 * A fixed dialog showing the product name and the running assembly's version, closed by OK.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Cylazo.Talvovel
{
    public class About : Form
    {
        public About()
        {
            InitializeComponent();
            labelVersion.Text = string.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version);
        }

        #region Code Behind Designer
        private Label labelName;
        private Label labelVersion;
        private Button buttonOk;

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.labelName.Location = new System.Drawing.Point(16, 16);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(260, 30);
            this.labelName.Text = "Cylazo 10";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(18, 54);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(260, 20);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(200, 90);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 24);
            this.buttonOk.Text = "OK";
            // 
            // About
            // 
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(290, 126);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Cylazo";
            this.ResumeLayout(false);
        }
        #endregion Code Behind Designer
    }
}

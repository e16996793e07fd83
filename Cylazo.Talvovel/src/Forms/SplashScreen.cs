/*
 * A borderless, topmost window centred on the screen. label1 is public, so code outside the form
 * can replace its status text, which starts as "Starting".
 */
using System.Windows.Forms;

namespace Cylazo.Talvovel
{
    /// <summary>
    /// Shown while the main window loads the conjugator and the languages.
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        #region Code Behind Designer
        private Label labelTitle;
        public Label label1;

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(20, 30);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(320, 44);
            this.labelTitle.Text = "Cylazo 10";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(316, 20);
            this.label1.Text = "Starting";
            // 
            // SplashScreen
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 150);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion Code Behind Designer
    }
}

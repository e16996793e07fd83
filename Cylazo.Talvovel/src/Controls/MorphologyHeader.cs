/*
 * A self-sizing control whose one label introduces the verb forms listed beneath it.
 */
using System.Windows.Forms;

namespace Cylazo.Controls
{
    /// <summary>
    /// Leads the morphology guesses for the typed word.
    /// </summary>
    public class MorphologyHeader : UserControl
    {
        public MorphologyHeader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The word is quoted as given, e.g. parle shows as 'parle' is a form of:.
        /// </summary>
        public void SetInflected(string word)
        {
            labelInflected.Text = string.Format("'{0}' is a form of:", word);
        }

        #region Code Behind Designer
        private Label labelInflected;

        private void InitializeComponent()
        {
            this.labelInflected = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelInflected
            // 
            this.labelInflected.AutoSize = true;
            this.labelInflected.ForeColor = System.Drawing.Color.Black;
            this.labelInflected.Location = new System.Drawing.Point(0, 4);
            this.labelInflected.Name = "labelInflected";
            // 
            // MorphologyHeader
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.labelInflected);
            this.Name = "MorphologyHeader";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Code Behind Designer
    }
}

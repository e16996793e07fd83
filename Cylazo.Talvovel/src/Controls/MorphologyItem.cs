/*
 * A self-sizing control showing one verb as a public link label, so a host can handle its click.
 */
using System.Windows.Forms;

namespace Cylazo.Controls
{
    /// <summary>
    /// One morphology guess, as a link that carries the verb in its Tag.
    /// </summary>
    public class MorphologyItem : UserControl
    {
        public MorphologyItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text and Tag get the same string, so a click handler can read the verb from Tag.
        /// </summary>
        public void SetVerb(string name)
        {
            verbItem.Text = name;
            verbItem.Tag = name;
        }

        #region Code Behind Designer
        public LinkLabel verbItem;

        private void InitializeComponent()
        {
            this.verbItem = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // verbItem
            // 
            this.verbItem.AutoSize = true;
            this.verbItem.Location = new System.Drawing.Point(0, 4);
            this.verbItem.Name = "verbItem";
            // 
            // MorphologyItem
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.verbItem);
            this.Name = "MorphologyItem";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Code Behind Designer
    }
}

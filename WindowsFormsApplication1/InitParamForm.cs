using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Progress dialog shown while the connect sequence reads the MF parameters. C_Form1 sets
    /// InfoLabel2 and the bar, and closes it once every parameter range has arrived.
    /// </summary>
    public class InitParamForm : Form
    {
        public Label InfoLabel2;
        private ProgressBar progressBar1;

        public InitParamForm()
        {
            this.InfoLabel2 = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            this.InfoLabel2.Location = new Point(12, 12);
            this.InfoLabel2.Name = "InfoLabel2";
            this.InfoLabel2.Size = new Size(300, 20);
            this.progressBar1.Location = new Point(12, 40);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(300, 20);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(324, 74);
            this.Controls.Add(this.InfoLabel2);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "InitParamForm";
            this.Text = "Connecting";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The count behind the percentage can run past 100, so the bar stops at its maximum.
        /// </summary>
        public void UpdateBar(int percent)
        {
            progressBar1.Value = Math.Min(percent, progressBar1.Maximum);
        }
    }
}

/*
 * A page banner that paints its two texts and its bottom line itself, and repaints whenever either
 * text or the control's size changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>
    /// The strip at the top of a page: the title in bold, the subtitle below it, an etched line
    /// along the bottom.
    /// </summary>
    public class WizardBanner : UserControl
    {
        private string _title = string.Empty;
        private string _subtitle = string.Empty;

        public WizardBanner()
        {
            // ResizeRedraw matters here, because the text rectangles and the lines are all worked
            // out from Width and Height.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = SystemColors.Window;
            this.Size = new Size(497, 64);
        }

        [Localizable(true)]
        public string Title
        {
            get { return _title; }
            set { _title = value; Invalidate(); }
        }

        [Localizable(true)]
        public string Subtitle
        {
            get { return _subtitle; }
            set { _subtitle = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Font titleFont = new Font(this.Font, FontStyle.Bold))
            using (Brush textBrush = new SolidBrush(this.ForeColor))
            {
                // This is one line of the bold font, so the title stays on a single line. With a
                // height of 15, the subtitle starts at y 27 and gets Height - 29 pixels.
                int titleHeight = (int)e.Graphics.MeasureString("X", titleFont).Height;
                e.Graphics.DrawString(_title, titleFont, textBrush, new RectangleF(16, 10, this.Width - 24, titleHeight));
                e.Graphics.DrawString(_subtitle, this.Font, textBrush,
                    new RectangleF(32, 12 + titleHeight, this.Width - 40, this.Height - 14 - titleHeight));
            }

            // etched line along the bottom
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.Height - 2, this.Width, this.Height - 2);
            // A dark row and then a light row below it give the etched look on the bottom two
            // pixel rows.
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, this.Height - 1, this.Width, this.Height - 1);
        }
    }
}

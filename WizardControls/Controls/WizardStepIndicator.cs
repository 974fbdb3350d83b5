/*
 * Draws a caption string next to a small picture box, wrapping the text into a rectangle that is
 * vertically centred in the control. Setting DisplayText triggers a repaint, and UseImage shows or
 * hides the picture box. The paint handler reads the picture box's width, so it relies on
 * InitializeComponent having created it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.Controls
{
    public class WizardStepIndicator : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox _doneImage;
        private string _displayText = string.Empty;

        public WizardStepIndicator()
        {
            InitializeComponent();
            // The indicator cannot be selected, so it does not take focus.
            this.SetStyle(ControlStyles.Selectable, false);
        }

        public System.Windows.Forms.PictureBox DoneImage
        {
            get
            {
                return _doneImage;
            }
            set
            {
                _doneImage = value;
            }
        }

        public string DisplayText
        {
            get
            {
                return _displayText;
            }
            set
            {
                _displayText = value;
                this.Invalidate();
            }
        }

        private void WizardStepIndicator_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (this.Visible) {
                this.BackColor = System.Drawing.Color.Transparent;
                Brush drawingBrush = new SolidBrush(this.ForeColor);

                string sampleChar = "X";

                Size charSize = e.Graphics.MeasureString(sampleChar, this.Font).ToSize();
                Size captionSize = e.Graphics.MeasureString(_displayText, this.Font).ToSize();
                // The text is indented by the image width plus one "X" width. For example, with
                // the 32 px image and an "X" measuring 9 px, drawing starts at 41.
                int LeftStart = charSize.Width + _doneImage.Width;
                int TotalWidth = this.Width - 10 - _doneImage.Width;
                //must be positive
                if (TotalWidth <= 0)
                    TotalWidth = 10;

                // Estimates the line count with integer division. At the default width of 167,
                // TotalWidth is 167-10-32=125, so a 300 px caption gives 300/125+1=3 lines of
                // character height.
                int captionHeight = (captionSize.Width / TotalWidth + 1) * charSize.Height;

                // This goes negative when the caption is taller than the control.
                int TopStart = (this.Height - captionHeight) / 2;

                Rectangle captionRect = new Rectangle(LeftStart, TopStart, TotalWidth, captionHeight);

                e.Graphics.DrawString(_displayText, this.Font, drawingBrush, captionRect);
                drawingBrush.Dispose();
            }
        }

        public void UseImage(Bitmap theBmp)
        {
            if (theBmp == null) {
                // Null only hides the box and leaves any earlier image assigned.
                this.DoneImage.Visible = false;
                return;
            }

            // This changes the caller's bitmap in place, so its white pixels become transparent.
            theBmp.MakeTransparent(Color.White);
            this.DoneImage.BackgroundImage = theBmp;
            this.DoneImage.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._doneImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._doneImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _doneImage
            // 
            this._doneImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._doneImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._doneImage.Location = new System.Drawing.Point(0, 16);
            this._doneImage.Name = "_doneImage";
            this._doneImage.Size = new System.Drawing.Size(32, 32);
            this._doneImage.TabIndex = 0;
            this._doneImage.TabStop = false;
            this._doneImage.Visible = false;
            // 
            // WizardStepIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._doneImage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WizardStepIndicator";
            this.Size = new System.Drawing.Size(167, 48);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardStepIndicator_Paint);
            ((System.ComponentModel.ISupportInitialize)(this._doneImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

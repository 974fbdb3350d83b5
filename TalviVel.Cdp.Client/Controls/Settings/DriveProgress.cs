/*
 * Lays out one drive's row: a caption label, a continuous progress bar that stretches with the
 * row's width, and a percentage label pinned to the right edge, which starts at 0%.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client.Controls.Settings
{
    /// <summary>
    /// A drive's progress row: its caption (Text), a progress bar and the percentage beside it.
    /// </summary>
    public class DriveProgress : UserControl
    {
        private Label lblDrive;
        private ProgressBar pbProgress;
        private Label lblPercent;

        public DriveProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text reads and writes the caption label rather than the control's own text.
        /// </summary>
        public override string Text
        {
            get { return lblDrive.Text; }
            set { lblDrive.Text = value; }
        }

        public string PercentComplete
        {
            get { return lblPercent.Text; }
            set { lblPercent.Text = value; }
        }

        /// <summary>
        /// PercentComplete is plain text and is not computed from this bar's value.
        /// </summary>
        public ProgressBar ProgressBar
        {
            get { return pbProgress; }
        }

        private void InitializeComponent()
        {
            this.lblDrive = new Label();
            this.pbProgress = new ProgressBar();
            this.lblPercent = new Label();
            this.SuspendLayout();
            // 
            // lblDrive
            // 
            this.lblDrive.AutoEllipsis = true;
            this.lblDrive.Location = new Point(3, 6);
            this.lblDrive.Name = "lblDrive";
            this.lblDrive.Size = new Size(90, 15);
            this.lblDrive.TabIndex = 0;
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pbProgress.Location = new Point(96, 3);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new Size(190, 18);
            this.pbProgress.Style = ProgressBarStyle.Continuous;
            this.pbProgress.TabIndex = 1;
            // 
            // lblPercent
            // 
            this.lblPercent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblPercent.Location = new Point(290, 6);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new Size(40, 15);
            this.lblPercent.TabIndex = 2;
            this.lblPercent.Text = "0%";
            // 
            // DriveProgress
            // 
            this.Controls.Add(this.lblDrive);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblPercent);
            this.Name = "DriveProgress";
            this.Size = new Size(335, 25);
            this.ResumeLayout(false);
        }
    }
}

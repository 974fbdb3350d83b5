/*
 * Each row pairs a backed-up drive with a choice of target drive. Setting the name or the size
 * rebuilds the check box text, such as "C: (size)", using Helpers.GetFileSize. The check box's
 * single change event is split into CheckedChanged and UnChecked by its new state, and combo
 * changes are passed on as SelectionChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    /// <summary>
    /// One row of a drive list: a check box with the backed-up drive and its size, and the combo
    /// of drives it can go to. CheckedChanged is raised when the box is ticked and UnChecked when
    /// it is cleared; SelectionChanged when the combo's choice changes.
    /// </summary>
    public class DriveAssignment : UserControl
    {
        /// <summary>
        /// Starting empty keeps the check box text blank until a name is set.
        /// </summary>
        private string _driveName = string.Empty;
        private long _driveSize;

        public CheckBox CheckBox1;
        public ComboBox DriveList;

        public event EventHandler CheckedChanged;
        public event EventHandler UnChecked;
        public event EventHandler SelectionChanged;

        public DriveAssignment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DriveName is set first, so the text is briefly built with a size of 0; setting DriveSize
        /// then builds it again.
        /// </summary>
        public DriveAssignment(string driveName, long driveSize)
            : this()
        {
            this.DriveName = driveName;
            this.DriveSize = driveSize;
        }

        public string DriveName
        {
            get { return _driveName; }
            set { _driveName = value; UpdateText(); }
        }

        /// <summary>
        /// Bytes of the backed-up drive.
        /// </summary>
        public long DriveSize
        {
            get { return _driveSize; }
            set { _driveSize = value; UpdateText(); }
        }

        public bool RestoreDrive
        {
            get { return CheckBox1.Checked; }
            set { CheckBox1.Checked = value; }
        }

        private void UpdateText()
        {
            // An empty name gives blank text even when a size is set.
            if (string.IsNullOrEmpty(_driveName))
                CheckBox1.Text = string.Empty;
            else
                CheckBox1.Text = string.Format("{0} ({1})", _driveName, Helpers.GetFileSize(_driveSize));
        }

        /// <summary>
        /// Setting RestoreDrive from code changes the check box, so it raises these events too.
        /// </summary>
        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox1.Checked)
            {
                if (CheckedChanged != null)
                    CheckedChanged(this, e);
            }
            else
            {
                if (UnChecked != null)
                    UnChecked(this, e);
            }
        }

        private void DriveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        /// <summary>
        /// DropDownList lets the user pick only drives already in the combo, and its right anchor
        /// lets it widen with the row.
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckBox1 = new CheckBox();
            this.DriveList = new ComboBox();
            this.SuspendLayout();
            // 
            // CheckBox1
            // 
            this.CheckBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.CheckBox1.AutoEllipsis = true;
            this.CheckBox1.Location = new Point(3, 3);
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.Size = new Size(150, 21);
            this.CheckBox1.TabIndex = 0;
            this.CheckBox1.CheckedChanged += new EventHandler(this.CheckBox1_CheckedChanged);
            // 
            // DriveList
            // 
            this.DriveList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.DriveList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DriveList.FormattingEnabled = true;
            this.DriveList.Location = new Point(160, 3);
            this.DriveList.Name = "DriveList";
            this.DriveList.Size = new Size(165, 21);
            this.DriveList.TabIndex = 1;
            this.DriveList.SelectedIndexChanged += new EventHandler(this.DriveList_SelectedIndexChanged);
            // 
            // DriveAssignment
            // 
            this.Controls.Add(this.CheckBox1);
            this.Controls.Add(this.DriveList);
            this.Name = "DriveAssignment";
            this.Size = new Size(330, 28);
            this.ResumeLayout(false);
        }
    }
}

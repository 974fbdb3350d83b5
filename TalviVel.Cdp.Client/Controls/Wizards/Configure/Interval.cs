/*
 * Collects the interval and weekly baseline schedule as the third of four sidebar steps, working
 * on the WizConfigureData object shared with the other pages. On activation it refills the drive
 * list, copies the stored baseline rules into a day and time grid, seeding Monday at midnight when
 * there are none, and shows the interval in minutes. On Next, FormIsValid checks the interval
 * range and requires at least one rule with no repeated day; only then are the interval, converted
 * to seconds, and the grid rows written back, otherwise navigation is cancelled. Grid handlers
 * grow the grid a row at a time and open a day dropdown on the first click in a row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Wizard.UI;
using System.Globalization;

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    public class Interval : InternalWizardPage
    {

        #region Variables
        /// <summary>
        /// Interval here is stored in seconds while the text box shows minutes.
        /// </summary>
        private WizConfigureData m_data;
        /// <summary>
        /// Row index of the last day cell opened by a click; reset to no row on each activation so
        /// the first click on any row, row 0 included, opens its dropdown.
        /// </summary>
        private int _lastRowEdited = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblBackupDrive;
        private System.Windows.Forms.Label lblDrivesLabel;
        private System.Windows.Forms.Label lblIncrementInterval;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.ListView lvDrives;
        private System.Windows.Forms.ColumnHeader clmEmpty;
        private System.Windows.Forms.ColumnHeader clmName;
        private System.Windows.Forms.ColumnHeader clmType;
        private System.Windows.Forms.ColumnHeader clmTotalSize;
        private System.Windows.Forms.ColumnHeader clmFreeSpace;
        private System.Windows.Forms.DataGridView dataGridView1;
        private TimeColumn calendarColumn1;
        private System.Windows.Forms.Label label1;
        private TimeColumn timeColumn1;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.ColumnHeader clmClusterSize;
        private Wizard.UI.WizardSidebar Sidebar;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmDay;
        private TimeColumn clmTime;
        #endregion

        #region Constructors
        public Interval(WizConfigureData data)
        {
            InitializeComponent();
            this.m_data = data;
            // Steps one and two get the completed image and step three the started image; step
            // four gets only its text and visibility.
            this.Sidebar.WizardStepIndicator1.DisplayText = Properties.Resources.WizConfig_Step_SelectDrivesToProtect;
            this.Sidebar.WizardStepIndicator1.Visible = true;
            this.Sidebar.WizardStepIndicator1.UseImage(Properties.Resources.WizStepComplete_32);

            this.Sidebar.WizardStepIndicator2.DisplayText = Properties.Resources.WizConfig_Step_SpecifyBackupLocation;
            this.Sidebar.WizardStepIndicator2.Visible = true;
            this.Sidebar.WizardStepIndicator2.UseImage(Properties.Resources.WizStepComplete_32);

            this.Sidebar.WizardStepIndicator3.DisplayText = Properties.Resources.WizConfig_Step_DefineIntervals;
            this.Sidebar.WizardStepIndicator3.Visible = true;
            this.Sidebar.WizardStepIndicator3.UseImage(Properties.Resources.WizStepStart_32);

            this.Sidebar.WizardStepIndicator4.DisplayText = Properties.Resources.WizConfig_Step_CreateConfiguration;
            this.Sidebar.WizardStepIndicator4.Visible = true;
        }
        #endregion

        #region Private Methods
        private void Interval_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {

            SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
            this.lblMessage.Visible = false;
            Helpers.PopulateDriveList(this.lvDrives, this.m_data);
            // Cleared before refilling, so going Back and then returning does not duplicate rows.
            this.dataGridView1.Rows.Clear();

            // these will already be populated if this is an edit, or if they are converting a CDP
            // to an image and retaining their settings
            if (this.m_data.Rebaseline.Count == 0)
            {
                // Default rule of Monday at 00:00; only the time part of this date is displayed or
                // read back.
                this.m_data.Rebaseline.Add(new System.Collections.Generic.KeyValuePair<DayOfWeek, DateTime>(DayOfWeek.Monday, new DateTime(1970, 1, 1, 0, 0, 0)));                                
            }
            
            List<System.Collections.Generic.KeyValuePair<System.DayOfWeek, System.DateTime>> rebaselineCopy = new List<System.Collections.Generic.KeyValuePair<System.DayOfWeek, System.DateTime>>();
            foreach (System.Collections.Generic.KeyValuePair<System.DayOfWeek, System.DateTime> kvp in this.m_data.Rebaseline)
            {
                rebaselineCopy.Add(new System.Collections.Generic.KeyValuePair<System.DayOfWeek, System.DateTime>(kvp.Key, kvp.Value));
            }

            foreach (System.Collections.Generic.KeyValuePair<System.DayOfWeek, System.DateTime> kvp in rebaselineCopy)
            {
                // DayOfWeek.ToString yields the same names as the day column's items, so the combo
                // cell accepts them; the time is shown in the current culture's short format.
                this.dataGridView1.Rows.Add(new string[2] { kvp.Key.ToString(), kvp.Value.ToShortTimeString() });
            }

            // The page needs DestinationDrive set before it activates, since its Name is read
            // directly.
            this.lblBackupDrive.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.WizConfig_BackupLocation, this.m_data.DestinationDrive.Name);
            // Seconds to minutes: 600 becomes 10.
            this.txtInterval.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.WizConfig_Increment_Interval, (this.m_data.Interval / 60));

            this._lastRowEdited = -1;
        }
        
        private void Interval_WizardNext(object sender, WizardPageEventArgs e)
        {
            System.DateTime dt;

            // Nothing is written back unless validation passes; otherwise the Next event is
            // cancelled.
            if (this.FormIsValid())
            {
                // Minutes to seconds: 15 becomes 900; FormIsValid has already limited the text to
                // whole numbers 5 to 999.
                this.m_data.Interval = Convert.ToInt32(this.txtInterval.Text, System.Globalization.CultureInfo.CurrentCulture) * 60;

                // The stored rules are replaced wholesale by the grid contents, in grid order.
                this.m_data.Rebaseline.Clear();
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                {
                    // Rows with no day chosen are skipped.
                    if (row.Cells[0].Value != null)
                    {
                        // The time cell is placed into the WizConfig_DateFormat resource string
                        // before parsing in the current culture.
                        dt = System.DateTime.Parse(string.Format(CultureInfo.CurrentCulture, Properties.Resources.WizConfig_DateFormat, row.Cells[1].Value), System.Globalization.CultureInfo.CurrentCulture);
                        // Day names from the combo column parse back to DayOfWeek, ignoring case.
                        this.m_data.Rebaseline.Add(new KeyValuePair<DayOfWeek, DateTime>((DayOfWeek)Enum.Parse(typeof(DayOfWeek), row.Cells[0].Value.ToString(), true), dt));
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private bool FormIsValid()
        {
            bool retVal = true;

            // The first two checks return at once, so a bad interval shows only its own message
            // and the grid is not examined.
            if (String.IsNullOrEmpty(txtInterval.Text))
            {
                retVal = false;
                lblMessage.Visible = true;
                lblMessage.Text = Properties.Resources.WizConfig_Interval_Required_Error;
                return retVal;
            }

            int number = 0;
            // Text that is not an int, such as a number too large for one, fails here, as do
            // values outside 5 to 999: 4 and 1000 are rejected, 5 and 999 accepted.
            if (!int.TryParse(this.txtInterval.Text, out number) || number < 5 || number > 999)
            {
                retVal = false;
                lblMessage.Visible = true;
                lblMessage.Text = String.Format(CultureInfo.CurrentCulture, Properties.Resources.WizConfig_Interval_Range_Error, 5, 999);
                return retVal;
            }

            // baseline rules validation
            if (retVal)
            {
                // Rows includes the grid's entry row while adding rows is allowed, so a count of
                // one means nothing was entered.
                if (this.dataGridView1.Rows.Count == 1)
                {
                    // empty grid
                    retVal = false;
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = Properties.Resources.WizConfig_Rebaseline_Required_Error;
                }
                else
                {
                    // dups and blanks
                    Dictionary<string, string> rules = new Dictionary<string, string>();
                    foreach (System.Windows.Forms.DataGridViewRow row in dataGridView1.Rows)
                    {
                        // Rows with a blank day are ignored rather than reported.
                        string item = row.Cells[0].Value == null ? string.Empty : row.Cells[0].Value.ToString();
                        if (!string.IsNullOrEmpty(item))
                        {
                            if (!rules.ContainsKey(item))
                            {
                                rules.Add(item, item);
                            }
                            else
                            {
                                // For Monday, Friday, Monday the second Monday sets the error; the
                                // loop keeps going, and later duplicates set the same message.
                                retVal = false;
                                this.lblMessage.Visible = true;
                                this.lblMessage.Text = "CDP allows only one baseline per day.";
                            }
                        }
                    }
                }
            }

            return retVal;
        }
        #endregion

        #region Events
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            DateTimePicker dtp = null;
            if (cb != null)
            {
                // The check box's Tag is expected to hold the DateTimePicker it controls; any
                // other sender or Tag leaves the picker unchanged.
                dtp = cb.Tag as DateTimePicker;
                
            }

            if (dtp != null)
            {
                dtp.Enabled = cb.Checked;
            }
        }

        
        private void txtInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace, character 8, reach the text box; every other key is
            // marked handled and swallowed.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Grows the grid by one row height per added-rows event until it is at least four rows
            // tall. With rows 22 high, a 66-pixel grid holding 3 rows is under 88, so it becomes
            // 88; the next add stops because 88 is not under 88.
            if (dataGridView1.Size.Height < (4 * dataGridView1.RowTemplate.Height))
            {
                if (dataGridView1.Size.Height < (this.dataGridView1.Rows.Count + 1) * this.dataGridView1.RowTemplate.Height)
                {
                    int width = this.dataGridView1.Size.Width;
                    int height = this.dataGridView1.Size.Height;
                    height += this.dataGridView1.RowTemplate.Height;
                    this.dataGridView1.Size = new System.Drawing.Size(width, height);
                    this.dataGridView1.Refresh();
                }
            }
        }
        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            // Acts only while no whole row is selected.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                DataGridView.HitTestInfo hitTest = dataGridView1.HitTest(e.X, e.Y);
                // A click in the day column on a row other than the one last opened sends F4,
                // which opens the combo dropdown; remembering the row keeps a repeat click there
                // from sending it again.
                if (hitTest.ColumnIndex == 0 && this._lastRowEdited != hitTest.RowIndex)
                {
                    SendKeys.Send("{F4}");
                    this._lastRowEdited = hitTest.RowIndex;
                }
            }
      
        }
        #endregion

        /// <summary>
        /// Releases the designer components before the base page's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; each SetChildIndex with 0 moves a control to the front, so the Sidebar,
        /// set last, ends up in front of the others.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Interval));
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblBackupDrive = new System.Windows.Forms.Label();
            this.lblDrivesLabel = new System.Windows.Forms.Label();
            this.lblIncrementInterval = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lvDrives = new System.Windows.Forms.ListView();
            this.clmEmpty = new System.Windows.Forms.ColumnHeader();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmType = new System.Windows.Forms.ColumnHeader();
            this.clmTotalSize = new System.Windows.Forms.ColumnHeader();
            this.clmFreeSpace = new System.Windows.Forms.ColumnHeader();
            this.clmClusterSize = new System.Windows.Forms.ColumnHeader();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.clmDay = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmTime = new TimeColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.timeColumn1 = new TimeColumn();
            this.calendarColumn1 = new TimeColumn();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.Sidebar = new Wizard.UI.WizardSidebar();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            this.Banner.Subtitle = "Specify how often you would like to baseline the system. You are required to baseline at least once a week.";
            this.Banner.Title = "Recovery Point Scheduling";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Name = "lblMessage";
            // 
            // lblBackupDrive
            // 
            resources.ApplyResources(this.lblBackupDrive, "lblBackupDrive");
            this.lblBackupDrive.Name = "lblBackupDrive";
            // 
            // lblDrivesLabel
            // 
            resources.ApplyResources(this.lblDrivesLabel, "lblDrivesLabel");
            this.lblDrivesLabel.Name = "lblDrivesLabel";
            // 
            // lblIncrementInterval
            // 
            resources.ApplyResources(this.lblIncrementInterval, "lblIncrementInterval");
            this.lblIncrementInterval.Name = "lblIncrementInterval";
            // 
            // lblMinutes
            // 
            resources.ApplyResources(this.lblMinutes, "lblMinutes");
            this.lblMinutes.Name = "lblMinutes";
            // 
            // lvDrives
            // 
            resources.ApplyResources(this.lvDrives, "lvDrives");
            this.lvDrives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmEmpty,
            this.clmName,
            this.clmType,
            this.clmTotalSize,
            this.clmFreeSpace,
            this.clmClusterSize});
            this.lvDrives.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvDrives.Items")))});
            this.lvDrives.Name = "lvDrives";
            this.lvDrives.UseCompatibleStateImageBehavior = false;
            this.lvDrives.View = System.Windows.Forms.View.Details;
            // 
            // clmEmpty
            // 
            resources.ApplyResources(this.clmEmpty, "clmEmpty");
            // 
            // clmName
            // 
            resources.ApplyResources(this.clmName, "clmName");
            // 
            // clmType
            // 
            resources.ApplyResources(this.clmType, "clmType");
            // 
            // clmTotalSize
            // 
            resources.ApplyResources(this.clmTotalSize, "clmTotalSize");
            // 
            // clmFreeSpace
            // 
            resources.ApplyResources(this.clmFreeSpace, "clmFreeSpace");
            // 
            // clmClusterSize
            // 
            resources.ApplyResources(this.clmClusterSize, "clmClusterSize");
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmDay,
            this.clmTime});
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            // 
            // clmDay
            // 
            resources.ApplyResources(this.clmDay, "clmDay");
            this.clmDay.Items.AddRange(new object[] {
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Sunday"});
            this.clmDay.Name = "clmDay";
            // 
            // clmTime
            // 
            this.clmTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.clmTime, "clmTime");
            this.clmTime.Name = "clmTime";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timeColumn1
            // 
            resources.ApplyResources(this.timeColumn1, "timeColumn1");
            this.timeColumn1.Name = "timeColumn1";
            // 
            // calendarColumn1
            // 
            resources.ApplyResources(this.calendarColumn1, "calendarColumn1");
            this.calendarColumn1.Name = "calendarColumn1";
            // 
            // txtInterval
            // 
            resources.ApplyResources(this.txtInterval, "txtInterval");
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_KeyPress);
            // 
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = Properties.Resources.LeftImage;
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.Name = "Sidebar";
            // 
            // Interval
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Sidebar);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvDrives);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.lblIncrementInterval);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblBackupDrive);
            this.Controls.Add(this.lblDrivesLabel);
            this.Name = "Interval";
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.Interval_WizardNext);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.Interval_SetActive);
            this.Controls.SetChildIndex(this.lblDrivesLabel, 0);
            this.Controls.SetChildIndex(this.lblBackupDrive, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.lblIncrementInterval, 0);
            this.Controls.SetChildIndex(this.lblMinutes, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.lvDrives, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtInterval, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

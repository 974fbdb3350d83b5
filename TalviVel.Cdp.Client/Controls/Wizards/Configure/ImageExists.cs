/*
 * Summarizes an existing configuration held in a shared WizConfigureData object on a wizard page
 * that offers only Next. Each activation rebuilds the summary: source drive names, the destination
 * name and the interval in minutes fill fixed labels, while every line of BuildTimeList becomes
 * its own added label. On Next, clearing the check box resets the destination, interval, baseline
 * rules and source drives so the following pages start from blank values; leaving it checked keeps
 * them all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    public class ImageExists : ExternalWizardPage
    {

        /// <summary>
        /// Shared with the other configuration pages; this page reads it on every activation and
        /// may reset it on Next.
        /// </summary>
        private WizConfigureData m_data;

        private System.ComponentModel.IContainer components = null;
        private Wizard.UI.WizardBanner wbBanner;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.CheckBox cbDefaultSettings;
        private System.Windows.Forms.TableLayoutPanel tlpImgSummary;
        private System.Windows.Forms.Label lblDrivesToProtect;
        private System.Windows.Forms.Label lblBackupLocation;
        private System.Windows.Forms.Label lblBackupLocationValue;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblBaselineTimes;
        private System.Windows.Forms.Label lblDriveToProtectValue;
        private System.Windows.Forms.Label lblIntervalValue;

        public ImageExists(WizConfigureData data)
        {
            InitializeComponent();
            this.m_data = data;
        }

        private void ImageExists_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            this.SetWizardButtons(WizardButtons.Next);

            string drivesToProtect = string.Empty;
            
            List<string> driveNames = new List<string>();   
            foreach(string source in this.m_data.SourceDriveInfo.Keys) {
                driveNames.Add(source);
            }

            // The keys of SourceDriveInfo become the displayed drive list, joined by the resource
            // separator; with no sources the label gets an empty string.
            drivesToProtect = string.Join(Properties.Resources.WizConfig_Protected_Drives_Seperator, driveNames.ToArray());
                        
            this.lblSummary.Text = Properties.Resources.WizConfig_Main_Summary;

            string timeList = string.Empty;

            // ready the control for a rebuild: 
            //   clear out the labels that the baseline and interval times will populate
            for (var i = this.tlpImgSummary.Controls.Count - 1; i > 1; i--)
            {
                // Walking from the end means a removal never shifts an index still to be visited;
                // labels from an earlier activation are found by the name given to them below, so
                // the designer's labels are kept.
                System.Windows.Forms.Control control = tlpImgSummary.Controls[i];
                if (control.Name == "AddedLabel")
                {
                    this.tlpImgSummary.Controls.Remove(control);
                    control.Dispose();
                }
            }

            // using the rules the user created formulate the actual baseline time/date list each with a 
            // corresponding label with it in the table layout panel
            timeList = m_data.BuildTimeList();
            // Row 3 puts the first time beside lblBaselineTimes in column 0, and each further time
            // takes the next row down.
            int row = 3;
            foreach (string day in timeList.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                string s = day.Trim();
                // Lines of only spaces survive the split's empty-entry removal, so they are
                // dropped here after trimming.
                if (s.Length > 0)
                {
                    System.Windows.Forms.Label label = new System.Windows.Forms.Label { Margin = new System.Windows.Forms.Padding(3) };
                    label.AutoSize = true;
                    label.Name = "AddedLabel";
                    label.Text = s;
                    this.tlpImgSummary.Controls.Add(label, 1, row);
                    row++;
                }
            }

            this.lblDriveToProtectValue.Text = drivesToProtect;
            this.lblBackupLocationValue.Text = this.m_data.DestinationDrive == null ? string.Empty : this.m_data.DestinationDrive.Name;            
            // Interval is held in seconds, so 600 is shown as 10.
            this.lblIntervalValue.Text = string.Format(Properties.Resources.WizConfig_Interval, this.m_data.Interval / 60);
            
        }

        private void ImageExists_WizardNext(object sender, WizardPageEventArgs e)
        {
            // The check box starts checked in the designer, so a reset happens only when the user
            // clears it.
            if (!this.cbDefaultSettings.Checked)
            {
                this.m_data.DestinationDrive = null;
                // Seconds, the unit the summary divides by 60; together with the cleared
                // Rebaseline this makes the Interval page seed its Monday midnight default.
                this.m_data.Interval = 600;
                this.m_data.Rebaseline.Clear();
                this.m_data.SourceDriveInfo.Clear();
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageExists));
            this.wbBanner = new Wizard.UI.WizardBanner();
            this.lblSummary = new System.Windows.Forms.Label();
            this.cbDefaultSettings = new System.Windows.Forms.CheckBox();
            this.tlpImgSummary = new System.Windows.Forms.TableLayoutPanel();
            this.lblDrivesToProtect = new System.Windows.Forms.Label();
            this.lblBackupLocation = new System.Windows.Forms.Label();
            this.lblBackupLocationValue = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblBaselineTimes = new System.Windows.Forms.Label();
            this.lblDriveToProtectValue = new System.Windows.Forms.Label();
            this.lblIntervalValue = new System.Windows.Forms.Label();
            this.tlpImgSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = Properties.Resources.LeftImage;
            // 
            // wbBanner
            // 
            resources.ApplyResources(this.wbBanner, "wbBanner");
            this.wbBanner.BackColor = System.Drawing.SystemColors.Window;
            this.wbBanner.Name = "wbBanner";
            this.wbBanner.Subtitle = "A CDP configuration already exists. ";
            this.wbBanner.Title = "Existing CDP Configuration ";
            // 
            // lblSummary
            // 
            resources.ApplyResources(this.lblSummary, "lblSummary");
            this.lblSummary.Name = "lblSummary";
            // 
            // cbDefaultSettings
            // 
            resources.ApplyResources(this.cbDefaultSettings, "cbDefaultSettings");
            this.cbDefaultSettings.Checked = true;
            this.cbDefaultSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDefaultSettings.Name = "cbDefaultSettings";
            this.cbDefaultSettings.UseVisualStyleBackColor = true;
            // 
            // tlpImgSummary
            // 
            resources.ApplyResources(this.tlpImgSummary, "tlpImgSummary");
            this.tlpImgSummary.Controls.Add(this.lblDrivesToProtect, 0, 0);
            this.tlpImgSummary.Controls.Add(this.lblBackupLocation, 0, 1);
            this.tlpImgSummary.Controls.Add(this.lblBackupLocationValue, 1, 1);
            this.tlpImgSummary.Controls.Add(this.lblInterval, 0, 2);
            this.tlpImgSummary.Controls.Add(this.lblBaselineTimes, 0, 3);
            this.tlpImgSummary.Controls.Add(this.lblDriveToProtectValue, 1, 0);
            this.tlpImgSummary.Controls.Add(this.lblIntervalValue, 1, 2);
            this.tlpImgSummary.MaximumSize = new System.Drawing.Size(0, 95);
            this.tlpImgSummary.MinimumSize = new System.Drawing.Size(342, 62);
            this.tlpImgSummary.Name = "tlpImgSummary";
            // 
            // lblDrivesToProtect
            // 
            resources.ApplyResources(this.lblDrivesToProtect, "lblDrivesToProtect");
            this.lblDrivesToProtect.Name = "lblDrivesToProtect";
            // 
            // lblBackupLocation
            // 
            resources.ApplyResources(this.lblBackupLocation, "lblBackupLocation");
            this.lblBackupLocation.Name = "lblBackupLocation";
            // 
            // lblBackupLocationValue
            // 
            resources.ApplyResources(this.lblBackupLocationValue, "lblBackupLocationValue");
            this.lblBackupLocationValue.Name = "lblBackupLocationValue";
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // lblBaselineTimes
            // 
            resources.ApplyResources(this.lblBaselineTimes, "lblBaselineTimes");
            this.lblBaselineTimes.Name = "lblBaselineTimes";
            // 
            // lblDriveToProtectValue
            // 
            resources.ApplyResources(this.lblDriveToProtectValue, "lblDriveToProtectValue");
            this.lblDriveToProtectValue.Name = "lblDriveToProtectValue";
            // 
            // lblIntervalValue
            // 
            resources.ApplyResources(this.lblIntervalValue, "lblIntervalValue");
            this.lblIntervalValue.Name = "lblIntervalValue";
            // 
            // ImageExists
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpImgSummary);
            this.Controls.Add(this.cbDefaultSettings);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.wbBanner);
            this.Name = "ImageExists";
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.ImageExists_WizardNext);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ImageExists_SetActive);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.wbBanner, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.cbDefaultSettings, 0);
            this.Controls.SetChildIndex(this.tlpImgSummary, 0);
            this.tlpImgSummary.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

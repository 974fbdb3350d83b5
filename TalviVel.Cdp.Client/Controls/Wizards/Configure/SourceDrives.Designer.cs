namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    partial class SourceDrives
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceDrives));
            this.lblDrivesLabel = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lvDrives = new System.Windows.Forms.ListView();
            this.chDrive = new System.Windows.Forms.ColumnHeader();
            this.chDriveName = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chTotalSize = new System.Windows.Forms.ColumnHeader();
            this.chFreeSpace = new System.Windows.Forms.ColumnHeader();
            this.clmClusterSize = new System.Windows.Forms.ColumnHeader();
            this.lblSuggestedDriveSize = new System.Windows.Forms.Label();
            this.Sidebar = new Wizard.UI.WizardSidebar();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            this.Banner.Subtitle = "Select the drives you would like to protect. ";
            this.Banner.TabStop = false;
            this.Banner.Title = "Select Drives to Protect";
            // 
            // lblDrivesLabel
            // 
            resources.ApplyResources(this.lblDrivesLabel, "lblDrivesLabel");
            this.lblDrivesLabel.Name = "lblDrivesLabel";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Name = "lblMessage";
            // 
            // lvDrives
            // 
            this.lvDrives.AllowColumnReorder = true;
            resources.ApplyResources(this.lvDrives, "lvDrives");
            this.lvDrives.CheckBoxes = true;
            this.lvDrives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDrive,
            this.chDriveName,
            this.chType,
            this.chTotalSize,
            this.chFreeSpace,
            this.clmClusterSize});
            this.lvDrives.FullRowSelect = true;
            this.lvDrives.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvDrives.Items")))});
            this.lvDrives.Name = "lvDrives";
            this.lvDrives.ShowGroups = false;
            this.lvDrives.UseCompatibleStateImageBehavior = false;
            this.lvDrives.View = System.Windows.Forms.View.Details;
            this.lvDrives.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvDrives_ItemChecked);
            // 
            // chDrive
            // 
            resources.ApplyResources(this.chDrive, "chDrive");
            // 
            // chDriveName
            // 
            resources.ApplyResources(this.chDriveName, "chDriveName");
            // 
            // chType
            // 
            resources.ApplyResources(this.chType, "chType");
            // 
            // chTotalSize
            // 
            resources.ApplyResources(this.chTotalSize, "chTotalSize");
            // 
            // chFreeSpace
            // 
            resources.ApplyResources(this.chFreeSpace, "chFreeSpace");
            // 
            // clmClusterSize
            // 
            resources.ApplyResources(this.clmClusterSize, "clmClusterSize");
            // 
            // lblSuggestedDriveSize
            // 
            resources.ApplyResources(this.lblSuggestedDriveSize, "lblSuggestedDriveSize");
            this.lblSuggestedDriveSize.Name = "lblSuggestedDriveSize";
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
            this.Sidebar.Name = "Sidebar";
            // 
            // SourceDrives
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Sidebar);
            this.Controls.Add(this.lblSuggestedDriveSize);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblDrivesLabel);
            this.Controls.Add(this.lvDrives);
            this.Name = "SourceDrives";
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.SourceDrives_WizardNext);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.SourceDrives_SetActive);
            this.Controls.SetChildIndex(this.lvDrives, 0);
            this.Controls.SetChildIndex(this.lblDrivesLabel, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.lblSuggestedDriveSize, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDrivesLabel;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ListView lvDrives;
        private System.Windows.Forms.ColumnHeader chDriveName;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.ColumnHeader chTotalSize;
        private System.Windows.Forms.ColumnHeader chFreeSpace;
        private System.Windows.Forms.ColumnHeader chDrive;
        private System.Windows.Forms.Label lblSuggestedDriveSize;
        private System.Windows.Forms.ColumnHeader clmClusterSize;
        private Wizard.UI.WizardSidebar Sidebar;
    }
}

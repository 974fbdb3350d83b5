namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    partial class DestDrives
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DestDrives));
            this.lblDrivesLabel = new System.Windows.Forms.Label();
            this.lblBackupDrive = new System.Windows.Forms.Label();
            this.cboBackupLocation = new System.Windows.Forms.ComboBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lvDrives = new System.Windows.Forms.ListView();
            this.clmEmpty = new System.Windows.Forms.ColumnHeader();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmTYpe = new System.Windows.Forms.ColumnHeader();
            this.clmTotalSize = new System.Windows.Forms.ColumnHeader();
            this.clmFreeSpace = new System.Windows.Forms.ColumnHeader();
            this.clmClusterSize = new System.Windows.Forms.ColumnHeader();
            this.Sidebar = new Wizard.UI.WizardSidebar();
            this.memorySizer1 = new TalviVel.Cdp.Client.Components.MemorySizer();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            this.Banner.Subtitle = "Specify the backup location. ";
            this.Banner.Title = "Select Location to Store Recovery Points";
            // 
            // lblDrivesLabel
            // 
            resources.ApplyResources(this.lblDrivesLabel, "lblDrivesLabel");
            this.lblDrivesLabel.Name = "lblDrivesLabel";
            // 
            // lblBackupDrive
            // 
            resources.ApplyResources(this.lblBackupDrive, "lblBackupDrive");
            this.lblBackupDrive.Name = "lblBackupDrive";
            // 
            // cboBackupLocation
            // 
            resources.ApplyResources(this.cboBackupLocation, "cboBackupLocation");
            this.cboBackupLocation.FormattingEnabled = true;
            this.cboBackupLocation.Name = "cboBackupLocation";
            this.cboBackupLocation.SelectedIndexChanged += new System.EventHandler(this.cboBackupLocation_SelectedIndexChanged);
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
            this.lvDrives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmEmpty,
            this.clmName,
            this.clmTYpe,
            this.clmTotalSize,
            this.clmFreeSpace,
            this.clmClusterSize});
            this.lvDrives.FullRowSelect = true;
            this.lvDrives.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvDrives.Items")))});
            this.lvDrives.Name = "lvDrives";
            this.lvDrives.ShowGroups = false;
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
            // clmTYpe
            // 
            resources.ApplyResources(this.clmTYpe, "clmTYpe");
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
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.Name = "Sidebar";
            // 
            // memorySizer1
            // 
            resources.ApplyResources(this.memorySizer1, "memorySizer1");
            this.memorySizer1.Name = "memorySizer1";
            this.memorySizer1.ScaleMax = ((long)(0));
            this.memorySizer1.ValueMax = ((long)(0));
            this.memorySizer1.ValueMin = ((long)(0));
            this.memorySizer1.ValueSelected = ((long)(0));
            this.memorySizer1.ValueSuggested = ((long)(100));
            // 
            // DestDrives
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Sidebar);
            this.Controls.Add(this.memorySizer1);
            this.Controls.Add(this.lvDrives);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cboBackupLocation);
            this.Controls.Add(this.lblBackupDrive);
            this.Controls.Add(this.lblDrivesLabel);
            this.Name = "DestDrives";
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.DestDrives_WizardNext);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.DestDrives_SetActive);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.lblDrivesLabel, 0);
            this.Controls.SetChildIndex(this.lblBackupDrive, 0);
            this.Controls.SetChildIndex(this.cboBackupLocation, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.lvDrives, 0);
            this.Controls.SetChildIndex(this.memorySizer1, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDrivesLabel;
        private System.Windows.Forms.Label lblBackupDrive;
        private System.Windows.Forms.ComboBox cboBackupLocation;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ListView lvDrives;
        private System.Windows.Forms.ColumnHeader clmEmpty;
        private System.Windows.Forms.ColumnHeader clmName;
        private System.Windows.Forms.ColumnHeader clmTYpe;
        private System.Windows.Forms.ColumnHeader clmTotalSize;
        private System.Windows.Forms.ColumnHeader clmFreeSpace;
        private System.Windows.Forms.ColumnHeader clmClusterSize;
        private TalviVel.Cdp.Client.Components.MemorySizer memorySizer1;
        private Wizard.UI.WizardSidebar Sidebar;
    }
}

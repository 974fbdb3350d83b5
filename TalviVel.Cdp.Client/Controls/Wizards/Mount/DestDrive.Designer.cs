using TalviVel.Cdp.Client.Controls.Wizards.Restore;

namespace TalviVel.Cdp.Client.Controls.Wizards.Mount
{
	partial class DestDrive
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DestDrive));
			this.lblMessage = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.pnlDrives = new System.Windows.Forms.FlowLayoutPanel();
			this.driveAssignment1 = new DriveAssignment();
			this.driveAssignment2 = new DriveAssignment();
			this.driveAssignment3 = new DriveAssignment();
			this.driveAssignment4 = new DriveAssignment();
			this.driveAssignment5 = new DriveAssignment();
			this.driveAssignment6 = new DriveAssignment();
			this.driveAssignment7 = new DriveAssignment();
			this.panel2 = new System.Windows.Forms.Panel();
			this.recoveryList = new IncrementListView();
			this.Sidebar = new Wizard.UI.WizardSidebar();
			this.panel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.pnlDrives.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// Banner
			// 
			resources.ApplyResources(this.Banner, "Banner");
			this.Banner.Subtitle = "Specify the drive you would like to mount by selecting the checkbox to the left of the drive letter.  Specify the name of the mount drive from the drop down to the left of the selected drive letter. ";
			this.Banner.Title = "Select a Drive to Mount the Recovery Point";
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Name = "lblMessage";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.toolStrip1);
			this.panel1.Controls.Add(this.pnlDrives);
			this.panel1.Name = "panel1";
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripLabel2});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.Name = "toolStripLabel1";
			// 
			// toolStripLabel2
			// 
			resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
			this.toolStripLabel2.Name = "toolStripLabel2";
			// 
			// pnlDrives
			// 
			resources.ApplyResources(this.pnlDrives, "pnlDrives");
			this.pnlDrives.Controls.Add(this.driveAssignment1);
			this.pnlDrives.Controls.Add(this.driveAssignment2);
			this.pnlDrives.Controls.Add(this.driveAssignment3);
			this.pnlDrives.Controls.Add(this.driveAssignment4);
			this.pnlDrives.Controls.Add(this.driveAssignment5);
			this.pnlDrives.Controls.Add(this.driveAssignment6);
			this.pnlDrives.Controls.Add(this.driveAssignment7);
			this.pnlDrives.Name = "pnlDrives";
			// 
			// driveAssignment1
			// 
			this.driveAssignment1.DriveName = "";
			this.driveAssignment1.DriveSize = 0L;
			resources.ApplyResources(this.driveAssignment1, "driveAssignment1");
			this.driveAssignment1.Name = "driveAssignment1";
			this.driveAssignment1.RestoreDrive = false;
			// 
			// driveAssignment2
			// 
			this.driveAssignment2.DriveName = "";
			this.driveAssignment2.DriveSize = 0L;
			resources.ApplyResources(this.driveAssignment2, "driveAssignment2");
			this.driveAssignment2.Name = "driveAssignment2";
			this.driveAssignment2.RestoreDrive = false;
			// 
			// driveAssignment3
			// 
			this.driveAssignment3.DriveName = "";
			this.driveAssignment3.DriveSize = 0L;
			resources.ApplyResources(this.driveAssignment3, "driveAssignment3");
			this.driveAssignment3.Name = "driveAssignment3";
			this.driveAssignment3.RestoreDrive = false;
			// 
			// driveAssignment4
			// 
			this.driveAssignment4.DriveName = "";
			this.driveAssignment4.DriveSize = 0L;
			resources.ApplyResources(this.driveAssignment4, "driveAssignment4");
			this.driveAssignment4.Name = "driveAssignment4";
			this.driveAssignment4.RestoreDrive = false;
			// 
			// driveAssignment5
			// 
			this.driveAssignment5.DriveName = "";
			this.driveAssignment5.DriveSize = 0L;
			resources.ApplyResources(this.driveAssignment5, "driveAssignment5");
			this.driveAssignment5.Name = "driveAssignment5";
			this.driveAssignment5.RestoreDrive = false;
			// 
			// driveAssignment6
			// 
			this.driveAssignment6.DriveName = "";
			this.driveAssignment6.DriveSize = 0L;
			resources.ApplyResources(this.driveAssignment6, "driveAssignment6");
			this.driveAssignment6.Name = "driveAssignment6";
			this.driveAssignment6.RestoreDrive = false;
			// 
			// driveAssignment7
			// 
			this.driveAssignment7.DriveName = "";
			this.driveAssignment7.DriveSize = 0L;
			resources.ApplyResources(this.driveAssignment7, "driveAssignment7");
			this.driveAssignment7.Name = "driveAssignment7";
			this.driveAssignment7.RestoreDrive = false;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.recoveryList);
			this.panel2.Name = "panel2";
			// 
			// recoveryList
			// 
			this.recoveryList.DisplayContextMenu = false;
			this.recoveryList.DisplayGrouping = true;
			this.recoveryList.DisplayToolbar = true;
			this.recoveryList.DriveFilterLabel = "Filter Drive(s)";
			this.recoveryList.Filterable = true;
			resources.ApplyResources(this.recoveryList, "recoveryList");
			this.recoveryList.Name = "recoveryList";
			// 
			// Sidebar
			// 
			resources.ApplyResources(this.Sidebar, "Sidebar");
			this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
			this.Sidebar.Name = "Sidebar";
			// 
			// DestDrive
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Sidebar);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblMessage);
			this.Name = "DestDrive";
			this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.DestDrive_WizardNext);
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.DestDrive_SetActive);
			this.Controls.SetChildIndex(this.lblMessage, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.Controls.SetChildIndex(this.Sidebar, 0);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.panel1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.pnlDrives.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.FlowLayoutPanel pnlDrives;
		private DriveAssignment driveAssignment1;
		private DriveAssignment driveAssignment2;
		private DriveAssignment driveAssignment3;
		private DriveAssignment driveAssignment4;
		private DriveAssignment driveAssignment5;
		private DriveAssignment driveAssignment6;
		private DriveAssignment driveAssignment7;
		private System.Windows.Forms.Panel panel2;
		private IncrementListView recoveryList;
		private Wizard.UI.WizardSidebar Sidebar;
	}
}

namespace TalviVel.Cdp.Client.Controls.Wizards.Mount
{
	partial class Confirmation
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Confirmation));
			this.lblMessage = new System.Windows.Forms.Label();
			this.Sidebar = new Wizard.UI.WizardSidebar();
			this.tlpImgSummary = new System.Windows.Forms.TableLayoutPanel();
			this.lblRecoveryPointCreated = new System.Windows.Forms.Label();
			this.lblSourceDrive = new System.Windows.Forms.Label();
			this.lblMountedDrive = new System.Windows.Forms.Label();
			this.lblRecoveryPointCreatedDate = new System.Windows.Forms.Label();
			this.lblSourceDriveName = new System.Windows.Forms.Label();
			this.lblMountedDriveName = new System.Windows.Forms.Label();
			this.tlpImgSummary.SuspendLayout();
			this.SuspendLayout();
			// 
			// Banner
			// 
			resources.ApplyResources(this.Banner, "Banner");
			this.Banner.Subtitle = "You are about to mount the selected drive from a CDP Recovery Point.";
			this.Banner.Title = "Mount Image Drive";
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Name = "lblMessage";
			// 
			// Sidebar
			// 
			resources.ApplyResources(this.Sidebar, "Sidebar");
			this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
			this.Sidebar.Name = "Sidebar";
			// 
			// tlpImgSummary
			// 
			resources.ApplyResources(this.tlpImgSummary, "tlpImgSummary");
			this.tlpImgSummary.Controls.Add(this.lblRecoveryPointCreated, 0, 0);
			this.tlpImgSummary.Controls.Add(this.lblSourceDrive, 0, 1);
			this.tlpImgSummary.Controls.Add(this.lblMountedDrive, 0, 2);
			this.tlpImgSummary.Controls.Add(this.lblRecoveryPointCreatedDate, 1, 0);
			this.tlpImgSummary.Controls.Add(this.lblSourceDriveName, 1, 1);
			this.tlpImgSummary.Controls.Add(this.lblMountedDriveName, 1, 2);
			this.tlpImgSummary.MaximumSize = new System.Drawing.Size(0, 200);
			this.tlpImgSummary.MinimumSize = new System.Drawing.Size(342, 62);
			this.tlpImgSummary.Name = "tlpImgSummary";
			// 
			// lblRecoveryPointCreated
			// 
			resources.ApplyResources(this.lblRecoveryPointCreated, "lblRecoveryPointCreated");
			this.lblRecoveryPointCreated.Name = "lblRecoveryPointCreated";
			// 
			// lblSourceDrive
			// 
			resources.ApplyResources(this.lblSourceDrive, "lblSourceDrive");
			this.lblSourceDrive.Name = "lblSourceDrive";
			// 
			// lblMountedDrive
			// 
			resources.ApplyResources(this.lblMountedDrive, "lblMountedDrive");
			this.lblMountedDrive.Name = "lblMountedDrive";
			// 
			// lblRecoveryPointCreatedDate
			// 
			resources.ApplyResources(this.lblRecoveryPointCreatedDate, "lblRecoveryPointCreatedDate");
			this.lblRecoveryPointCreatedDate.Name = "lblRecoveryPointCreatedDate";
			// 
			// lblSourceDriveName
			// 
			resources.ApplyResources(this.lblSourceDriveName, "lblSourceDriveName");
			this.lblSourceDriveName.Name = "lblSourceDriveName";
			// 
			// lblMountedDriveName
			// 
			resources.ApplyResources(this.lblMountedDriveName, "lblMountedDriveName");
			this.lblMountedDriveName.Name = "lblMountedDriveName";
			// 
			// Confirmation
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpImgSummary);
			this.Controls.Add(this.Sidebar);
			this.Controls.Add(this.lblMessage);
			this.Name = "Confirmation";
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.Confirmation_SetActive);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.Controls.SetChildIndex(this.lblMessage, 0);
			this.Controls.SetChildIndex(this.Sidebar, 0);
			this.Controls.SetChildIndex(this.tlpImgSummary, 0);
			this.tlpImgSummary.ResumeLayout(false);
			this.tlpImgSummary.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblMessage;
		private Wizard.UI.WizardSidebar Sidebar;
		private System.Windows.Forms.TableLayoutPanel tlpImgSummary;
		private System.Windows.Forms.Label lblRecoveryPointCreated;
		private System.Windows.Forms.Label lblSourceDrive;
		private System.Windows.Forms.Label lblMountedDrive;
		private System.Windows.Forms.Label lblRecoveryPointCreatedDate;
		private System.Windows.Forms.Label lblSourceDriveName;
		private System.Windows.Forms.Label lblMountedDriveName;
	}
}

namespace TalviVel.Cdp.Client.Controls
{
	partial class RecoverDash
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblMainHeader = new System.Windows.Forms.Label();
			this.lblLatestPoints = new System.Windows.Forms.Label();
			this.lvLatestPoints = new TalviVel.Cdp.Client.IncrementListView();
			this.lblMountedDrives = new System.Windows.Forms.Label();
			this.lvMountedDrives = new TalviVel.Cdp.Client.IncrementListView();
			this.lblTasks = new System.Windows.Forms.Label();
			this.pbMountWizard = new System.Windows.Forms.PictureBox();
			this.lnkMountWizard = new System.Windows.Forms.LinkLabel();
			this.pbRestoreWizard = new System.Windows.Forms.PictureBox();
			this.lnkRestoreWizard = new System.Windows.Forms.LinkLabel();
			this.pbRecoveryPointsDash = new System.Windows.Forms.PictureBox();
			this.lnkRecoveryPointsDash = new System.Windows.Forms.LinkLabel();
			this.pbUnMountDrive = new System.Windows.Forms.PictureBox();
			this.lnkUnMountDrive = new System.Windows.Forms.LinkLabel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMountWizard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbRestoreWizard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbRecoveryPointsDash)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbUnMountDrive)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.CornflowerBlue;
			this.panel1.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.topsection;
			this.panel1.Controls.Add(this.lblMainHeader);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(460, 40);
			this.panel1.TabIndex = 0;
			// 
			// lblMainHeader
			// 
			this.lblMainHeader.AutoSize = true;
			this.lblMainHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblMainHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblMainHeader.ForeColor = System.Drawing.Color.White;
			this.lblMainHeader.Location = new System.Drawing.Point(12, 10);
			this.lblMainHeader.Name = "lblMainHeader";
			this.lblMainHeader.Size = new System.Drawing.Size(130, 20);
			this.lblMainHeader.TabIndex = 0;
			this.lblMainHeader.Text = "Recovery center";
			// 
			// lblLatestPoints
			// 
			this.lblLatestPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.lblLatestPoints.AutoSize = true;
			this.lblLatestPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblLatestPoints.Location = new System.Drawing.Point(12, 48);
			this.lblLatestPoints.Name = "lblLatestPoints";
			this.lblLatestPoints.Size = new System.Drawing.Size(140, 13);
			this.lblLatestPoints.TabIndex = 1;
			this.lblLatestPoints.Text = "Latest recovery points";
			// 
			// lvLatestPoints
			// 
			this.lvLatestPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvLatestPoints.DriveFilterLabel = "Filter Drive(s)";
			this.lvLatestPoints.Location = new System.Drawing.Point(12, 64);
			this.lvLatestPoints.Name = "lvLatestPoints";
			this.lvLatestPoints.Size = new System.Drawing.Size(436, 150);
			this.lvLatestPoints.TabIndex = 2;
			// 
			// lblMountedDrives
			// 
			this.lblMountedDrives.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblMountedDrives.AutoSize = true;
			this.lblMountedDrives.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblMountedDrives.Location = new System.Drawing.Point(12, 222);
			this.lblMountedDrives.Name = "lblMountedDrives";
			this.lblMountedDrives.Size = new System.Drawing.Size(140, 13);
			this.lblMountedDrives.TabIndex = 3;
			this.lblMountedDrives.Text = "Mounted drives";
			// 
			// lvMountedDrives
			// 
			this.lvMountedDrives.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvMountedDrives.DriveFilterLabel = "Filter Drive(s)";
			this.lvMountedDrives.Location = new System.Drawing.Point(12, 238);
			this.lvMountedDrives.Name = "lvMountedDrives";
			this.lvMountedDrives.Size = new System.Drawing.Size(436, 100);
			this.lvMountedDrives.TabIndex = 4;
			// 
			// lblTasks
			// 
			this.lblTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblTasks.AutoSize = true;
			this.lblTasks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblTasks.Location = new System.Drawing.Point(12, 346);
			this.lblTasks.Name = "lblTasks";
			this.lblTasks.Size = new System.Drawing.Size(140, 13);
			this.lblTasks.TabIndex = 5;
			this.lblTasks.Text = "Tasks";
			// 
			// pbMountWizard
			// 
			this.pbMountWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbMountWizard.Location = new System.Drawing.Point(15, 366);
			this.pbMountWizard.Name = "pbMountWizard";
			this.pbMountWizard.Size = new System.Drawing.Size(16, 16);
			this.pbMountWizard.TabStop = false;
			// 
			// lnkMountWizard
			// 
			this.lnkMountWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkMountWizard.AutoSize = true;
			this.lnkMountWizard.Location = new System.Drawing.Point(37, 367);
			this.lnkMountWizard.Name = "lnkMountWizard";
			this.lnkMountWizard.Size = new System.Drawing.Size(100, 13);
			this.lnkMountWizard.TabIndex = 5;
			this.lnkMountWizard.TabStop = true;
			this.lnkMountWizard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAction_LinkClicked);
			// 
			// pbRestoreWizard
			// 
			this.pbRestoreWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbRestoreWizard.Location = new System.Drawing.Point(15, 388);
			this.pbRestoreWizard.Name = "pbRestoreWizard";
			this.pbRestoreWizard.Size = new System.Drawing.Size(16, 16);
			this.pbRestoreWizard.TabStop = false;
			// 
			// lnkRestoreWizard
			// 
			this.lnkRestoreWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkRestoreWizard.AutoSize = true;
			this.lnkRestoreWizard.Location = new System.Drawing.Point(37, 389);
			this.lnkRestoreWizard.Name = "lnkRestoreWizard";
			this.lnkRestoreWizard.Size = new System.Drawing.Size(100, 13);
			this.lnkRestoreWizard.TabIndex = 6;
			this.lnkRestoreWizard.TabStop = true;
			this.lnkRestoreWizard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAction_LinkClicked);
			// 
			// pbRecoveryPointsDash
			// 
			this.pbRecoveryPointsDash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbRecoveryPointsDash.Location = new System.Drawing.Point(230, 366);
			this.pbRecoveryPointsDash.Name = "pbRecoveryPointsDash";
			this.pbRecoveryPointsDash.Size = new System.Drawing.Size(16, 16);
			this.pbRecoveryPointsDash.TabStop = false;
			// 
			// lnkRecoveryPointsDash
			// 
			this.lnkRecoveryPointsDash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkRecoveryPointsDash.AutoSize = true;
			this.lnkRecoveryPointsDash.Location = new System.Drawing.Point(252, 367);
			this.lnkRecoveryPointsDash.Name = "lnkRecoveryPointsDash";
			this.lnkRecoveryPointsDash.Size = new System.Drawing.Size(100, 13);
			this.lnkRecoveryPointsDash.TabIndex = 7;
			this.lnkRecoveryPointsDash.TabStop = true;
			this.lnkRecoveryPointsDash.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAction_LinkClicked);
			// 
			// pbUnMountDrive
			// 
			this.pbUnMountDrive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbUnMountDrive.Location = new System.Drawing.Point(230, 388);
			this.pbUnMountDrive.Name = "pbUnMountDrive";
			this.pbUnMountDrive.Size = new System.Drawing.Size(16, 16);
			this.pbUnMountDrive.TabStop = false;
			// 
			// lnkUnMountDrive
			// 
			this.lnkUnMountDrive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkUnMountDrive.AutoSize = true;
			this.lnkUnMountDrive.Location = new System.Drawing.Point(252, 389);
			this.lnkUnMountDrive.Name = "lnkUnMountDrive";
			this.lnkUnMountDrive.Size = new System.Drawing.Size(100, 13);
			this.lnkUnMountDrive.TabIndex = 8;
			this.lnkUnMountDrive.TabStop = true;
			this.lnkUnMountDrive.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAction_LinkClicked);
			// 
			// RecoverDash
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lnkMountWizard);
			this.Controls.Add(this.pbMountWizard);
			this.Controls.Add(this.lnkRestoreWizard);
			this.Controls.Add(this.pbRestoreWizard);
			this.Controls.Add(this.lnkRecoveryPointsDash);
			this.Controls.Add(this.pbRecoveryPointsDash);
			this.Controls.Add(this.lnkUnMountDrive);
			this.Controls.Add(this.pbUnMountDrive);
			this.Controls.Add(this.lblTasks);
			this.Controls.Add(this.lvMountedDrives);
			this.Controls.Add(this.lblMountedDrives);
			this.Controls.Add(this.lvLatestPoints);
			this.Controls.Add(this.lblLatestPoints);
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(442, 415);
			this.Name = "RecoverDash";
			this.Size = new System.Drawing.Size(460, 440);
			this.Load += new System.EventHandler(this.RecoverDash_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMountWizard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbRestoreWizard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbRecoveryPointsDash)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbUnMountDrive)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblMainHeader;
		private System.Windows.Forms.Label lblLatestPoints;
		private TalviVel.Cdp.Client.IncrementListView lvLatestPoints;
		private System.Windows.Forms.Label lblMountedDrives;
		private TalviVel.Cdp.Client.IncrementListView lvMountedDrives;
		private System.Windows.Forms.Label lblTasks;
		private System.Windows.Forms.PictureBox pbMountWizard;
		private System.Windows.Forms.LinkLabel lnkMountWizard;
		private System.Windows.Forms.PictureBox pbRestoreWizard;
		private System.Windows.Forms.LinkLabel lnkRestoreWizard;
		private System.Windows.Forms.PictureBox pbRecoveryPointsDash;
		private System.Windows.Forms.LinkLabel lnkRecoveryPointsDash;
		private System.Windows.Forms.PictureBox pbUnMountDrive;
		private System.Windows.Forms.LinkLabel lnkUnMountDrive;
	}
}

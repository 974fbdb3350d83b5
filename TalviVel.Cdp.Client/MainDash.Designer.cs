namespace TalviVel.Cdp.Client
{
	partial class MainDash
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDash));
			this.pbDashIcon = new System.Windows.Forms.PictureBox();
			this.lblMainHeader = new System.Windows.Forms.Label();
			this.lblCDPStatusLabel = new System.Windows.Forms.Label();
			this.lblCDPStatusValue = new System.Windows.Forms.Label();
			this.lnkActionOne = new System.Windows.Forms.LinkLabel();
			this.lnkActionTwo = new System.Windows.Forms.LinkLabel();
			this.lnkActionThree = new System.Windows.Forms.LinkLabel();
			this.grpBackupCOnfiguration = new System.Windows.Forms.GroupBox();
			this.lblRemainPoolNote = new System.Windows.Forms.Label();
			this.lblLastBackup = new System.Windows.Forms.Label();
			this.lblIntervalValue = new System.Windows.Forms.Label();
			this.lblLastBackupTime = new System.Windows.Forms.Label();
			this.lstDrives = new System.Windows.Forms.ListBox();
			this.lblInterval = new System.Windows.Forms.Label();
			this.lblProtectedDrives = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblMessageDescription = new System.Windows.Forms.Label();
			this.lblSuggestedResolution = new System.Windows.Forms.Label();
			this.lblStatusType = new System.Windows.Forms.Label();
			this.pbActionOne = new System.Windows.Forms.PictureBox();
			this.pbActionTwo = new System.Windows.Forms.PictureBox();
			this.pbActionThree = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pbDashIcon)).BeginInit();
			this.grpBackupCOnfiguration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbActionOne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbActionTwo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbActionThree)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbDashIcon
			// 
			this.pbDashIcon.BackColor = System.Drawing.Color.Transparent;
			this.pbDashIcon.Image = global::TalviVel.Cdp.Client.Properties.Resources.CdpResolutionActionIcon_Unknown_48;
			resources.ApplyResources(this.pbDashIcon, "pbDashIcon");
			this.pbDashIcon.Name = "pbDashIcon";
			this.pbDashIcon.TabStop = false;
			// 
			// lblMainHeader
			// 
			resources.ApplyResources(this.lblMainHeader, "lblMainHeader");
			this.lblMainHeader.AutoEllipsis = true;
			this.lblMainHeader.Name = "lblMainHeader";
			// 
			// lblCDPStatusLabel
			// 
			resources.ApplyResources(this.lblCDPStatusLabel, "lblCDPStatusLabel");
			this.lblCDPStatusLabel.Name = "lblCDPStatusLabel";
			// 
			// lblCDPStatusValue
			// 
			resources.ApplyResources(this.lblCDPStatusValue, "lblCDPStatusValue");
			this.lblCDPStatusValue.Name = "lblCDPStatusValue";
			// 
			// lnkActionOne
			// 
			resources.ApplyResources(this.lnkActionOne, "lnkActionOne");
			this.lnkActionOne.Name = "lnkActionOne";
			this.lnkActionOne.TabStop = true;
			this.lnkActionOne.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkActionThree_LinkClicked);
			// 
			// lnkActionTwo
			// 
			resources.ApplyResources(this.lnkActionTwo, "lnkActionTwo");
			this.lnkActionTwo.Name = "lnkActionTwo";
			this.lnkActionTwo.TabStop = true;
			this.lnkActionTwo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkActionThree_LinkClicked);
			// 
			// lnkActionThree
			// 
			resources.ApplyResources(this.lnkActionThree, "lnkActionThree");
			this.lnkActionThree.Name = "lnkActionThree";
			this.lnkActionThree.TabStop = true;
			this.lnkActionThree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkActionThree_LinkClicked);
			// 
			// grpBackupCOnfiguration
			// 
			resources.ApplyResources(this.grpBackupCOnfiguration, "grpBackupCOnfiguration");
			this.grpBackupCOnfiguration.Controls.Add(this.lblRemainPoolNote);
			this.grpBackupCOnfiguration.Controls.Add(this.lblLastBackup);
			this.grpBackupCOnfiguration.Controls.Add(this.lblIntervalValue);
			this.grpBackupCOnfiguration.Controls.Add(this.lblLastBackupTime);
			this.grpBackupCOnfiguration.Controls.Add(this.lstDrives);
			this.grpBackupCOnfiguration.Controls.Add(this.lblInterval);
			this.grpBackupCOnfiguration.Controls.Add(this.lblProtectedDrives);
			this.grpBackupCOnfiguration.Controls.Add(this.pictureBox2);
			this.grpBackupCOnfiguration.Name = "grpBackupCOnfiguration";
			this.grpBackupCOnfiguration.TabStop = false;
			// 
			// lblRemainPoolNote
			// 
			resources.ApplyResources(this.lblRemainPoolNote, "lblRemainPoolNote");
			this.lblRemainPoolNote.Name = "lblRemainPoolNote";
			// 
			// lblLastBackup
			// 
			resources.ApplyResources(this.lblLastBackup, "lblLastBackup");
			this.lblLastBackup.Name = "lblLastBackup";
			// 
			// lblIntervalValue
			// 
			resources.ApplyResources(this.lblIntervalValue, "lblIntervalValue");
			this.lblIntervalValue.Name = "lblIntervalValue";
			// 
			// lblLastBackupTime
			// 
			resources.ApplyResources(this.lblLastBackupTime, "lblLastBackupTime");
			this.lblLastBackupTime.Name = "lblLastBackupTime";
			// 
			// lstDrives
			// 
			this.lstDrives.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lstDrives.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstDrives.FormattingEnabled = true;
			this.lstDrives.Items.AddRange(new object[] {
				resources.GetString("lstDrives.Items"),
				resources.GetString("lstDrives.Items1"),
				resources.GetString("lstDrives.Items2"),
				resources.GetString("lstDrives.Items3")});
			resources.ApplyResources(this.lstDrives, "lstDrives");
			this.lstDrives.Name = "lstDrives";
			this.lstDrives.SelectionMode = System.Windows.Forms.SelectionMode.None;
			// 
			// lblInterval
			// 
			resources.ApplyResources(this.lblInterval, "lblInterval");
			this.lblInterval.Name = "lblInterval";
			// 
			// lblProtectedDrives
			// 
			resources.ApplyResources(this.lblProtectedDrives, "lblProtectedDrives");
			this.lblProtectedDrives.Name = "lblProtectedDrives";
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// lblMessageDescription
			// 
			resources.ApplyResources(this.lblMessageDescription, "lblMessageDescription");
			this.lblMessageDescription.AutoEllipsis = true;
			this.lblMessageDescription.Name = "lblMessageDescription";
			// 
			// lblSuggestedResolution
			// 
			resources.ApplyResources(this.lblSuggestedResolution, "lblSuggestedResolution");
			this.lblSuggestedResolution.Name = "lblSuggestedResolution";
			// 
			// lblStatusType
			// 
			resources.ApplyResources(this.lblStatusType, "lblStatusType");
			this.lblStatusType.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.lblStatusType.Name = "lblStatusType";
			// 
			// pbActionOne
			// 
			resources.ApplyResources(this.pbActionOne, "pbActionOne");
			this.pbActionOne.Name = "pbActionOne";
			this.pbActionOne.TabStop = false;
			// 
			// pbActionTwo
			// 
			resources.ApplyResources(this.pbActionTwo, "pbActionTwo");
			this.pbActionTwo.Name = "pbActionTwo";
			this.pbActionTwo.TabStop = false;
			// 
			// pbActionThree
			// 
			resources.ApplyResources(this.pbActionThree, "pbActionThree");
			this.pbActionThree.Name = "pbActionThree";
			this.pbActionThree.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblStatusType, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.CornflowerBlue;
			this.panel1.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.topsection;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// MainDash
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.pbActionThree);
			this.Controls.Add(this.pbActionTwo);
			this.Controls.Add(this.pbActionOne);
			this.Controls.Add(this.lblSuggestedResolution);
			this.Controls.Add(this.lblMessageDescription);
			this.Controls.Add(this.grpBackupCOnfiguration);
			this.Controls.Add(this.lnkActionThree);
			this.Controls.Add(this.lnkActionTwo);
			this.Controls.Add(this.lnkActionOne);
			this.Controls.Add(this.lblCDPStatusValue);
			this.Controls.Add(this.lblCDPStatusLabel);
			this.Controls.Add(this.lblMainHeader);
			this.Controls.Add(this.pbDashIcon);
			this.MinimumSize = new System.Drawing.Size(442, 415);
			this.Name = "MainDash";
			this.Load += new System.EventHandler(this.MainDash_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbDashIcon)).EndInit();
			this.grpBackupCOnfiguration.ResumeLayout(false);
			this.grpBackupCOnfiguration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbActionOne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbActionTwo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbActionThree)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pbDashIcon;
		private System.Windows.Forms.Label lblMainHeader;
		private System.Windows.Forms.Label lblCDPStatusLabel;
		private System.Windows.Forms.Label lblCDPStatusValue;
		private System.Windows.Forms.LinkLabel lnkActionOne;
		private System.Windows.Forms.LinkLabel lnkActionTwo;
		private System.Windows.Forms.LinkLabel lnkActionThree;
		private System.Windows.Forms.GroupBox grpBackupCOnfiguration;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblMessageDescription;
		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.Label lblProtectedDrives;
		private System.Windows.Forms.Label lblLastBackupTime;
		private System.Windows.Forms.ListBox lstDrives;
		private System.Windows.Forms.Label lblIntervalValue;
		private System.Windows.Forms.Label lblSuggestedResolution;
		private System.Windows.Forms.Label lblStatusType;
		private System.Windows.Forms.PictureBox pbActionOne;
		private System.Windows.Forms.PictureBox pbActionTwo;
		private System.Windows.Forms.PictureBox pbActionThree;
		private System.Windows.Forms.Label lblLastBackup;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblRemainPoolNote;
	}
}

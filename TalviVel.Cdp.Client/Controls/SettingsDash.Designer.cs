namespace TalviVel.Cdp.Client.Controls
{
	partial class SettingsDash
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
			this.grpNotify = new System.Windows.Forms.GroupBox();
			this.lblNotifyWhen = new System.Windows.Forms.Label();
			this.chkNotifyError = new System.Windows.Forms.CheckBox();
			this.chkNotifyWarning = new System.Windows.Forms.CheckBox();
			this.chkNotifyFailure = new System.Windows.Forms.CheckBox();
			this.chkNotifySuccessfulBaseline = new System.Windows.Forms.CheckBox();
			this.chkNotifySuccessfulCompletion = new System.Windows.Forms.CheckBox();
			this.chkNotifySuccessfulRestore = new System.Windows.Forms.CheckBox();
			this.grpMail = new System.Windows.Forms.GroupBox();
			this.lblOutgoingMailServer = new System.Windows.Forms.Label();
			this.txtOutgoingMailServer = new System.Windows.Forms.TextBox();
			this.lblOutgoingMailPort = new System.Windows.Forms.Label();
			this.nudOutgoingMailPort = new System.Windows.Forms.NumericUpDown();
			this.lblFromAddress = new System.Windows.Forms.Label();
			this.txtFromAddress = new System.Windows.Forms.TextBox();
			this.lblRecipientAddresses = new System.Windows.Forms.Label();
			this.txtRecipientAddresses = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblDomain = new System.Windows.Forms.Label();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.grpPerformance = new System.Windows.Forms.GroupBox();
			this.lblWriteInactivityRetry = new System.Windows.Forms.Label();
			this.nudWriteInactivityRetry = new System.Windows.Forms.NumericUpDown();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDefaults = new System.Windows.Forms.Button();
			this.btnClearDontShow = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.grpNotify.SuspendLayout();
			this.grpMail.SuspendLayout();
			this.grpPerformance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudOutgoingMailPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWriteInactivityRetry)).BeginInit();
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
			this.lblMainHeader.Text = "Settings";
			// 
			// grpNotify
			// 
			this.grpNotify.Controls.Add(this.lblNotifyWhen);
			this.grpNotify.Controls.Add(this.chkNotifyError);
			this.grpNotify.Controls.Add(this.chkNotifyWarning);
			this.grpNotify.Controls.Add(this.chkNotifyFailure);
			this.grpNotify.Controls.Add(this.chkNotifySuccessfulBaseline);
			this.grpNotify.Controls.Add(this.chkNotifySuccessfulCompletion);
			this.grpNotify.Controls.Add(this.chkNotifySuccessfulRestore);
			this.grpNotify.Location = new System.Drawing.Point(12, 48);
			this.grpNotify.Name = "grpNotify";
			this.grpNotify.Size = new System.Drawing.Size(436, 116);
			this.grpNotify.TabIndex = 1;
			this.grpNotify.TabStop = false;
			this.grpNotify.Text = "E-mail alerts";
			// 
			// lblNotifyWhen
			// 
			this.lblNotifyWhen.AutoSize = true;
			this.lblNotifyWhen.Location = new System.Drawing.Point(12, 20);
			this.lblNotifyWhen.Name = "lblNotifyWhen";
			this.lblNotifyWhen.Size = new System.Drawing.Size(120, 13);
			this.lblNotifyWhen.TabIndex = 0;
			this.lblNotifyWhen.Text = "Send an alert on:";
			// 
			// chkNotifyError
			// 
			this.chkNotifyError.AutoSize = true;
			this.chkNotifyError.Location = new System.Drawing.Point(15, 40);
			this.chkNotifyError.Name = "chkNotifyError";
			this.chkNotifyError.Size = new System.Drawing.Size(130, 17);
			this.chkNotifyError.TabIndex = 1;
			this.chkNotifyError.Text = "Errors";
			this.chkNotifyError.UseVisualStyleBackColor = true;
			// 
			// chkNotifyWarning
			// 
			this.chkNotifyWarning.AutoSize = true;
			this.chkNotifyWarning.Location = new System.Drawing.Point(15, 64);
			this.chkNotifyWarning.Name = "chkNotifyWarning";
			this.chkNotifyWarning.Size = new System.Drawing.Size(130, 17);
			this.chkNotifyWarning.TabIndex = 2;
			this.chkNotifyWarning.Text = "Warnings";
			this.chkNotifyWarning.UseVisualStyleBackColor = true;
			// 
			// chkNotifyFailure
			// 
			this.chkNotifyFailure.AutoSize = true;
			this.chkNotifyFailure.Location = new System.Drawing.Point(15, 88);
			this.chkNotifyFailure.Name = "chkNotifyFailure";
			this.chkNotifyFailure.Size = new System.Drawing.Size(130, 17);
			this.chkNotifyFailure.TabIndex = 3;
			this.chkNotifyFailure.Text = "Failures";
			this.chkNotifyFailure.UseVisualStyleBackColor = true;
			// 
			// chkNotifySuccessfulBaseline
			// 
			this.chkNotifySuccessfulBaseline.AutoSize = true;
			this.chkNotifySuccessfulBaseline.Location = new System.Drawing.Point(220, 40);
			this.chkNotifySuccessfulBaseline.Name = "chkNotifySuccessfulBaseline";
			this.chkNotifySuccessfulBaseline.Size = new System.Drawing.Size(130, 17);
			this.chkNotifySuccessfulBaseline.TabIndex = 4;
			this.chkNotifySuccessfulBaseline.Text = "Successful baseline";
			this.chkNotifySuccessfulBaseline.UseVisualStyleBackColor = true;
			// 
			// chkNotifySuccessfulCompletion
			// 
			this.chkNotifySuccessfulCompletion.AutoSize = true;
			this.chkNotifySuccessfulCompletion.Location = new System.Drawing.Point(220, 64);
			this.chkNotifySuccessfulCompletion.Name = "chkNotifySuccessfulCompletion";
			this.chkNotifySuccessfulCompletion.Size = new System.Drawing.Size(130, 17);
			this.chkNotifySuccessfulCompletion.TabIndex = 5;
			this.chkNotifySuccessfulCompletion.Text = "Successful completion";
			this.chkNotifySuccessfulCompletion.UseVisualStyleBackColor = true;
			// 
			// chkNotifySuccessfulRestore
			// 
			this.chkNotifySuccessfulRestore.AutoSize = true;
			this.chkNotifySuccessfulRestore.Location = new System.Drawing.Point(220, 88);
			this.chkNotifySuccessfulRestore.Name = "chkNotifySuccessfulRestore";
			this.chkNotifySuccessfulRestore.Size = new System.Drawing.Size(130, 17);
			this.chkNotifySuccessfulRestore.TabIndex = 6;
			this.chkNotifySuccessfulRestore.Text = "Successful restore";
			this.chkNotifySuccessfulRestore.UseVisualStyleBackColor = true;
			// 
			// grpMail
			// 
			this.grpMail.Controls.Add(this.lblOutgoingMailServer);
			this.grpMail.Controls.Add(this.txtOutgoingMailServer);
			this.grpMail.Controls.Add(this.lblOutgoingMailPort);
			this.grpMail.Controls.Add(this.nudOutgoingMailPort);
			this.grpMail.Controls.Add(this.lblFromAddress);
			this.grpMail.Controls.Add(this.txtFromAddress);
			this.grpMail.Controls.Add(this.lblRecipientAddresses);
			this.grpMail.Controls.Add(this.txtRecipientAddresses);
			this.grpMail.Controls.Add(this.lblUserName);
			this.grpMail.Controls.Add(this.txtUserName);
			this.grpMail.Controls.Add(this.lblDomain);
			this.grpMail.Controls.Add(this.txtDomain);
			this.grpMail.Controls.Add(this.lblPassword);
			this.grpMail.Controls.Add(this.txtPassword);
			this.grpMail.Location = new System.Drawing.Point(12, 170);
			this.grpMail.Name = "grpMail";
			this.grpMail.Size = new System.Drawing.Size(436, 156);
			this.grpMail.TabIndex = 2;
			this.grpMail.TabStop = false;
			this.grpMail.Text = "Mail server";
			// 
			// lblOutgoingMailServer
			// 
			this.lblOutgoingMailServer.AutoSize = true;
			this.lblOutgoingMailServer.Location = new System.Drawing.Point(12, 22);
			this.lblOutgoingMailServer.Name = "lblOutgoingMailServer";
			this.lblOutgoingMailServer.Size = new System.Drawing.Size(110, 13);
			this.lblOutgoingMailServer.TabIndex = 0;
			this.lblOutgoingMailServer.Text = "Outgoing mail server:";
			// 
			// txtOutgoingMailServer
			// 
			this.txtOutgoingMailServer.Location = new System.Drawing.Point(130, 19);
			this.txtOutgoingMailServer.Name = "txtOutgoingMailServer";
			this.txtOutgoingMailServer.Size = new System.Drawing.Size(180, 20);
			this.txtOutgoingMailServer.TabIndex = 1;
			// 
			// lblOutgoingMailPort
			// 
			this.lblOutgoingMailPort.AutoSize = true;
			this.lblOutgoingMailPort.Location = new System.Drawing.Point(320, 22);
			this.lblOutgoingMailPort.Name = "lblOutgoingMailPort";
			this.lblOutgoingMailPort.Size = new System.Drawing.Size(29, 13);
			this.lblOutgoingMailPort.TabIndex = 2;
			this.lblOutgoingMailPort.Text = "Port:";
			// 
			// nudOutgoingMailPort
			// 
			this.nudOutgoingMailPort.Location = new System.Drawing.Point(355, 19);
			this.nudOutgoingMailPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.nudOutgoingMailPort.Name = "nudOutgoingMailPort";
			this.nudOutgoingMailPort.Size = new System.Drawing.Size(65, 20);
			this.nudOutgoingMailPort.TabIndex = 3;
			// 
			// lblFromAddress
			// 
			this.lblFromAddress.AutoSize = true;
			this.lblFromAddress.Location = new System.Drawing.Point(12, 48);
			this.lblFromAddress.Name = "lblFromAddress";
			this.lblFromAddress.Size = new System.Drawing.Size(33, 13);
			this.lblFromAddress.TabIndex = 4;
			this.lblFromAddress.Text = "From:";
			// 
			// txtFromAddress
			// 
			this.txtFromAddress.Location = new System.Drawing.Point(130, 45);
			this.txtFromAddress.Name = "txtFromAddress";
			this.txtFromAddress.Size = new System.Drawing.Size(290, 20);
			this.txtFromAddress.TabIndex = 5;
			// 
			// lblRecipientAddresses
			// 
			this.lblRecipientAddresses.AutoSize = true;
			this.lblRecipientAddresses.Location = new System.Drawing.Point(12, 74);
			this.lblRecipientAddresses.Name = "lblRecipientAddresses";
			this.lblRecipientAddresses.Size = new System.Drawing.Size(60, 13);
			this.lblRecipientAddresses.TabIndex = 6;
			this.lblRecipientAddresses.Text = "Recipients:";
			// 
			// txtRecipientAddresses
			// 
			this.txtRecipientAddresses.Location = new System.Drawing.Point(130, 71);
			this.txtRecipientAddresses.Name = "txtRecipientAddresses";
			this.txtRecipientAddresses.Size = new System.Drawing.Size(290, 20);
			this.txtRecipientAddresses.TabIndex = 7;
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new System.Drawing.Point(12, 100);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(61, 13);
			this.lblUserName.TabIndex = 8;
			this.lblUserName.Text = "User name:";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(130, 97);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(150, 20);
			this.txtUserName.TabIndex = 9;
			// 
			// lblDomain
			// 
			this.lblDomain.AutoSize = true;
			this.lblDomain.Location = new System.Drawing.Point(290, 100);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(46, 13);
			this.lblDomain.TabIndex = 10;
			this.lblDomain.Text = "Domain:";
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(340, 97);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(80, 20);
			this.txtDomain.TabIndex = 11;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(12, 126);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(56, 13);
			this.lblPassword.TabIndex = 12;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(130, 123);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(150, 20);
			this.txtPassword.TabIndex = 13;
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// grpPerformance
			// 
			this.grpPerformance.Controls.Add(this.lblWriteInactivityRetry);
			this.grpPerformance.Controls.Add(this.nudWriteInactivityRetry);
			this.grpPerformance.Location = new System.Drawing.Point(12, 332);
			this.grpPerformance.Name = "grpPerformance";
			this.grpPerformance.Size = new System.Drawing.Size(436, 50);
			this.grpPerformance.TabIndex = 3;
			this.grpPerformance.TabStop = false;
			this.grpPerformance.Text = "Performance";
			// 
			// lblWriteInactivityRetry
			// 
			this.lblWriteInactivityRetry.AutoSize = true;
			this.lblWriteInactivityRetry.Location = new System.Drawing.Point(12, 22);
			this.lblWriteInactivityRetry.Name = "lblWriteInactivityRetry";
			this.lblWriteInactivityRetry.Size = new System.Drawing.Size(110, 13);
			this.lblWriteInactivityRetry.TabIndex = 0;
			this.lblWriteInactivityRetry.Text = "Write inactivity retry:";
			// 
			// nudWriteInactivityRetry
			// 
			this.nudWriteInactivityRetry.Location = new System.Drawing.Point(130, 19);
			this.nudWriteInactivityRetry.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			this.nudWriteInactivityRetry.Name = "nudWriteInactivityRetry";
			this.nudWriteInactivityRetry.Size = new System.Drawing.Size(80, 20);
			this.nudWriteInactivityRetry.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(12, 392);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnDefaults
			// 
			this.btnDefaults.Location = new System.Drawing.Point(93, 392);
			this.btnDefaults.Name = "btnDefaults";
			this.btnDefaults.Size = new System.Drawing.Size(75, 23);
			this.btnDefaults.TabIndex = 5;
			this.btnDefaults.Text = "Defaults";
			this.btnDefaults.UseVisualStyleBackColor = true;
			this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
			// 
			// btnClearDontShow
			// 
			this.btnClearDontShow.Location = new System.Drawing.Point(298, 392);
			this.btnClearDontShow.Name = "btnClearDontShow";
			this.btnClearDontShow.Size = new System.Drawing.Size(150, 23);
			this.btnClearDontShow.TabIndex = 6;
			this.btnClearDontShow.Text = "Show hidden messages";
			this.btnClearDontShow.UseVisualStyleBackColor = true;
			this.btnClearDontShow.Click += new System.EventHandler(this.btnClearDontShow_Click);
			// 
			// SettingsDash
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnClearDontShow);
			this.Controls.Add(this.btnDefaults);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.grpPerformance);
			this.Controls.Add(this.grpMail);
			this.Controls.Add(this.grpNotify);
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(442, 439);
			this.Name = "SettingsDash";
			this.Size = new System.Drawing.Size(460, 464);
			this.Load += new System.EventHandler(this.SettingsDash_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.grpNotify.ResumeLayout(false);
			this.grpNotify.PerformLayout();
			this.grpMail.ResumeLayout(false);
			this.grpMail.PerformLayout();
			this.grpPerformance.ResumeLayout(false);
			this.grpPerformance.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudOutgoingMailPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWriteInactivityRetry)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblMainHeader;
		private System.Windows.Forms.GroupBox grpNotify;
		private System.Windows.Forms.Label lblNotifyWhen;
		private System.Windows.Forms.CheckBox chkNotifyError;
		private System.Windows.Forms.CheckBox chkNotifyWarning;
		private System.Windows.Forms.CheckBox chkNotifyFailure;
		private System.Windows.Forms.CheckBox chkNotifySuccessfulBaseline;
		private System.Windows.Forms.CheckBox chkNotifySuccessfulCompletion;
		private System.Windows.Forms.CheckBox chkNotifySuccessfulRestore;
		private System.Windows.Forms.GroupBox grpMail;
		private System.Windows.Forms.Label lblOutgoingMailServer;
		private System.Windows.Forms.TextBox txtOutgoingMailServer;
		private System.Windows.Forms.Label lblOutgoingMailPort;
		private System.Windows.Forms.NumericUpDown nudOutgoingMailPort;
		private System.Windows.Forms.Label lblFromAddress;
		private System.Windows.Forms.TextBox txtFromAddress;
		private System.Windows.Forms.Label lblRecipientAddresses;
		private System.Windows.Forms.TextBox txtRecipientAddresses;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.GroupBox grpPerformance;
		private System.Windows.Forms.Label lblWriteInactivityRetry;
		private System.Windows.Forms.NumericUpDown nudWriteInactivityRetry;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnDefaults;
		private System.Windows.Forms.Button btnClearDontShow;
	}
}

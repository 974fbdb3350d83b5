namespace TalviVel.Cdp.Client
{
	partial class About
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblApplicationName = new System.Windows.Forms.Label();
			this.lblConsoleVersion = new System.Windows.Forms.Label();
			this.lblConsoleVersionValue = new System.Windows.Forms.Label();
			this.lblAgentVersion = new System.Windows.Forms.Label();
			this.lblAgentVersionValue = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.CornflowerBlue;
			this.panel1.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.topsection;
			this.panel1.Controls.Add(this.lblApplicationName);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(334, 48);
			this.panel1.TabIndex = 0;
			// 
			// lblApplicationName
			// 
			this.lblApplicationName.AutoSize = true;
			this.lblApplicationName.BackColor = System.Drawing.Color.Transparent;
			this.lblApplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblApplicationName.ForeColor = System.Drawing.Color.White;
			this.lblApplicationName.Location = new System.Drawing.Point(12, 14);
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.Size = new System.Drawing.Size(130, 20);
			this.lblApplicationName.TabIndex = 0;
			// 
			// lblConsoleVersion
			// 
			this.lblConsoleVersion.AutoSize = true;
			this.lblConsoleVersion.Location = new System.Drawing.Point(12, 64);
			this.lblConsoleVersion.Name = "lblConsoleVersion";
			this.lblConsoleVersion.Size = new System.Drawing.Size(86, 13);
			this.lblConsoleVersion.TabIndex = 1;
			this.lblConsoleVersion.Text = "Console version:";
			// 
			// lblConsoleVersionValue
			// 
			this.lblConsoleVersionValue.AutoSize = true;
			this.lblConsoleVersionValue.Location = new System.Drawing.Point(120, 64);
			this.lblConsoleVersionValue.Name = "lblConsoleVersionValue";
			this.lblConsoleVersionValue.Size = new System.Drawing.Size(0, 13);
			this.lblConsoleVersionValue.TabIndex = 2;
			// 
			// lblAgentVersion
			// 
			this.lblAgentVersion.AutoSize = true;
			this.lblAgentVersion.Location = new System.Drawing.Point(12, 88);
			this.lblAgentVersion.Name = "lblAgentVersion";
			this.lblAgentVersion.Size = new System.Drawing.Size(76, 13);
			this.lblAgentVersion.TabIndex = 3;
			this.lblAgentVersion.Text = "Agent version:";
			// 
			// lblAgentVersionValue
			// 
			this.lblAgentVersionValue.AutoSize = true;
			this.lblAgentVersionValue.Location = new System.Drawing.Point(120, 88);
			this.lblAgentVersionValue.Name = "lblAgentVersionValue";
			this.lblAgentVersionValue.Size = new System.Drawing.Size(0, 13);
			this.lblAgentVersionValue.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(247, 120);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// About
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(334, 155);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblAgentVersionValue);
			this.Controls.Add(this.lblAgentVersion);
			this.Controls.Add(this.lblConsoleVersionValue);
			this.Controls.Add(this.lblConsoleVersion);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblApplicationName;
		private System.Windows.Forms.Label lblConsoleVersion;
		private System.Windows.Forms.Label lblConsoleVersionValue;
		private System.Windows.Forms.Label lblAgentVersion;
		private System.Windows.Forms.Label lblAgentVersionValue;
		private System.Windows.Forms.Button btnOK;
	}
}

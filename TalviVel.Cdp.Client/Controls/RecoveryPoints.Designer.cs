namespace TalviVel.Cdp.Client.Controls
{
	partial class RecoveryPoints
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
			this.recoveryList = new TalviVel.Cdp.Client.IncrementListView();
			this.panel1.SuspendLayout();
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
			this.lblMainHeader.Text = "Recovery points";
			// 
			// recoveryList
			// 
			this.recoveryList.DisplayContextMenu = true;
			this.recoveryList.DisplayGrouping = true;
			this.recoveryList.DisplayToolbar = true;
			this.recoveryList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.recoveryList.DriveFilterLabel = "Filter Drive(s)";
			this.recoveryList.Filterable = true;
			this.recoveryList.Location = new System.Drawing.Point(0, 40);
			this.recoveryList.Name = "recoveryList";
			this.recoveryList.Size = new System.Drawing.Size(460, 400);
			this.recoveryList.TabIndex = 1;
			// 
			// RecoveryPoints
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.recoveryList);
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(442, 415);
			this.Name = "RecoveryPoints";
			this.Size = new System.Drawing.Size(460, 440);
			this.Load += new System.EventHandler(this.RecoveryPoints_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblMainHeader;
		private TalviVel.Cdp.Client.IncrementListView recoveryList;
	}
}

using TalviVel.Cdp.Client.Controls.Settings;
using Wizard.Controls;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    partial class Finish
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Finish));
            this.wbFinish = new Wizard.UI.WizardBanner();
            this.lblSummary = new System.Windows.Forms.Label();
            this.pbRestoreSummary = new ContinuousProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.flpRestoreDriveList = new System.Windows.Forms.FlowLayoutPanel();
            this.driveProgress1 = new DriveProgress();
            this.driveProgress2 = new DriveProgress();
            this.driveProgress3 = new DriveProgress();
            this.driveProgress4 = new DriveProgress();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bwRestoreWorker = new System.ComponentModel.BackgroundWorker();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPercentComplete = new System.Windows.Forms.Label();
            this.flpRestoreDriveList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
            // 
            // wbFinish
            // 
            resources.ApplyResources(this.wbFinish, "wbFinish");
            this.wbFinish.BackColor = System.Drawing.SystemColors.Window;
            this.wbFinish.Name = "wbFinish";
            this.wbFinish.Subtitle = "";
            this.wbFinish.Title = "Restore Volume";
            // 
            // lblSummary
            // 
            resources.ApplyResources(this.lblSummary, "lblSummary");
            this.lblSummary.Name = "lblSummary";
            // 
            // pbRestoreSummary
            // 
            resources.ApplyResources(this.pbRestoreSummary, "pbRestoreSummary");
            this.pbRestoreSummary.Name = "pbRestoreSummary";
            this.pbRestoreSummary.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // flpRestoreDriveList
            // 
            resources.ApplyResources(this.flpRestoreDriveList, "flpRestoreDriveList");
            this.flpRestoreDriveList.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.flpRestoreDriveList.Controls.Add(this.driveProgress1);
            this.flpRestoreDriveList.Controls.Add(this.driveProgress2);
            this.flpRestoreDriveList.Controls.Add(this.driveProgress3);
            this.flpRestoreDriveList.Controls.Add(this.driveProgress4);
            this.flpRestoreDriveList.Name = "flpRestoreDriveList";
            // 
            // driveProgress1
            // 
            resources.ApplyResources(this.driveProgress1, "driveProgress1");
            this.driveProgress1.Name = "driveProgress1";
            this.driveProgress1.PercentComplete = "0%  ";
            // 
            // driveProgress2
            // 
            resources.ApplyResources(this.driveProgress2, "driveProgress2");
            this.driveProgress2.Name = "driveProgress2";
            this.driveProgress2.PercentComplete = "0%  ";
            // 
            // driveProgress3
            // 
            resources.ApplyResources(this.driveProgress3, "driveProgress3");
            this.driveProgress3.Name = "driveProgress3";
            this.driveProgress3.PercentComplete = "0%  ";
            // 
            // driveProgress4
            // 
            resources.ApplyResources(this.driveProgress4, "driveProgress4");
            this.driveProgress4.Name = "driveProgress4";
            this.driveProgress4.PercentComplete = "0%  ";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panel1.Controls.Add(this.flpRestoreDriveList);
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblPercentComplete
            // 
            resources.ApplyResources(this.lblPercentComplete, "lblPercentComplete");
            this.lblPercentComplete.Name = "lblPercentComplete";
            // 
            // Finish
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPercentComplete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbRestoreSummary);
            this.Controls.Add(this.wbFinish);
            this.Controls.Add(this.lblSummary);
            this.Name = "Finish";
            this.QueryCancel += new System.ComponentModel.CancelEventHandler(this.Finish_QueryCancel);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.Finish_SetActive);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.wbFinish, 0);
            this.Controls.SetChildIndex(this.pbRestoreSummary, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblPercentComplete, 0);
            this.flpRestoreDriveList.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Wizard.UI.WizardBanner wbFinish;
        private System.Windows.Forms.Label lblSummary;
        private ContinuousProgressBar pbRestoreSummary;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flpRestoreDriveList;
        private DriveProgress driveProgress1;
        private DriveProgress driveProgress2;
        private DriveProgress driveProgress3;
        private DriveProgress driveProgress4;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.BackgroundWorker bwRestoreWorker;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPercentComplete;
    }
}

namespace TalviVel.Cdp.Client.Controls.Wizards.Mount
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
            this.cbOpenMountedDrive = new System.Windows.Forms.CheckBox();
            this.bwMountDrive = new System.ComponentModel.BackgroundWorker();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._lblProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
            // 
            // wbFinish
            // 
            this.wbFinish.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.wbFinish, "wbFinish");
            this.wbFinish.Name = "wbFinish";
            this.wbFinish.Subtitle = "";
            this.wbFinish.Title = "Mounting Drive";
            // 
            // lblSummary
            // 
            resources.ApplyResources(this.lblSummary, "lblSummary");
            this.lblSummary.Name = "lblSummary";
            // 
            // cbOpenMountedDrive
            // 
            resources.ApplyResources(this.cbOpenMountedDrive, "cbOpenMountedDrive");
            this.cbOpenMountedDrive.Checked = true;
            this.cbOpenMountedDrive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOpenMountedDrive.Name = "cbOpenMountedDrive";
            this.cbOpenMountedDrive.UseVisualStyleBackColor = true;
            // 
            // _progressBar
            // 
            resources.ApplyResources(this._progressBar, "_progressBar");
            this._progressBar.Name = "_progressBar";
            this._progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // _lblProgress
            // 
            resources.ApplyResources(this._lblProgress, "_lblProgress");
            this._lblProgress.Name = "_lblProgress";
            // 
            // Finish
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblProgress);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this.cbOpenMountedDrive);
            this.Controls.Add(this.wbFinish);
            this.Controls.Add(this.lblSummary);
            this.Name = "Finish";
            this.WizardFinish += new System.ComponentModel.CancelEventHandler(this.Finish_WizardFinish);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.Finish_SetActive);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.wbFinish, 0);
            this.Controls.SetChildIndex(this.cbOpenMountedDrive, 0);
            this.Controls.SetChildIndex(this._progressBar, 0);
            this.Controls.SetChildIndex(this._lblProgress, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Wizard.UI.WizardBanner wbFinish;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.CheckBox cbOpenMountedDrive;
        private System.ComponentModel.BackgroundWorker bwMountDrive;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.Label _lblProgress;
    }
}

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    partial class ConfigDescription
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDescription));
            this.wbBanner = new Wizard.UI.WizardBanner();
            this._richTextBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = global::TalviVel.Cdp.Client.Properties.Resources.LeftImage;
            // 
            // wbBanner
            // 
            resources.ApplyResources(this.wbBanner, "wbBanner");
            this.wbBanner.BackColor = System.Drawing.SystemColors.Window;
            this.wbBanner.Name = "wbBanner";
            this.wbBanner.Subtitle = "The Configure CDP Agent wizard will walk you through the steps to create a CDP Con" +
    "figuration.";
            this.wbBanner.Title = "Configure the CDP Agent";
            // 
            // _richTextBox
            // 
            resources.ApplyResources(this._richTextBox, "_richTextBox");
            this._richTextBox.BackColor = System.Drawing.SystemColors.Window;
            this._richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._richTextBox.Name = "_richTextBox";
            this._richTextBox.ReadOnly = true;
            this._richTextBox.TabStop = false;
            // 
            // ConfigDescription
            // 
            this.Controls.Add(this._richTextBox);
            this.Controls.Add(this.wbBanner);
            this.Name = "ConfigDescription";
            resources.ApplyResources(this, "$this");
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.Description_SetActive_1);
            this.Controls.SetChildIndex(this.wbBanner, 0);
            this.Controls.SetChildIndex(this._richTextBox, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private Wizard.UI.WizardBanner wbBanner;
        private System.Windows.Forms.RichTextBox _richTextBox;
    }
}

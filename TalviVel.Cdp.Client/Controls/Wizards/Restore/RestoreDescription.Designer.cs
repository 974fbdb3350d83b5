using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    partial class RestoreDescription
    {
        private IContainer components = null;
        private RichTextBox _richTextBox;
        private WizardBanner wbBanner;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RestoreDescription));
            this._richTextBox = new RichTextBox();
            this.wbBanner = new WizardBanner();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = Properties.Resources.LeftImage;
            // 
            // _richTextBox
            // 
            resources.ApplyResources(this._richTextBox, "_richTextBox");
            this._richTextBox.BorderStyle = BorderStyle.None;
            this._richTextBox.Name = "_richTextBox";
            // 
            // wbBanner
            // 
            resources.ApplyResources(this.wbBanner, "wbBanner");
            this.wbBanner.BackColor = SystemColors.Window;
            this.wbBanner.Name = "wbBanner";
            this.wbBanner.Subtitle = "This wizard will take you through the steps need to retore one or more drives from a selected recovery point. ";
            this.wbBanner.Title = "Restore Drive(s) From Recovery Point";
            // 
            // RestoreDescription
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._richTextBox);
            this.Controls.Add(this.wbBanner);
            this.Name = "RestoreDescription";
            this.SetActive += new CancelEventHandler(this.RestoreDescription_SetActive);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.wbBanner, 0);
            this.Controls.SetChildIndex(this._richTextBox, 0);
            this.ResumeLayout(false);
        }
    }
}

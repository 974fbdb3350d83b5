using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    partial class RecoveryPoint
    {
        private IContainer components = null;
        private Label lblMessage;
        private IncrementListView recoveryList;
        private WizardSidebar Sidebar;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecoveryPoint));
            this.lblMessage = new Label();
            this.recoveryList = new IncrementListView();
            this.Sidebar = new WizardSidebar();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            this.Banner.Subtitle = "Select the Recovery Point from which you would like to mount a drive.";
            this.Banner.Title = "Select a Recovery Point";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Name = "lblMessage";
            // 
            // recoveryList
            // 
            this.recoveryList.DisplayContextMenu = false;
            this.recoveryList.DisplayGrouping = true;
            this.recoveryList.DisplayToolbar = true;
            this.recoveryList.DriveFilterLabel = "Filter Drive(s)";
            this.recoveryList.Filterable = true;
            resources.ApplyResources(this.recoveryList, "recoveryList");
            this.recoveryList.Name = "recoveryList";
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = Properties.Resources.LeftImage;
            this.Sidebar.Name = "Sidebar";
            // 
            // RecoveryPoint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Sidebar);
            this.Controls.Add(this.recoveryList);
            this.Controls.Add(this.lblMessage);
            this.Name = "RecoveryPoint";
            this.WizardNext += new WizardPageEventHandler(this.RecoveryPoint_WizardNext);
            this.SetActive += new CancelEventHandler(this.RecoveryPoint_SetActive);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.recoveryList, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);
        }
    }
}

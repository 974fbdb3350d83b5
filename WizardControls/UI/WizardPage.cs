using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>
    /// A page of a WizardSheet. The sheet raises SetActive each time the page is shown, WizardNext,
    /// WizardBack and WizardFinish before it leaves the page, and QueryCancel when the wizard is
    /// asked to close.
    /// </summary>
    public class WizardPage : UserControl
    {
        public event CancelEventHandler SetActive;
        public event WizardPageEventHandler WizardNext;
        public event WizardPageEventHandler WizardBack;
        public event CancelEventHandler WizardFinish;
        public event CancelEventHandler QueryCancel;

        public WizardPage()
        {
        }

        /// <summary>
        /// The sheet the page is shown on; null until the page is placed on one.
        /// </summary>
        protected WizardSheet GetWizard()
        {
            return this.FindForm() as WizardSheet;
        }

        public void SetWizardButtons(WizardButtons buttons)
        {
            WizardSheet wizard = GetWizard();
            if (wizard != null)
                wizard.SetWizardButtons(buttons);
        }

        public void EnableCancelButton(bool enableCancelButton)
        {
            WizardSheet wizard = GetWizard();
            if (wizard != null)
                wizard.EnableCancelButton(enableCancelButton);
        }

        public void HideCancelButton(bool hideCancelButton)
        {
            WizardSheet wizard = GetWizard();
            if (wizard != null)
                wizard.HideCancelButton(hideCancelButton);
        }

        public void PressButton(WizardButtons buttons)
        {
            WizardSheet wizard = GetWizard();
            if (wizard != null)
                wizard.PressButton(buttons);
        }

        internal void RaiseSetActive(CancelEventArgs e)
        {
            if (SetActive != null)
                SetActive(this, e);
        }

        internal void RaiseWizardNext(WizardPageEventArgs e)
        {
            if (WizardNext != null)
                WizardNext(this, e);
        }

        internal void RaiseWizardBack(WizardPageEventArgs e)
        {
            if (WizardBack != null)
                WizardBack(this, e);
        }

        internal void RaiseWizardFinish(CancelEventArgs e)
        {
            if (WizardFinish != null)
                WizardFinish(this, e);
        }

        internal void RaiseQueryCancel(CancelEventArgs e)
        {
            if (QueryCancel != null)
                QueryCancel(this, e);
        }
    }

    /// <summary>
    /// A page with the banner across its top, for the steps between the first and the last page.
    /// </summary>
    public class InternalWizardPage : WizardPage
    {
        protected WizardBanner Banner;

        public InternalWizardPage()
        {
            this.Banner = new WizardBanner();
            this.Banner.Dock = DockStyle.Top;
            this.Banner.Name = "Banner";
            this.Controls.Add(this.Banner);
        }
    }

    /// <summary>
    /// A page with the sidebar down its left side, for the first and the last page.
    /// </summary>
    public class ExternalWizardPage : WizardPage
    {
        protected WizardSidebar Sidebar;

        public ExternalWizardPage()
        {
            this.Sidebar = new WizardSidebar();
            this.Sidebar.Dock = DockStyle.Left;
            this.Sidebar.Name = "Sidebar";
            this.Controls.Add(this.Sidebar);
        }
    }
}

/*
 * Wizard page where the user picks one recovery point from a paged list of increments fetched
 * through the CDP service proxy. The choice is stored in the shared WizRestoreData that later
 * pages read. Each time the page becomes active it fills the list: a page of 25 from page 1 when
 * nothing is chosen yet, or a page built from the stored choice, which is then selected again.
 * Next is blocked until exactly one item is selected. Refresh requests from the list go back to
 * the service, and actions raised by the list are passed on through this page's own
 * ExecuteCdpAction event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TalviVel.Cdp.Service;
using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    public partial class RecoveryPoint
        : InternalWizardPage
    {
        #region Declarations

        CdpServiceProxy m_cdpService = null;
        WizRestoreData m_data = null;

        #endregion

        #region CdpClient Events

        public event EventHandler<CdpActionEventArgs> ExecuteCdpAction;

        /// <summary>
        /// Raises ExecuteCdpAction only when a handler is attached; the null check avoids a
        /// NullReferenceException when nothing has subscribed.
        /// </summary>
        private void OnExecuteCdpAction(CdpAction action)
        {
            if (ExecuteCdpAction != null)
            {
                ExecuteCdpAction(this, new CdpActionEventArgs(action));
            }
        }
        #endregion

        #region Constructor
        public RecoveryPoint(WizRestoreData data, CdpServiceProxy cdpService)
        {
            this.InitializeComponent();

            m_data = data;
            m_cdpService = cdpService;

            this.recoveryList.DisplayContextMenu = false;
            // Paging and refresh requests from the list are answered here by asking the service
            // for the requested page.
            this.recoveryList.RefreshList += this.recoveryList_RefreshList;
            this.recoveryList.ExecuteCdpAction += this.recoveryList_ExecuteCdpAction;

            // The sidebar lists the three restore steps, and the first indicator gets the start
            // image.
            this.Sidebar.WizardStepIndicator1.DisplayText = Properties.Resources.WizRestore_SelectARecoveryPoint;
            this.Sidebar.WizardStepIndicator1.Visible = true;
            this.Sidebar.WizardStepIndicator1.UseImage(Properties.Resources.WizStepStart_32);

            this.Sidebar.WizardStepIndicator2.DisplayText = Properties.Resources.WizRestore_SelectRecoveryAndDestinationDrives;
            this.Sidebar.WizardStepIndicator2.Visible = true;

            this.Sidebar.WizardStepIndicator3.DisplayText = Properties.Resources.WizRestore_RestoreTheDrives;
            this.Sidebar.WizardStepIndicator3.Visible = true;
        }
        #endregion

        #region RecoveryPoint Events

        private void RecoveryPoint_SetActive(object sender, CancelEventArgs e)
        {
            // Back and Next are enabled again on every activation, and any error text left from an
            // earlier visit is cleared.
            this.SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
            lblMessage.Text = String.Empty;
            
            if (m_data.IterationInfo != null)
            {
                // When a recovery point was already chosen, the service is queried only if the
                // list has no page or its page is empty. An already loaded page is kept, so the
                // page the user browsed to survives Back and Next. A null PageInfo short-circuits
                // before its IterationInfo is read.
                if (recoveryList.PageInfo == null || recoveryList.PageInfo.IterationInfo.Length == 0)
                {
                    recoveryList.PageInfo = m_cdpService.ListIncrements(25, m_data.IterationInfo);
                }
            }
            else
            {
                // With no prior choice, this asks for 25 items on page 1, in the same argument
                // order as the refresh handler's (ItemsPerPage, Page).
                recoveryList.PageInfo = m_cdpService.ListIncrements(25, 1);
            }
            
            // The list is reloaded in every case, even when PageInfo was left unchanged.
            recoveryList.LoadIncrementList();
            
            if (m_data.IterationInfo != null)
            {
                // Reselecting the stored point keeps the user's earlier choice when they return to
                // this page.
                recoveryList.SelectIncrement(m_data.IterationInfo);
            }
        }

        void RecoveryPoint_WizardNext(object sender, WizardPageEventArgs e)
        {
            if (FormValid())
            {
                // FormValid has confirmed exactly one selected item, so index 0 is always present
                // here.
                m_data.IterationInfo = recoveryList.IncrementList.SelectedItems[0].Tag as InterationInfo;
            }
            else
            {
                // Cancelling keeps the wizard on this page, and FormValid has already shown the
                // error message.
                e.Cancel = true;
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns true only when exactly one recovery point is selected; zero or several show the
        /// error message.
        /// </summary>
        private bool FormValid()
        {
            bool valid = false;

            if (recoveryList.IncrementList.SelectedItems.Count != 1)
            {
                valid = false;
                lblMessage.Text = Properties.Resources.WizRestore_Select_Image_Error;
                lblMessage.Visible = true;
            }
            else
            {
                valid = true;
                lblMessage.Text = String.Empty;
                lblMessage.Visible = false;
            }

            return valid;
        }

        #endregion

        #region incrementListView Events

        private void recoveryList_ExecuteCdpAction(object sender, CdpActionEventArgs e)
        {
            OnExecuteCdpAction(e.CdpAction);
        }

        private void recoveryList_RefreshList(object sender, RefreshEventArgs e)
        {
            // The service is queried with the size and page number carried by the list's event,
            // and the result is shown straight away.
            recoveryList.PageInfo = m_cdpService.ListIncrements(e.ItemsPerPage, e.Page);
            recoveryList.LoadIncrementList();
        }
        #endregion
    }
}

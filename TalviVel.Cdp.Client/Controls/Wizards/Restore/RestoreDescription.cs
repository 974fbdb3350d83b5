/*
 * Opening page of the restore wizard that shows the three restore steps as text in a rich text
 * box. It enables only the Next button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Wizard.UI;

namespace TalviVel.Cdp.Client.Controls.Wizards.Restore
{
    public partial class RestoreDescription 
        : ExternalWizardPage
    {
        #region Declarations

        const string threeSpaces = "   ";

        #endregion

        #region Constructor

        public RestoreDescription()
        {
            this.InitializeComponent();

            // Clearing first removes any text the designer resources placed in the box before
            // Lines replaces it.
            this._richTextBox.Clear();

            // Each step is a heading line followed by its description indented by threeSpaces,
            // with a blank line between steps.
            this._richTextBox.Lines = new string[] {
                Properties.Resources.Wiz_Step1,
                threeSpaces + Properties.Resources.WizRestore_SelectARecoveryPoint,
                string.Empty,
                Properties.Resources.Wiz_Step2,
                threeSpaces + Properties.Resources.WizRestore_SelectRecoveryAndDestinationDrivesLong,
                String.Empty,
                Properties.Resources.Wiz_Step3,
                threeSpaces + Properties.Resources.WizRestore_RestoreTheDrives
           };
        }
        #endregion

        private void RestoreDescription_SetActive(object sender, CancelEventArgs e)
        {
            // Only Next is enabled, so from this page the user can only move forward.
            this.SetWizardButtons(WizardButtons.Next);
        }
    }
}

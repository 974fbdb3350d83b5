/*
 * Introductory wizard page with a banner and a borderless, read-only text box; each time it
 * becomes active it asks the wizard for the Next button alone.
 */
namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    public partial class ConfigDescription : Wizard.UI.ExternalWizardPage
    {
        private const string threeSpaces = "   ";

        public ConfigDescription()
        {
            InitializeComponent();
        }

        #region - Event Handlers -
        private void Description_SetActive_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetWizardButtons(Wizard.UI.WizardButtons.Next);
        }
        #endregion
    }
}

using System;
using System.ComponentModel;

namespace Wizard.UI
{
    /// <summary>
    /// The sheet buttons a page offers. Finish takes the place of Next.
    /// </summary>
    [Flags]
    public enum WizardButtons
    {
        None = 0x0000,
        Back = 0x0001,
        Next = 0x0002,
        Finish = 0x0004,
    }

    /// <summary>
    /// Raised on the active page before the sheet moves. Cancel keeps the page; NewPage, when set,
    /// names the page to go to instead of the next one in the list.
    /// </summary>
    public class WizardPageEventArgs : CancelEventArgs
    {
        private string _newPage;

        public string NewPage
        {
            get { return _newPage; }
            set { _newPage = value; }
        }
    }

    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);
}

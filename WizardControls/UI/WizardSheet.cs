/*
 * Holds WizardPage controls in a single page panel above a button strip and moves among them.
 * OnLoad sizes the form, adds the pages hidden and activates the first. Next and Back raise the
 * active page's WizardNext or WizardBack, and MoveBy then goes to NewPage or to the neighbouring
 * page unless the page cancelled. Finish raises WizardFinish and closes with OK; every other close
 * passes through OnFormClosing, which checks the Cancel button and QueryCancel. Pages have to be
 * in Pages before the form loads, since only OnLoad places them on the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>
    /// The wizard form: shows its Pages one at a time, in list order, above Back, Next/Finish and
    /// Cancel, and is sized to hold the largest page.
    /// </summary>
    public class WizardSheet : Form
    {
        private IList<WizardPage> _pages = new List<WizardPage>();
        private WizardPage _activePage;
        /// <summary>
        /// Set only by Finish. It lets OnFormClosing skip its checks, so Finish closes even while
        /// Cancel is disabled.
        /// </summary>
        private bool _finishing;

        private Panel pagePanel;
        private Panel buttonPanel;
        private Label etchedLine;
        private Button backButton;
        private Button nextButton;
        private Button finishButton;
        private Button cancelButton;

        public WizardSheet()
        {
            InitializeComponent();
        }

        public IList<WizardPage> Pages
        {
            get { return _pages; }
        }

        public WizardPage ActivePage
        {
            get { return _activePage; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Sized to the largest page; each page then fills the page area.
            Size maxPageSize = new Size(0, 0);
            foreach (WizardPage page in _pages)
            {
                maxPageSize.Width = Math.Max(maxPageSize.Width, page.Width);
                maxPageSize.Height = Math.Max(maxPageSize.Height, page.Height);
            }
            // For example, pages of 497x313 and 450x320 give a client area of 497x368, adding the
            // 48-pixel button strip.
            this.ClientSize = new Size(maxPageSize.Width, maxPageSize.Height + buttonPanel.Height);
            // This runs after the resize, because the positions come from the button strip's new
            // width.
            LayoutButtons();

            foreach (WizardPage page in _pages)
            {
                page.Visible = false;
                // The sizes are read above, before docking, because Fill resizes each page to the
                // panel.
                page.Dock = DockStyle.Fill;
                pagePanel.Controls.Add(page);
            }

            if (_pages.Count != 0)
                SetActivePage(0);
        }

        /// <summary>
        /// Back and Next/Finish side by side, Cancel after a gap, at the right of the button strip.
        /// </summary>
        private void LayoutButtons()
        {
            int right = buttonPanel.ClientSize.Width - 12;
            cancelButton.Left = right - cancelButton.Width;
            // With a 497-pixel strip, Cancel sits at 410, Next at 323 and Back at 248; Back
            // touches Next, with no gap between them.
            nextButton.Left = cancelButton.Left - 12 - nextButton.Width;
            finishButton.Left = nextButton.Left;
            backButton.Left = nextButton.Left - backButton.Width;
        }

        /// <summary>
        /// Shows the page and raises its SetActive; this runs on every entry, Back included.
        /// </summary>
        public void SetActivePage(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= _pages.Count)
                throw new ArgumentOutOfRangeException("pageIndex");

            WizardPage newPage = _pages[pageIndex];
            // Activating the page that is already active does not hide it, and it raises SetActive
            // again.
            if (_activePage != null && _activePage != newPage)
                _activePage.Visible = false;

            _activePage = newPage;
            _activePage.Visible = true;
            // This forces creation of the page's controls before the SetActive handlers run.
            _activePage.CreateControl();

            CancelEventArgs e = new CancelEventArgs();
            // Cancel is not read after this event, so a page cannot refuse to be shown.
            _activePage.RaiseSetActive(e);
        }

        public void SetActivePage(string pageName)
        {
            SetActivePage(FindPage(pageName));
        }

        private int FindPage(string pageName)
        {
            for (int i = 0; i < _pages.Count; i++)
            {
                // The first page whose Name matches exactly is used; an unknown name throws.
                if (_pages[i].Name == pageName)
                    return i;
            }
            throw new ArgumentException("No wizard page named " + pageName, "pageName");
        }

        public void SetWizardButtons(WizardButtons buttons)
        {
            backButton.Enabled = (buttons & WizardButtons.Back) != 0;
            nextButton.Enabled = (buttons & WizardButtons.Next) != 0;

            // Finish takes Next's place.
            bool showFinish = (buttons & WizardButtons.Finish) != 0;
            finishButton.Visible = showFinish;
            finishButton.Enabled = showFinish;
            nextButton.Visible = !showFinish;

            // The Enter key presses whichever of Finish or Next is showing.
            if (showFinish)
                this.AcceptButton = finishButton;
            else
                this.AcceptButton = nextButton;
        }

        /// <summary>
        /// While Cancel is disabled the wizard cannot be closed, by Cancel or by the window's X.
        /// </summary>
        public void EnableCancelButton(bool enableCancelButton)
        {
            cancelButton.Enabled = enableCancelButton;
        }

        public void HideCancelButton(bool hideCancelButton)
        {
            cancelButton.Visible = !hideCancelButton;
        }

        public void PressButton(WizardButtons buttons)
        {
            if ((buttons & WizardButtons.Finish) != 0)
                finishButton.PerformClick();
            else if ((buttons & WizardButtons.Next) != 0)
                nextButton.PerformClick();
            else if ((buttons & WizardButtons.Back) != 0)
                backButton.PerformClick();
        }

        private void MoveBy(int step, WizardPageEventArgs e)
        {
            // A cancelled move stays on the current page and raises no SetActive.
            if (e.Cancel)
                return;

            if (!string.IsNullOrEmpty(e.NewPage))
                SetActivePage(e.NewPage);
            else
            {
                int index = _pages.IndexOf(_activePage) + step;
                // A step past either end does nothing, so Back on the first page stays put.
                if (index >= 0 && index < _pages.Count)
                    SetActivePage(index);
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            WizardPageEventArgs args = new WizardPageEventArgs();
            _activePage.RaiseWizardBack(args);
            MoveBy(-1, args);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            WizardPageEventArgs args = new WizardPageEventArgs();
            _activePage.RaiseWizardNext(args);
            MoveBy(1, args);
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            _activePage.RaiseWizardFinish(args);
            if (args.Cancel)
                return;

            // The flag is set before Close so that OnFormClosing lets this close through.
            _finishing = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Whether the form actually closes is decided in OnFormClosing.
            this.Close();
        }

        /// <summary>
        /// Closing other than by Finish is refused while Cancel is disabled or while the active
        /// page's QueryCancel sets Cancel.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!_finishing)
            {
                if (!cancelButton.Enabled)
                {
                    e.Cancel = true;
                }
                else if (_activePage != null)
                {
                    CancelEventArgs args = new CancelEventArgs();
                    _activePage.RaiseQueryCancel(args);
                    e.Cancel = args.Cancel;
                }

                // When the close is refused, DialogResult goes back to None, because a modal form
                // with any other result would still end; otherwise it is Cancel.
                this.DialogResult = e.Cancel ? DialogResult.None : DialogResult.Cancel;
            }

            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.pagePanel = new Panel();
            this.buttonPanel = new Panel();
            this.etchedLine = new Label();
            this.backButton = new Button();
            this.nextButton = new Button();
            this.finishButton = new Button();
            this.cancelButton = new Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Dock = DockStyle.Fill;
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.etchedLine);
            this.buttonPanel.Controls.Add(this.backButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.buttonPanel.Controls.Add(this.finishButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new Size(497, 48);
            this.buttonPanel.TabIndex = 1;
            // 
            // etchedLine
            // 
            this.etchedLine.BorderStyle = BorderStyle.Fixed3D;
            this.etchedLine.Dock = DockStyle.Top;
            this.etchedLine.Name = "etchedLine";
            this.etchedLine.Size = new Size(497, 2);
            // 
            // backButton
            // 
            this.backButton.Location = new Point(178, 14);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(75, 23);
            this.backButton.TabIndex = 0;
            this.backButton.Text = "< &Back";
            this.backButton.Click += new EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new Point(253, 14);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new Size(75, 23);
            this.nextButton.TabIndex = 1;
            this.nextButton.Text = "&Next >";
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            // 
            // finishButton
            // 
            this.finishButton.Location = new Point(253, 14);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new Size(75, 23);
            this.finishButton.TabIndex = 2;
            this.finishButton.Text = "&Finish";
            this.finishButton.Visible = false;
            this.finishButton.Click += new EventHandler(this.finishButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(340, 14);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // WizardSheet
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(497, 361);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardSheet";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

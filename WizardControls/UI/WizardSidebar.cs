/*
 * Builds a fixed-size sidebar whose constructor creates four step indicators, stacks them down the
 * strip through one helper and hands them out through read-only properties, so a page can fill in
 * and show the ones it needs.
 */
using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;

namespace Wizard.UI
{
    /// <summary>
    /// The strip down the left of a page, holding up to four step indicators. The indicators start
    /// hidden; a page shows the ones its wizard has.
    /// </summary>
    public class WizardSidebar : UserControl
    {
        private WizardStepIndicator _wizardStepIndicator1;
        private WizardStepIndicator _wizardStepIndicator2;
        private WizardStepIndicator _wizardStepIndicator3;
        private WizardStepIndicator _wizardStepIndicator4;

        public WizardSidebar()
        {
            // Layout is suspended while the four children are added and sized, and
            // ResumeLayout(false) below lets it run again without forcing an immediate layout
            // pass.
            this.SuspendLayout();
            // The size must be set before the indicators are made, because each indicator takes
            // its width from this.Width: 165 - 4 gives 161, leaving 2 pixels on each side.
            this.Size = new Size(165, 313);
            this._wizardStepIndicator1 = CreateIndicator("WizardStepIndicator1", 0);
            this._wizardStepIndicator2 = CreateIndicator("WizardStepIndicator2", 1);
            this._wizardStepIndicator3 = CreateIndicator("WizardStepIndicator3", 2);
            this._wizardStepIndicator4 = CreateIndicator("WizardStepIndicator4", 3);
            this.BackColor = SystemColors.Window;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ResumeLayout(false);
        }

        private WizardStepIndicator CreateIndicator(string name, int index)
        {
            WizardStepIndicator indicator = new WizardStepIndicator();
            indicator.Name = name;
            // Rows are 56 pixels apart for 48-pixel indicators, leaving an 8-pixel gap: index 0
            // sits at y 24 and index 3 at 24 + 3 × 56 = 192, ending at 240, inside the 313-pixel
            // height.
            indicator.Location = new Point(2, 24 + index * 56);
            indicator.Size = new Size(this.Width - 4, 48);
            // Anchoring to both sides keeps the 2-pixel margins when the sidebar is resized.
            indicator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            indicator.Visible = false;
            this.Controls.Add(indicator);
            return indicator;
        }

        public WizardStepIndicator WizardStepIndicator1
        {
            get { return _wizardStepIndicator1; }
        }

        public WizardStepIndicator WizardStepIndicator2
        {
            get { return _wizardStepIndicator2; }
        }

        public WizardStepIndicator WizardStepIndicator3
        {
            get { return _wizardStepIndicator3; }
        }

        public WizardStepIndicator WizardStepIndicator4
        {
            get { return _wizardStepIndicator4; }
        }
    }
}

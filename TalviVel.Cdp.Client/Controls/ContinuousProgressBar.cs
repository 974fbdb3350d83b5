using System.Windows.Forms;

namespace TalviVel.Cdp.Client.Controls
{
    /// <summary>
    /// A progress bar drawn as one continuous bar rather than blocks.
    /// </summary>
    public class ContinuousProgressBar : ProgressBar
    {
        public ContinuousProgressBar()
        {
            this.Style = ProgressBarStyle.Continuous;
        }
    }
}

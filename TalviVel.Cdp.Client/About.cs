using System;
using System.Reflection;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client
{
	/// <summary>
	/// The About box: the application name, the console's version and the agent's version.
	/// Please see About.Designer.cs for further details regarding the visual composition of the form.
	/// </summary>
	public partial class About : Form
	{
		/// <summary>
		/// Class Constructor
		/// </summary>
		/// <param name="cdpService">The proxy the agent's version is read through.</param>
		public About(CdpServiceProxy cdpService)
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();

			this.lblApplicationName.Text = BrandResx.ApplicationName;
			this.lblConsoleVersionValue.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// The proxy answers an empty string when the agent cannot be reached, so the value stays blank.
			this.lblAgentVersionValue.Text = cdpService.CdpVersion();
		}
	}
}

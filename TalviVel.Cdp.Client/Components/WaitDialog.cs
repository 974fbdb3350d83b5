using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client.Components
{
	/// <summary>
	/// A modal box that shows a message while the agent changes state. It stays up for at least
	/// minSeconds, closes as soon as OkToClose has been called once that time has passed, and
	/// closes by itself after maxSeconds. The user cannot close it.
	/// </summary>
	public class WaitDialog : Form
	{
		private readonly int m_minSeconds;
		private readonly int m_maxSeconds;
		private DateTime m_shownAt;
		private bool m_okToClose;

		public WaitDialog(string message, int minSeconds, int maxSeconds)
		{
			InitializeComponent();

			Text = BrandResx.ApplicationName;
			lblMessage.Text = message;
			m_minSeconds = minSeconds;
			m_maxSeconds = maxSeconds;
		}

		/// <summary>
		/// Marks the awaited state as reached. The dialog closes on the next tick once minSeconds
		/// have passed.
		/// </summary>
		public void OkToClose()
		{
			m_okToClose = true;
		}

		private void WaitDialog_Shown(object sender, EventArgs e)
		{
			m_shownAt = DateTime.Now;
			tmrClose.Start();
		}

		private void tmrClose_Tick(object sender, EventArgs e)
		{
			double seconds = (DateTime.Now - m_shownAt).TotalSeconds;

			if ((m_okToClose && seconds >= m_minSeconds) || seconds >= m_maxSeconds)
			{
				tmrClose.Stop();
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			lblMessage = new Label();
			pbWait = new ProgressBar();
			tmrClose = new Timer(components);
			SuspendLayout();
			//
			// lblMessage
			//
			lblMessage.Location = new Point(12, 15);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(336, 36);
			//
			// pbWait
			//
			pbWait.Location = new Point(12, 58);
			pbWait.MarqueeAnimationSpeed = 50;
			pbWait.Name = "pbWait";
			pbWait.Size = new Size(336, 18);
			pbWait.Style = ProgressBarStyle.Marquee;
			//
			// tmrClose
			//
			tmrClose.Interval = 250;
			tmrClose.Tick += new EventHandler(tmrClose_Tick);
			//
			// WaitDialog
			//
			ClientSize = new Size(360, 92);
			ControlBox = false;
			Controls.Add(pbWait);
			Controls.Add(lblMessage);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "WaitDialog";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Shown += new EventHandler(WaitDialog_Shown);
			ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private Label lblMessage;
		private ProgressBar pbWait;
		private Timer tmrClose;
	}
}

/*
 * A borderless, topmost popup that does not take focus when shown, painted from skin bitmaps,
 * whose height a timer grows and shrinks so it seems to rise out of the lower right corner of the
 * primary screen's working area. Each tick acts on a four-state machine (Hidden, Appearing,
 * Visible, Disappearing); Show starts or refreshes a cycle and HidePopup ends it. The mouse
 * handlers record where the pointer is, and both painting and the timer read those flags.
 * SetBackgroundBitmap has to be called before Show, because the bounds and every tick read the
 * background's size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client
{
	/// <summary>
	/// The alert popup drawn from a skin bitmap. Show slides it up at the lower right of the
	/// working area, keeps it for a while and slides it down again, then it hides itself. The close
	/// bitmap holds three states side by side: normal, mouse over and pressed.
	/// </summary>
	public class TaskbarNotifier : Form
	{
		private enum NotifierState
		{
			Hidden,
			Appearing,
			Visible,
			Disappearing
		}

		/// <summary>
		/// Also the unit used to turn showMs and hideMs into step counts, and the amount added to
		/// the stay time each tick, so the stay time is counted in ticks rather than read from a
		/// clock.
		/// </summary>
		private const int TimerStepMs = 10;

		private Bitmap m_background;
		private Bitmap m_closeBitmap;
		private Point m_closeLocation;
		private Size m_closeSize;
		private string m_title = string.Empty;
		private string m_content = string.Empty;
		private NotifierState m_state = NotifierState.Hidden;
		private int m_showSteps;
		private int m_hideSteps;
		private int m_stayMs;
		private int m_elapsedMs;
		private bool m_mouseOverPopup;
		private bool m_mouseOverClose;
		private bool m_mouseOverTitle;
		private bool m_mouseOverContent;
		private bool m_mouseDown;
		private readonly Timer m_timer = new Timer();

		public event EventHandler ContentClick;

		public bool CloseClickable { get; set; }
		public bool TitleClickable { get; set; }
		public bool ContentClickable { get; set; }
		public bool ReShowOnMouseOver { get; set; }
		public Rectangle TitleRectangle { get; set; }
		public Rectangle ContentRectangle { get; set; }

		public TaskbarNotifier()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			m_timer.Interval = TimerStepMs;
			m_timer.Tick += new EventHandler(OnTimer);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// The popup takes the size of the background; pixels of the key colour are see-through.
		/// </summary>
		public void SetBackgroundBitmap(Image image, Color transparencyColor)
		{
			m_background = new Bitmap(image);
			Size = m_background.Size;
			BackColor = transparencyColor;
			TransparencyKey = transparencyColor;
		}

		public void SetCloseBitmap(Image image, Color transparencyColor, Point position)
		{
			m_closeBitmap = new Bitmap(image);
			m_closeBitmap.MakeTransparent(transparencyColor);
			// Each third of the strip is one button state. A 48 by 16 strip gives a 16 by 16
			// button.
			m_closeSize = new Size(m_closeBitmap.Width / 3, m_closeBitmap.Height);
			m_closeLocation = position;
		}

		/// <summary>
		/// Slides the popup in over showMs, keeps it stayMs and slides it out over hideMs. A call
		/// while it is up replaces the texts and starts the stay time again.
		/// </summary>
		public void Show(string title, string content, int showMs, int stayMs, int hideMs)
		{
			m_title = title;
			m_content = content;
			m_stayMs = stayMs;
			// The Max(1, …) keeps the step counts above zero, so the divisions in OnTimer never
			// divide by zero; a showMs below 10, 0 included, gives one step.
			m_showSteps = Math.Max(1, showMs / TimerStepMs);
			m_hideSteps = Math.Max(1, hideMs / TimerStepMs);
			m_elapsedMs = 0;

			if (m_state == NotifierState.Hidden)
			{
				m_state = NotifierState.Appearing;
				// The popup starts 1 pixel high, not 0, and Disappearing also stops at 1 before
				// hiding.
				SetPopupHeight(1);
				Show();
			}
			else
			{
				// Already appearing, visible or disappearing: it jumps straight to full height,
				// and the reset above restarts the stay time.
				m_state = NotifierState.Visible;
				SetPopupHeight(m_background.Height);
			}

			Invalidate();
			m_timer.Start();
		}

		private void SetPopupHeight(int height)
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			// The bottom edge stays on the working area's bottom, so a change of height moves only
			// the top edge.
			SetBounds(area.Right - m_background.Width, area.Bottom - height, m_background.Width, height);
		}

		private void OnTimer(object sender, EventArgs e)
		{
			int fullHeight = m_background.Height;

			switch (m_state)
			{
				case NotifierState.Appearing:
					if (Height < fullHeight)
					{
						// For example, a 120-pixel background with showMs 500 gives 50 steps and
						// 120 / 50 = 2 pixels a tick, so it grows from 1 to 120 in 60 ticks.
						SetPopupHeight(Math.Min(fullHeight, Height + Math.Max(1, fullHeight / m_showSteps)));
					}
					else
					{
						m_state = NotifierState.Visible;
						// The stay time is counted from the moment the popup reaches full height,
						// not from the Show call.
						m_elapsedMs = 0;
					}
					break;
				case NotifierState.Visible:
					// The stay time does not run while the mouse rests on the popup.
					if (!(ReShowOnMouseOver && m_mouseOverPopup))
					{
						m_elapsedMs += TimerStepMs;
					}

					if (m_elapsedMs >= m_stayMs)
					{
						m_state = NotifierState.Disappearing;
					}
					break;
				case NotifierState.Disappearing:
					// With ReShowOnMouseOver, a pointer on the popup while it slides out sends it
					// back to Appearing, which grows it again and restarts the stay time.
					if (ReShowOnMouseOver && m_mouseOverPopup)
					{
						m_state = NotifierState.Appearing;
					}
					else if (Height > 1)
					{
						SetPopupHeight(Math.Max(1, Height - Math.Max(1, fullHeight / m_hideSteps)));
					}
					else
					{
						HidePopup();
					}
					break;
			}
		}

		private void HidePopup()
		{
			// The timer is stopped first so that no tick runs against a hidden popup; a later Show
			// then starts again from Hidden.
			m_timer.Stop();
			m_state = NotifierState.Hidden;
			Hide();
		}

		private Rectangle CloseRectangle
		{
			get { return new Rectangle(m_closeLocation, m_closeSize); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (m_background != null)
			{
				e.Graphics.DrawImage(m_background, 0, 0, m_background.Width, m_background.Height);
			}
			else
			{
				base.OnPaintBackground(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_closeBitmap != null)
			{
				// 0, 1 or 2 picks the normal, hover or pressed third. The source rectangle moves
				// right by that many button widths.
				int state = m_mouseOverClose ? (m_mouseDown ? 2 : 1) : 0;
				Rectangle source = new Rectangle(new Point(m_closeSize.Width * state, 0), m_closeSize);
				e.Graphics.DrawImage(m_closeBitmap, CloseRectangle, source, GraphicsUnit.Pixel);
			}

			// Text that does not fit is cut with an ellipsis, and NoPrefix draws '&' as itself.
			TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

			using (Font titleFont = new Font(Font, (TitleClickable && m_mouseOverTitle) ? FontStyle.Bold | FontStyle.Underline : FontStyle.Bold))
			{
				TextRenderer.DrawText(e.Graphics, m_title, titleFont, TitleRectangle, SystemColors.ControlText, flags);
			}

			using (Font contentFont = new Font(Font, (ContentClickable && m_mouseOverContent) ? FontStyle.Underline : FontStyle.Regular))
			{
				Color color = (ContentClickable && m_mouseOverContent) ? Color.Blue : SystemColors.ControlText;
				TextRenderer.DrawText(e.Graphics, m_content, contentFont, ContentRectangle, color, flags);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// Any move marks the pointer as over the popup; only OnMouseLeave clears it.
			m_mouseOverPopup = true;
			m_mouseOverClose = CloseClickable && CloseRectangle.Contains(e.Location);
			m_mouseOverTitle = TitleRectangle.Contains(e.Location);
			// Where the title and content rectangles overlap, the title wins.
			m_mouseOverContent = !m_mouseOverTitle && ContentRectangle.Contains(e.Location);
			// TitleClickable only changes the cursor and the underline, because OnMouseUp has no
			// branch for the title.
			Cursor = ((m_mouseOverClose) || (TitleClickable && m_mouseOverTitle) || (ContentClickable && m_mouseOverContent))
				? Cursors.Hand
				: Cursors.Default;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			m_mouseOverPopup = false;
			m_mouseOverClose = false;
			m_mouseOverTitle = false;
			m_mouseOverContent = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// This flag is set by a press anywhere, but the pressed image shows only when the
			// pointer is also over the close button.
			m_mouseDown = true;
			Invalidate();
		}

		/// <summary>
		/// A click on the close button hides the popup at once; a click on the content raises
		/// ContentClick and hides it too.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			m_mouseDown = false;

			if (CloseClickable && CloseRectangle.Contains(e.Location))
			{
				HidePopup();
			}
			else if (ContentClickable && !TitleRectangle.Contains(e.Location) && ContentRectangle.Contains(e.Location))
			{
				// The popup is hidden before ContentClick is raised, so a handler that calls Show
				// starts a new cycle from Hidden.
				HidePopup();

				if (ContentClick != null)
				{
					ContentClick(this, EventArgs.Empty);
				}
			}
			else
			{
				Invalidate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_timer.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}

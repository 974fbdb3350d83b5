/*
 * Shows a modal message box with a "Don't show again" check box, and remembers each checked box by
 * its Guid in an XML file under the machine-wide application data folder. Every static Show
 * overload first asks DontShow whether its Guid is listed; if it is, the overload returns the
 * caller's defaultResult without building a form. Otherwise it fills the private fields, runs
 * ShowDialog and disposes the form. On Load the form measures caption, text and buttons, sizes
 * itself, then places text, buttons and icon. Closing with the box checked calls
 * SaveGuidToDsaData, and ClearAllDontShowFlags deletes the file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client
{
	/// <summary>
	/// Custom MessageBox with a "Don't show again" check box.
	/// </summary>
	public class DsaMessageBox : Form
	{
		/// <summary>
		/// Path of the XML list of hidden Guids; CommonApplicationData is shared by all users of
		/// the machine, so a box hidden by one user is hidden for every user. DontShow,
		/// SaveGuidToDsaData, Cleared and ClearAllDontShowFlags all work on this one file.
		/// </summary>
		internal static readonly string DSA_FILE_NAME = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "TalviVel\\CDP\\CdpDontShowAgain.xml");

		#region Constructors

		/// <summary>
		/// Creates a new instance of CustomMessageBox
		/// </summary>
		private DsaMessageBox()
		{
			// Leaves _guid at its field initializer; every Show overload uses the Guid constructor
			// below instead.
			InitializeComponent();
		}

		/// <summary>
		/// Creates a new instance of CustomMessageBox with an "Don't show this again" added.
		/// </summary>
		private DsaMessageBox(Guid g)
		{
			// The Guid is kept so DsaMessageBox_FormClosing can record it when the check box is
			// ticked.
			_guid=g;
			InitializeComponent();
		}
		
		#endregion

		#region Constants and Data Types

		/// <summary>
		/// These mirror the Win32 values used with GetSystemMenu and EnableMenuItem in DisableX and
		/// with the WM_CLOSE test in WndProc.
		/// </summary>
		private const	Int32	WM_CLOSE		=	0x0010;
		private const	Int32	SC_CLOSE		=	0xF060;
		private const	Int32	MF_BYCOMMAND	=	0x00000000;
		private const	Int32	MF_ENABLED		=	0x00000000;
		private const	Int32	MF_GRAYED		=	0x00000001;
		private const	Int32	MF_DISABLED		=	0x00000002;

		#endregion

		#region DllImports

		/// <summary>
		/// Returns the handle of the window menu; passing false for bRevert gives the live menu, so
		/// changes made to it show on the form.
		/// </summary>
		[DllImport("User32", EntryPoint = "GetSystemMenu")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

		/// <summary>
		/// Used by DisableX to gray out the Close command of the window menu, which also grays the
		/// title bar "X".
		/// </summary>
		[DllImport("User32", EntryPoint = "EnableMenuItem")]
		private static extern bool EnableMenuItem(IntPtr hMenu, Int32 uIDEnableItem, Int32 uEnable);

		#endregion
        /// <summary>
        /// Collection of the Guids of message boxes that are not to be shown again.
        /// </summary>
        public class HiddenMessageBoxes
        {
            /// <summary>
            /// field of collected Guid's, List type supports the fancy XmlSerializer
            /// </summary>
            private System.Collections.Generic.List<Guid> _guids;

            /// <summary>
            /// XmlSerializer writes and reads this public read/write property, so the file holds
            /// one list element with one entry per hidden Guid.
            /// </summary>
            public System.Collections.Generic.List<Guid> Guids
            {
                get
                {
                    return _guids;
                }
                set
                {
                    _guids = value;
                }
            }

            /// <summary>
            /// XmlSerializer needs this public parameterless constructor; creating the list here
            /// means a new instance never has a null Guids.
            /// </summary>
            public HiddenMessageBoxes()
            {
                _guids = new System.Collections.Generic.List<Guid>();
            }
        };

		/// <summary>
		/// Overrides the Form's WndProc method and ignores the close button ("X") and Esc key when closing is disabled.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// When DisableX has set disableCloseButton, a WM_CLOSE is dropped by not passing it to
			// base.WndProc, so the form stays open.
			if (!disableCloseButton || m.Msg != WM_CLOSE) // handle close if (a) not required to disable or (b) msg is not a close request
			{
				if (m.Msg == WM_CLOSE && _buttons == MessageBoxButtons.OK) // intercept Esc key for OK only message box
					DialogResult = DialogResult.OK;
				base.WndProc (ref m);
			}
		}
		#region Private Fields

		/// <summary>
		/// Set only by DisableX for AbortRetryIgnore and YesNo; read by WndProc.
		/// </summary>
		private bool disableCloseButton; 
		private string _text         =   String.Empty;
		private string _caption      =	String.Empty;
        // Added "Don't show this again" support to the custom MessageBox.
        private Guid _guid = new Guid("ca761232ed4211cebacd00aa0057b223");
		private MessageBoxButtons _buttons      =	MessageBoxButtons.OK;
		private MessageBoxIcon _icon			=	MessageBoxIcon.None;
		private MessageBoxDefaultButton _defaultButton = MessageBoxDefaultButton.Button1;

		/// <summary>
		/// Layout measures computed in order during Load: SetTitle, SetButtons and SetText fill
		/// them, ResizeMessageBox and LocateButtons read them.
		/// </summary>
		int _numButtons;
		int _minButtonWidth;
		int _minTitleWidth;
		int _minTextWidth;
		int _minHeight;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox _pbIcon;
		private System.Windows.Forms.Button _btn1;
		private System.Windows.Forms.Button _btn2;
		private System.Windows.Forms.Button _btn3;
        private System.Windows.Forms.CheckBox _chkbxDontShowAgain;
		private System.Windows.Forms.Label _lblOK;
		private System.Windows.Forms.Label _lblCancel;
		private System.Windows.Forms.TextBox _tb;
		private System.Windows.Forms.Label _lblRetry;
		private System.Windows.Forms.Label _lblYes;
		private System.Windows.Forms.Label _lblNo;
		private System.Windows.Forms.Label _lblAbort;
		private System.Windows.Forms.Label _lblIgnore;


		#endregion

		#region Properties

		/// <summary>
		/// True when the file is absent, which means no box is hidden; also true when the existence
		/// check throws, after logging the error.
		/// </summary>
		public static bool Cleared
		{
			get
			{
                bool bDsaCleared = true;
                try
                {
                    if (System.IO.File.Exists(DsaMessageBox.DSA_FILE_NAME))
                    {
                        bDsaCleared = false;
                    }
                }
                catch (System.Exception ex)
                {
                    string s = String.Format("Could not check existence of file : {0}",DSA_FILE_NAME);
                    TalviVel.Cdp.Service.LoggerHelper.LogException(new Exception(s, ex));
                }
                return bDsaCleared;
			}
		}

		#endregion

        /// <summary>
        /// Deletes file that holds the shown messagebox data guids serialised.
        /// </summary>
        public static void ClearAllDontShowFlags()
        {
            // no need to continue if there is no file
            try
            {
                // Deleting the file makes DontShow return false for every Guid until a box is
                // checked again; a failure is logged, not thrown.
                if (System.IO.File.Exists(DsaMessageBox.DSA_FILE_NAME))
                {
                    System.IO.File.Delete(DsaMessageBox.DSA_FILE_NAME);
                }
            }
            catch (System.Exception ex)
            {
                string s = String.Format("Could not delete file : {0}", DSA_FILE_NAME);
                TalviVel.Cdp.Service.LoggerHelper.LogException(new Exception(s, ex));
            }
        }

        /// <summary>
        /// Same pattern in each overload: a listed Guid short-circuits to defaultResult with no
        /// window; otherwise the form is shown modally and the button's DialogResult is returned.
        /// </summary>
        public static DialogResult Show(string text, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;

            DialogResult result = customMessageBox.ShowDialog();
            customMessageBox.Dispose();

            return result;
        }

        /// <summary>
        /// The parent overloads pass the owner window to ShowDialog, so the box is modal to that
        /// window.
        /// </summary>
        public static DialogResult Show(IWin32Window parent, string text, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;

            DialogResult result = customMessageBox.ShowDialog(parent);
            customMessageBox.Dispose();

            return result;
        }

        public static DialogResult Show(string text, string caption, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;

            DialogResult result = customMessageBox.ShowDialog();
            customMessageBox.Dispose();

            return result;
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;

            DialogResult result = customMessageBox.ShowDialog(parent);
            customMessageBox.Dispose();

            return result;
        }

        /// <summary>
        /// Setting _buttons here decides, in SetButtons, which buttons appear and what each
        /// returns, and in DisableX whether closing is blocked.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;
            customMessageBox._buttons = buttons;

            DialogResult result = customMessageBox.ShowDialog();
            customMessageBox.Dispose();

            return result;
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;
            customMessageBox._buttons = buttons;

            DialogResult result = customMessageBox.ShowDialog(parent);
            customMessageBox.Dispose();

            return result;
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;
            customMessageBox._buttons = buttons;
            customMessageBox._icon = icon;

            DialogResult result = customMessageBox.ShowDialog();
            customMessageBox.Dispose();

            return result;
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;
            customMessageBox._buttons = buttons;
            customMessageBox._icon = icon;

            DialogResult result = customMessageBox.ShowDialog(parent);
            customMessageBox.Dispose();

            return result;
        }

        /// <summary>
        /// The default button is applied in DsaMessageBox_Activated each time the form is
        /// activated.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultBtn, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;
            customMessageBox._buttons = buttons;
            customMessageBox._icon = icon;
            customMessageBox._defaultButton = defaultBtn;

            DialogResult result = customMessageBox.ShowDialog();
            customMessageBox.Dispose();

            return result;
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultBtn, Guid g, DialogResult defaultResult)
        {
            if (DontShow(g)) return defaultResult;

            DsaMessageBox customMessageBox = new DsaMessageBox(g);
            customMessageBox._text = text;
            customMessageBox._caption = caption;
            customMessageBox._buttons = buttons;
            customMessageBox._icon = icon;
            customMessageBox._defaultButton = defaultBtn;

            DialogResult result = customMessageBox.ShowDialog(parent);
            customMessageBox.Dispose();

            return result;
        }

        #region Form Events

		/// <summary>
		/// Order matters: DisableX needs the window handle, which exists by Load; the three Set
		/// methods must fill the minimum sizes before ResizeMessageBox; LocateText, LocateButtons
		/// and SetIcon run after the resize because they read ClientSize and the check box
		/// position, which moves with its bottom anchor.
		/// </summary>
		private void DsaMessageBox_Load(object sender, System.EventArgs e)
		{
			DisableX();
            SetTitle();
			SetButtons();
			SetText();
			ResizeMessageBox();
			LocateText();
			LocateButtons();
            if (_icon != MessageBoxIcon.None) SetIcon();
		}

        #endregion

		/// <param name="g"> corresponding to messagebox be tested</param>
		/// <returns>Flag set to hide the dialog showing if <paramref name="g"/> is in the list</returns>
        public static bool DontShow(Guid g)
        {
            // Stays false when the file is missing or reading it fails, so on any error the box is
            // shown.
            bool bDsa = false;
            HiddenMessageBoxes h = null;

            try
            {
                if (System.IO.File.Exists(DsaMessageBox.DSA_FILE_NAME))
                {
                    // read in the file
                    var s = new System.Xml.Serialization.XmlSerializer(typeof(HiddenMessageBoxes));

                    // FileShare.Read lets other readers open the file at the same time but not a
                    // writer.
                    using (System.IO.FileStream f = new System.IO.FileStream(DsaMessageBox.DSA_FILE_NAME,
                                    System.IO.FileMode.Open,
                                    System.IO.FileAccess.Read,
                                    System.IO.FileShare.Read))
                    {
                        h = s.Deserialize(f) as HiddenMessageBoxes;
                        f.Close();
                    }
                    // if our g in there then do not show the msg box
                    if (h.Guids.Contains(g))
                    {
                        bDsa = true;
                    }
                }
            }
            catch (Exception ex)
            {
                string s = String.Format("Exception updating file : {0}", DSA_FILE_NAME);
                TalviVel.Cdp.Service.LoggerHelper.LogException(new Exception(s, ex));
            }

            // The exception is logged and swallowed, so callers never see a file error from this
            // check.
            return bDsa;
        }

        /// <summary>
        /// Called from DsaMessageBox_FormClosing.
        /// </summary>
        public static Guid SaveGuidToDsaData(Guid theGuid)
        {
            // Read, add, write: the existing list is loaded, the Guid is added only if absent so
            // the file holds no duplicates, and the whole list is written back.
            HiddenMessageBoxes h = null;

            try
            {
                var s = new System.Xml.Serialization.XmlSerializer(typeof(HiddenMessageBoxes));

                if (System.IO.File.Exists(DsaMessageBox.DSA_FILE_NAME))
                {
                    // read in the file
                    using (System.IO.FileStream f = new System.IO.FileStream(DsaMessageBox.DSA_FILE_NAME,
                                        System.IO.FileMode.Open,
                                        System.IO.FileAccess.Read,
                                        System.IO.FileShare.Read))
                    {
                        h = s.Deserialize(f) as HiddenMessageBoxes;
                        f.Close();
                    }

                    // add the g
                    if (!h.Guids.Contains(theGuid))
                    {
                        h.Guids.Add(theGuid);
                    }
                }
                else
                {
                    // No file yet, so a new list is started with just this Guid.
                    h = new HiddenMessageBoxes();
                    h.Guids.Add(theGuid);
                }

                // The folder may not exist yet. FileShare.None keeps any other reader or writer
                // out while the list is written.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(DSA_FILE_NAME));
                // OpenOrCreate writes over the existing file from its start; the list only grows
                // here, so the new content is never shorter than the old.
                using (System.IO.FileStream f = new System.IO.FileStream(DSA_FILE_NAME,
                                                        System.IO.FileMode.OpenOrCreate,
                                                        System.IO.FileAccess.Write,
                                                        System.IO.FileShare.None))
                {
                    s.Serialize(f, h);
                    f.Close();
                }
            }
            catch (System.Exception ex)
            {
                string s = String.Format("Exception processing file : {0}", DSA_FILE_NAME);
                TalviVel.Cdp.Service.LoggerHelper.LogException(new Exception(s, ex));
            }

            // Returns the Guid passed in whether or not the write succeeded; failures only reach
            // the log.
            return theGuid;
        }

		#region Private Methods

		/// <summary>
		/// Centers the text block vertically on half the check box's Y. Example: check box Y 199
		/// and text box height 20 give 99 - 10 + 4 = 93. With an icon the text starts 16 pixels
		/// right of the icon's width plus the 12 pixel margin.
		/// </summary>
		private void LocateText()
		{
			
			int textLocation = _chkbxDontShowAgain.Location.Y/2-(_tb.Height/2)+4;
			if(_icon==MessageBoxIcon.None)
			{
				_tb.Location=new Point(12,textLocation);
			}
			else
			{
				_tb.Location=new Point(12+16+_pbIcon.Width,textLocation);
			}
		}

		/// <summary>
		/// Buttons are 8 pixels apart and centered as a group, with _btn1 rightmost. Example with
		/// width 75 and client width 292: three buttons span 2*8 + 3*75 = 241, start at (292 -
		/// 241)/2 = 25, so _btn3 at 25, _btn2 at 108, _btn1 at 191.
		/// </summary>
		private void LocateButtons()
		{
			if(_numButtons==1)
			{
				// A single button is centered on its own; its Y keeps the value set by the
				// designer and the bottom anchor.
				_btn1.Location=new Point(ClientSize.Width/2-_btn1.Width/2,_btn1.Location.Y);
			}
			else
			{
				int lengthOfAllBtns = (_numButtons-1)*8+_numButtons*_btn1.Width;
				int startXCord      = (ClientSize.Width - lengthOfAllBtns)/2;
				
				if(_numButtons==2)
				{
					_btn2.Location=new Point(startXCord,_btn1.Location.Y);
					_btn1.Location=new Point(startXCord+8+_btn1.Width,_btn1.Location.Y);
				}
				else
				{
					_btn3.Location=new Point(startXCord,_btn1.Location.Y);
					_btn2.Location=new Point(startXCord+(8+_btn1.Width),_btn1.Location.Y);
					_btn1.Location=new Point(startXCord+(2*(8+_btn1.Width)),_btn1.Location.Y);
				}
			}
		}
		
		/// <summary>
		/// Width is the largest of the three minimum widths, then widened if needed to fit the
		/// check box plus 32 pixels; height is always _minHeight from SetText. Example: button
		/// width 190, title 300, text 648 gives 648.
		/// </summary>
		private void ResizeMessageBox()
		{
			// Resize the form to be the necessay size in order to fit the text and the buttons:
			if ((_minButtonWidth>=_minTextWidth) && (_minButtonWidth>=_minTitleWidth))
				Size = new Size(_minButtonWidth,_minHeight);
			else if(_minTitleWidth>=_minTextWidth)
				Size=new Size(_minTitleWidth,_minHeight);
			else
				Size = new Size(_minTextWidth,_minHeight);
			if (Size.Width < _chkbxDontShowAgain.Width + 32)
				Size = new Size(_chkbxDontShowAgain.Width + 32,_minHeight);
		}

		/// <summary>
		/// Title width is caption width plus 40, capped at half the primary screen width; on a 1920
		/// pixel screen the cap is 960.
		/// </summary>
		private void SetTitle()
		{
            _minTitleWidth = 40;
            Graphics g = CreateGraphics();
            Size titleTextSize = g.MeasureString(_caption, SystemFonts.CaptionFont).ToSize();
            g.Dispose();
            _minTitleWidth+=titleTextSize.Width;
			Rectangle rScreen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			if (_minTitleWidth>rScreen.Width/2)
				_minTitleWidth=rScreen.Width/2;
			this.Text=_caption;
		}
		
		/// <summary>
		/// Height starts at 120 for the fixed rows and grows by the text or icon height. Text wider
		/// than half the screen is shown at half its width with one extra line and a vertical
		/// scroll bar. Example on a 1920 screen: text 1200x13 becomes 612x26, width back to 600,
		/// inflated by 4 on each side to 608x34; with no icon _minHeight is 154 and _minTextWidth
		/// 648.
		/// </summary>
		private void SetText()
		{
			_minHeight    = 120;
			_minTextWidth = 40;
			
			Rectangle rScreen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;

			// Measure the height of one line of text, added when the text has to scroll
			Graphics g=CreateGraphics();
			// One line's height, measured from a single letter, is added when the text is halved
			// so the wrapped text fits.
			SizeF size=g.MeasureString("A",this._tb.Font);
			int extraHeight=size.ToSize().Height;
			
			Size textSize=g.MeasureString(_text,this._tb.Font).ToSize();
			g.Dispose();
			Rectangle rectText=new Rectangle(0,0,textSize.Width,textSize.Height);
			if(rectText.Width>rScreen.Width/2)
			{
				rectText=new Rectangle(0,0,textSize.Width/2+12,textSize.Height+extraHeight);
				_tb.ScrollBars=ScrollBars.Vertical;
				rectText.Width-=12;
			}
			
			// Inflate(4,4) adds 8 to width and height; only the size is used, so the negative
			// origin does not matter.
			rectText.Inflate(4,4);
			
			if(_icon==MessageBoxIcon.None)
			{
				_minHeight += rectText.Height;
				_minTextWidth += rectText.Width;
			}
			else
			{
				
				// With an icon the taller of icon and text sets the added height, and the width
				// adds the icon plus an 8 pixel gap.
				if(_pbIcon.Height>rectText.Height)
					_minHeight+=_pbIcon.Height;
				else
					_minHeight+=rectText.Height;
				_minTextWidth+=rectText.Width+_pbIcon.Width+8;
			}
			_tb.Size=rectText.Size;
			_tb.Text=_text;
		}

		private void SetButtons()
		{
			// Starts with a 32 pixel margin and adds each visible button's width plus 8 per gap:
			// 107 for one, 190 for two, 273 for three with 75 pixel buttons.
			_minButtonWidth=32;
			switch(_buttons)
			{
				// _btn1 always holds the last button of the standard order, since LocateButtons
				// puts it rightmost; the button texts come from hidden labels set in the designer.
				case MessageBoxButtons.OK:
					_minButtonWidth+=_btn1.Width;
					_btn1.Visible=true;
					_btn1.Text=_lblOK.Text;
					_btn1.DialogResult=DialogResult.OK;
					_numButtons=1;
					break;
				
				case MessageBoxButtons.OKCancel:
					_minButtonWidth+=2*_btn1.Width+8;
					_btn1.Visible=true;
					_btn1.Text=_lblCancel.Text;
					_btn1.DialogResult=DialogResult.Cancel;
					_btn2.Visible=true;
					_btn2.Text=_lblOK.Text;
					_btn2.DialogResult=DialogResult.OK;
					_numButtons=2;
					break;

				case MessageBoxButtons.RetryCancel:
					_minButtonWidth+=2*_btn1.Width+8;
					_btn1.Visible=true;
					_btn1.Text=_lblCancel.Text;
					_btn1.DialogResult=DialogResult.Cancel;
					_btn2.Visible=true;
					_btn2.Text=_lblRetry.Text;
					_btn2.DialogResult=DialogResult.Retry;
					_numButtons=2;
					break;

				case MessageBoxButtons.YesNo:
					_minButtonWidth+=2*_btn1.Width+8;
					_btn1.Visible=true;
					_btn1.Text=_lblNo.Text;
					_btn1.DialogResult=DialogResult.No;
					_btn2.Visible=true;
					_btn2.Text=_lblYes.Text;
					_btn2.DialogResult=DialogResult.Yes;
					_numButtons=2;
					break;

				case MessageBoxButtons.AbortRetryIgnore:
					_minButtonWidth+=3*_btn1.Width+16;
					_btn1.Visible=true;
					_btn1.Text=_lblIgnore.Text;
					_btn1.DialogResult=DialogResult.Ignore;
					_btn2.Visible=true;
					_btn2.Text=_lblRetry.Text;
					_btn2.DialogResult=DialogResult.Retry;
					_btn3.Visible=true;
					_btn3.Text=_lblAbort.Text;
					_btn3.DialogResult=DialogResult.Abort;
					_numButtons=3;
					break;
				
				case MessageBoxButtons.YesNoCancel:
					_minButtonWidth+=3*_btn1.Width+16;
					// add Cancel button.
					_btn1.Visible=true;
					_btn1.Text=_lblCancel.Text;
					_btn1.DialogResult=DialogResult.Cancel;
					// add No button, show this one
					_btn2.Visible=true;
					_btn2.Text=_lblNo.Text;
					_btn2.DialogResult=DialogResult.No;
					// add yes button.
					_btn3.Visible=true;
					_btn3.Text=_lblYes.Text;
					_btn3.DialogResult=DialogResult.Yes;
					_numButtons=3;
					break;

				// Any other value falls back to a single OK button, same as the OK case.
				default:
                    _minButtonWidth += _btn1.Width;
                    _btn1.Visible = true;
                    _btn1.Text = _lblOK.Text;
                    _btn1.DialogResult = DialogResult.OK;
                    _numButtons = 1;
					break;
			}
		}
		
		/// <summary>
		/// Hand, Exclamation and Asterisk share values with Error/Stop, Warning and Information, so
		/// these four cases cover every MessageBoxIcon except None.
		/// </summary>
		private void SetIcon()
		{
			_pbIcon.Visible = true;
			switch(_icon)
			{
				case MessageBoxIcon.Hand:
					_pbIcon.Image = SystemIcons.Error.ToBitmap();
					break;

				case MessageBoxIcon.Exclamation:
					_pbIcon.Image = SystemIcons.Exclamation.ToBitmap();
					break;

				case MessageBoxIcon.Asterisk:
					_pbIcon.Image = SystemIcons.Information.ToBitmap();
					break;

				case MessageBoxIcon.Question:
					_pbIcon.Image = SystemIcons.Question.ToBitmap();
					break;
				default:
					_pbIcon.Visible = false;
					break;
			}
			if (_pbIcon.Visible)
			{
				// The icon is centered on half the check box's Y, the same line LocateText uses
				// for the text.
				int verticalLocOfChkbx = _chkbxDontShowAgain.Location.Y/2;
				int halfIconHeight = _pbIcon.Height/2;
				int midPoint = verticalLocOfChkbx - halfIconHeight;
				_pbIcon.Location = new Point(_pbIcon.Location.X, midPoint);
			}
		}

		#endregion

	    #region Events
		#region Button Click Event handler
		/// <summary>
		/// Every button uses this handler; the DialogResult set here is what ShowDialog returns,
		/// and Close then runs DsaMessageBox_FormClosing.
		/// </summary>
		private void OnButtonClickEvent(object sender, System.EventArgs e)
		{
			this.DialogResult=((Button)sender).DialogResult;
			Close ();
		}
        #endregion

        #region Form Events
        /// <summary>
        /// Handle the don't show checkbox.
        /// </summary>
        private void DsaMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing runs whatever ended the dialog, so the check box is honored for any
            // button or close.
            if (_chkbxDontShowAgain.Checked)
            {
                SaveGuidToDsaData(_guid);
            }
        }

		private void DsaMessageBox_Activated(object sender, System.EventArgs e)
		{
			// MessageBoxDefaultButton.Button1 maps to _btn1, the rightmost button; Button2 and
			// Button3 fall back to _btn1 when that button is hidden for the chosen set.
			if (_defaultButton == MessageBoxDefaultButton.Button1 )
				_btn1.Focus();
			else if(_defaultButton == MessageBoxDefaultButton.Button2)
			{
				if(_btn2.Visible)
					_btn2.Focus();
				else
					_btn1.Focus();	//In cases like OK(1),Cancel(2) 
			}
			else
			{
				if(_btn3.Visible)
					_btn3.Focus();
				else
					_btn1.Focus();
			}
		}

		/// <summary>
		/// Disables the Close-button for AbortRetryIgnore and YesNo
		/// </summary>
		private void DisableX()
		{
			// Only these two button sets block closing: the window menu Close item is grayed and
			// WndProc drops WM_CLOSE.
			if ((_buttons == MessageBoxButtons.AbortRetryIgnore)
				|| (_buttons == MessageBoxButtons.YesNo))
			{
				disableCloseButton = true;
				// [disable close button]
				IntPtr hMenu	= GetSystemMenu(Handle, false);
				Int32 uFlags	= (MF_BYCOMMAND | MF_GRAYED | MF_DISABLED);
				EnableMenuItem(hMenu, SC_CLOSE, uFlags);
			}
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the designer container when present; base.Dispose then releases the form and
		/// its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._pbIcon = new System.Windows.Forms.PictureBox();
            this._btn1 = new System.Windows.Forms.Button();
            this._btn2 = new System.Windows.Forms.Button();
            this._btn3 = new System.Windows.Forms.Button();
            this._chkbxDontShowAgain = new System.Windows.Forms.CheckBox();
            this._lblOK = new System.Windows.Forms.Label();
            this._lblCancel = new System.Windows.Forms.Label();
            this._tb = new System.Windows.Forms.TextBox();
            this._lblRetry = new System.Windows.Forms.Label();
            this._lblYes = new System.Windows.Forms.Label();
            this._lblNo = new System.Windows.Forms.Label();
            this._lblAbort = new System.Windows.Forms.Label();
            this._lblIgnore = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // _pbIcon
            // 
            this._pbIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this._pbIcon.Location = new System.Drawing.Point(13, 13);
            this._pbIcon.Name = "_pbIcon";
            this._pbIcon.Size = new System.Drawing.Size(32, 32);
            this._pbIcon.TabIndex = 0;
            this._pbIcon.TabStop = false;
            this._pbIcon.Visible = false;
            // 
            // _btn1
            // 
            this._btn1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btn1.Location = new System.Drawing.Point(205, 231);
            this._btn1.Name = "_btn1";
            this._btn1.Size = new System.Drawing.Size(75, 23);
            this._btn1.TabIndex = 3;
            this._btn1.Text = "button1";
            this._btn1.UseVisualStyleBackColor = true;
            this._btn1.Visible = false;
            this._btn1.Click += new System.EventHandler(this.OnButtonClickEvent);
            // 
            // _btn2
            // 
            this._btn2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btn2.Location = new System.Drawing.Point(124, 231);
            this._btn2.Name = "_btn2";
            this._btn2.Size = new System.Drawing.Size(75, 23);
            this._btn2.TabIndex = 2;
            this._btn2.Text = "button2";
            this._btn2.UseVisualStyleBackColor = true;
            this._btn2.Visible = false;
            this._btn2.Click += new System.EventHandler(this.OnButtonClickEvent);
            // 
            // _btn3
            // 
            this._btn3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btn3.Location = new System.Drawing.Point(43, 231);
            this._btn3.Name = "_btn3";
            this._btn3.Size = new System.Drawing.Size(75, 23);
            this._btn3.TabIndex = 1;
            this._btn3.Text = "button3";
            this._btn3.UseVisualStyleBackColor = true;
            this._btn3.Visible = false;
            this._btn3.Click += new System.EventHandler(this.OnButtonClickEvent);
            // 
            // _chkbxDontShowAgain
            // 
            this._chkbxDontShowAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkbxDontShowAgain.AutoSize = true;
            this._chkbxDontShowAgain.Location = new System.Drawing.Point(10, 199);
            this._chkbxDontShowAgain.Name = "_chkbxDontShowAgain";
            this._chkbxDontShowAgain.Size = new System.Drawing.Size(108, 17);
            this._chkbxDontShowAgain.TabIndex = 0;
            this._chkbxDontShowAgain.Text = "Don\'t show again";
            this._chkbxDontShowAgain.UseVisualStyleBackColor = true;
            // 
            // _lblOK
            // 
            this._lblOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblOK.AutoSize = true;
            this._lblOK.Location = new System.Drawing.Point(13, 65);
            this._lblOK.Name = "_lblOK";
            this._lblOK.Size = new System.Drawing.Size(22, 13);
            this._lblOK.TabIndex = 5;
            this._lblOK.Text = "OK";
            this._lblOK.Visible = false;
            // 
            // _lblCancel
            // 
            this._lblCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblCancel.AutoSize = true;
            this._lblCancel.Location = new System.Drawing.Point(13, 82);
            this._lblCancel.Name = "_lblCancel";
            this._lblCancel.Size = new System.Drawing.Size(40, 13);
            this._lblCancel.TabIndex = 6;
            this._lblCancel.Text = "Cancel";
            this._lblCancel.Visible = false;
            // 
            // _tb
            // 
            this._tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._tb.Location = new System.Drawing.Point(52, 13);
            this._tb.Multiline = true;
            this._tb.Name = "_tb";
            this._tb.ReadOnly = true;
            this._tb.Size = new System.Drawing.Size(228, 20);
            this._tb.TabIndex = 7;
            this._tb.TabStop = false;
            // 
            // _lblRetry
            // 
            this._lblRetry.AutoSize = true;
            this._lblRetry.Location = new System.Drawing.Point(16, 99);
            this._lblRetry.Name = "_lblRetry";
            this._lblRetry.Size = new System.Drawing.Size(32, 13);
            this._lblRetry.TabIndex = 8;
            this._lblRetry.Text = "Retry";
            this._lblRetry.Visible = false;
            // 
            // _lblYes
            // 
            this._lblYes.AutoSize = true;
            this._lblYes.Location = new System.Drawing.Point(18, 112);
            this._lblYes.Name = "_lblYes";
            this._lblYes.Size = new System.Drawing.Size(25, 13);
            this._lblYes.TabIndex = 9;
            this._lblYes.Text = "Yes";
            this._lblYes.Visible = false;
            // 
            // _lblNo
            // 
            this._lblNo.AutoSize = true;
            this._lblNo.Location = new System.Drawing.Point(19, 129);
            this._lblNo.Name = "_lblNo";
            this._lblNo.Size = new System.Drawing.Size(21, 13);
            this._lblNo.TabIndex = 10;
            this._lblNo.Text = "No";
            this._lblNo.Visible = false;
            // 
            // _lblAbort
            // 
            this._lblAbort.AutoSize = true;
            this._lblAbort.Location = new System.Drawing.Point(19, 146);
            this._lblAbort.Name = "_lblAbort";
            this._lblAbort.Size = new System.Drawing.Size(32, 13);
            this._lblAbort.TabIndex = 11;
            this._lblAbort.Text = "Abort";
            this._lblAbort.Visible = false;
            // 
            // _lblIgnore
            // 
            this._lblIgnore.AutoSize = true;
            this._lblIgnore.Location = new System.Drawing.Point(19, 163);
            this._lblIgnore.Name = "_lblIgnore";
            this._lblIgnore.Size = new System.Drawing.Size(37, 13);
            this._lblIgnore.TabIndex = 12;
            this._lblIgnore.Text = "Ignore";
            this._lblIgnore.Visible = false;
            // 
            // DsaMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this._lblIgnore);
            this.Controls.Add(this._lblAbort);
            this.Controls.Add(this._lblNo);
            this.Controls.Add(this._lblYes);
            this.Controls.Add(this._lblRetry);
            this.Controls.Add(this._tb);
            this.Controls.Add(this._lblCancel);
            this.Controls.Add(this._lblOK);
            this.Controls.Add(this._chkbxDontShowAgain);
            this.Controls.Add(this._btn3);
            this.Controls.Add(this._btn2);
            this.Controls.Add(this._btn1);
            this.Controls.Add(this._pbIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DsaMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form2";
            this.Load += new System.EventHandler(this.DsaMessageBox_Load);
            this.Activated += new System.EventHandler(this.DsaMessageBox_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DsaMessageBox_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

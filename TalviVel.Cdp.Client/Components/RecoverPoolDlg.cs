/*
 * A modal choice dialog. Each button stores a RecoverPoolOptions value and sets DialogResult,
 * which closes the form, and the caller reads SelectedOption afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalviVel.Cdp.Client.Properties;

namespace TalviVel.Cdp.Client.Components
{
    /// <summary>
    /// Asks what to do with recovery point pools found on the chosen backup drive that the
    /// current configuration doesn't know: delete them, recover the configuration they belong to
    /// (offered only when allowRecover), or cancel.
    /// </summary>
    public class RecoverPoolDlg : Form
    {
        public enum RecoverPoolOptions
        {
            Cancel,
            Delete,
            Recover
        }

        /// <summary>
        /// Cancel by default, so closing the window from its title bar also reads as Cancel.
        /// </summary>
        private RecoverPoolOptions _selectedOption = RecoverPoolOptions.Cancel;

        private Label lblMessage;
        private Button btnDelete;
        private Button btnRecover;
        private Button btnCancel;

        public RecoverPoolDlg(bool allowRecover)
        {
            InitializeComponent();
            this.Text = Resources.RecoverPool_DialogCaption;
            // Without allowRecover, the Recover button stays visible but can't be clicked.
            this.btnRecover.Enabled = allowRecover;
        }

        public RecoverPoolOptions SelectedOption
        {
            get { return _selectedOption; }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            _selectedOption = RecoverPoolOptions.Delete;
            this.DialogResult = DialogResult.OK;
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            _selectedOption = RecoverPoolOptions.Recover;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _selectedOption = RecoverPoolOptions.Cancel;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cancel is both the accept and the cancel button, so Enter and Esc both choose Cancel and
        /// no single keystroke deletes the pools.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnDelete = new Button();
            this.btnRecover = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(396, 70);
            this.lblMessage.Text = "Recovery points from an earlier CDP configuration were found on this drive.\r\n\r\n" +
                "Delete them to use the drive for the new configuration, or recover the earlier configuration from them.";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(152, 92);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(80, 23);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new Point(240, 92);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new Size(80, 23);
            this.btnRecover.TabIndex = 1;
            this.btnRecover.Text = "&Recover";
            this.btnRecover.Click += new EventHandler(this.btnRecover_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(328, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // RecoverPoolDlg
            // 
            this.AcceptButton = this.btnCancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 127);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnRecover);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecoverPoolDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

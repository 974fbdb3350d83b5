/*
 * Shows a fixed modal notice naming the drive letter the recovery points were made under. Its one
 * OK button is both the accept and the cancel button, so Enter and Escape both close it with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client.Components
{
    /// <summary>
    /// Tells the user that the recovered configuration keeps its pools on a drive letter that is
    /// no longer the backup drive's, so its recovery can't be offered.
    /// </summary>
    public class RenamedDrive : Form
    {
        private Label lblMessage;
        private Button btnOk;

        public RenamedDrive(string poolDrive)
        {
            InitializeComponent();
            // Both {0} slots take poolDrive, so the letter appears twice in the message.
            this.lblMessage.Text = string.Format(CultureInfo.CurrentCulture,
                "The recovery points on this drive were made when it was drive {0}. Its drive letter has changed, so the earlier configuration can't be recovered from it. Give the drive its letter {0} back to recover it.",
                poolDrive);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(356, 70);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(293, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // RenamedDrive
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(380, 125);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenamedDrive";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Drive Letter Changed";
            this.ResumeLayout(false);
        }
    }
}

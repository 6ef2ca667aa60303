/*
 * Builds a fixed-size popup from a label and an OK button. ShowMessageBox re-enters itself on the
 * first open form's thread through Invoke when called from another thread. It then shows the box
 * modal, owned by that form when the form is visible and without an owner otherwise, and returns
 * the result after disposing the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// The program's message popup: the text and an OK button.
    /// </summary>
    public class MessageBox : CustomPopup
    {
        private Label messageLabel;
        private ImageTextButton okButton;

        public MessageBox(string message)
        {
            InitializeComponent();
            messageLabel.Text = message;
        }

        public string Message { get { return messageLabel.Text; } }

        /// <summary>
        /// Shows the text modal over the program's first open form. Background workers call this
        /// too, so the popup is shown on that form's UI thread and the caller waits for OK.
        /// </summary>
        public static string ShowMessageBox(string message)
        {
            // With no open form the box is shown without an owner on the calling thread.
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner != null && owner.InvokeRequired)
            {
                return (string)owner.Invoke(new Func<string>(() => ShowMessageBox(message)));
            }
            using (MessageBox box = new MessageBox(message))
            {
                if (owner != null && owner.Visible)
                    box.ShowDialog(owner);
                else
                    box.ShowDialog();
                return box.PopupResult;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // PopupResult is "OK" only when the box is closed by this button; a box closed any
            // other way leaves it null.
            ClosePopup("OK");
        }

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.okButton = new ImageTextButton();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new System.Drawing.Font("QuavilorOne 400", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.messageLabel.Location = new System.Drawing.Point(26, 26);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(378, 70);
            this.messageLabel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.ButtonText = "OK";
            this.okButton.Location = new System.Drawing.Point(284, 110);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(120, 28);
            this.okButton.TabIndex = 1;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // MessageBox
            // 
            this.ClientSize = new System.Drawing.Size(430, 160);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.messageLabel);
            this.Name = "MessageBox";
            this.Text = "Message";
            this.ResumeLayout(false);
        }
    }
}

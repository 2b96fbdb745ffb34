using System.Drawing;
using System.Windows.Forms;

namespace FenvaVel
{
    /// <summary>
    /// Asks for the session ID of the support tunnel to connect through.
    /// </summary>
    public class RemoteConnection : Form
    {
        private TextBox sessionID = new TextBox();

        /// <summary>
        /// Creates the dialog.
        /// </summary>
        public RemoteConnection()
        {
            Label label = new Label();
            Button ok = new Button();
            Button cancel = new Button();

            label.Text = "Session ID:";
            label.SetBounds(12, 15, 90, 20);
            sessionID.Name = "sessionID";
            sessionID.SetBounds(105, 12, 200, 20);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(149, 45, 75, 23);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(230, 45, 75, 23);

            Controls.AddRange(new Control[] { label, sessionID, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Internet Remote Connection";
        }

        /// <summary>Gets the session ID entered.</summary>
        public string SessionID
        {
            get { return sessionID.Text; }
        }
    }
}

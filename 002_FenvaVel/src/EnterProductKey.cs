using System.Drawing;
using System.Windows.Forms;

namespace FenvaVel
{
    /// <summary>
    /// Asks for the controller's serial number and the product key that unlocks it.
    /// </summary>
    public class EnterProductKey : Form
    {
        private TextBox serialNumber = new TextBox();
        private TextBox productKey = new TextBox();

        /// <summary>
        /// Creates the dialog.
        /// </summary>
        /// <param name="parent">The application's main window.</param>
        public EnterProductKey(MainFrame parent)
        {
            Label serialLabel = new Label();
            Label keyLabel = new Label();
            Button ok = new Button();
            Button cancel = new Button();

            serialLabel.Text = "Serial Number:";
            serialLabel.SetBounds(12, 15, 90, 20);
            serialNumber.Name = "serialNumber";
            serialNumber.SetBounds(105, 12, 200, 20);
            keyLabel.Text = "Product Key:";
            keyLabel.SetBounds(12, 45, 90, 20);
            productKey.Name = "productKey";
            productKey.SetBounds(105, 42, 200, 20);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(149, 75, 75, 23);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(230, 75, 75, 23);

            Controls.AddRange(new Control[] { serialLabel, serialNumber, keyLabel, productKey, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Icon = parent.Icon;
            Text = parent.ApplicationShortName + " Product Key";
        }

        /// <summary>Gets how the dialog was closed.</summary>
        public DialogResult Result
        {
            get { return DialogResult; }
        }

        /// <summary>Gets the serial number entered.</summary>
        public string SelectedSerialNumber
        {
            get { return serialNumber.Text; }
        }

        /// <summary>Gets the product key entered.</summary>
        public string SelectedKey
        {
            get { return productKey.Text; }
        }
    }
}

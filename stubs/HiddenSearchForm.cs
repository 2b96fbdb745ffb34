// Stand-in for the maker's controller finder (CAV3Finder.HiddenSearchForm), which can't be had.
// Instead of searching the network it asks the user for the controller's address.
using System.Windows.Forms;

namespace CAV3Finder
{
    /// <summary>
    /// Dialog that gives the address of the controller to connect to.
    /// </summary>
    public class HiddenSearchForm : Form
    {
        private TextBox address = new TextBox();

        /// <summary>
        /// Creates the dialog with one address box and OK/Cancel.
        /// </summary>
        public HiddenSearchForm()
        {
            Label label = new Label();
            Button ok = new Button();
            Button cancel = new Button();

            label.Text = "Controller address:";
            label.SetBounds(12, 15, 110, 20);
            address.Name = "address";
            address.SetBounds(125, 12, 160, 20);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(125, 45, 75, 23);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(210, 45, 75, 23);

            Controls.AddRange(new Control[] { label, address, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(300, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Find Controller";
        }

        /// <summary>Gets how the dialog was closed.</summary>
        public DialogResult Result
        {
            get { return DialogResult; }
        }

        /// <summary>Gets the address typed, or "" when the dialog was cancelled.</summary>
        public string SelectedIP
        {
            get { return DialogResult == DialogResult.OK ? address.Text.Trim() : ""; }
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace FenvaVel
{
    /// <summary>
    /// Lays out the small dialogs: one labelled text box a row, then OK and Cancel.
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>Adds the rows and the buttons to the dialog and sizes it.</summary>
        public static void Arrange(Form dialog, string title, string[] labels, TextBox[] boxes)
        {
            // Rows are 30 pixels apart, starting at 12. Each label sits 3 pixels lower than its
            // box so the texts line up. labels must have at least as many entries as boxes.
            int y = 12;
            for (int i = 0; i < boxes.Length; i++, y += 30)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(12, y + 3, 90, 20);
                boxes[i].SetBounds(105, y, 200, 20);
                dialog.Controls.Add(label);
                dialog.Controls.Add(boxes[i]);
            }

            // y is now past the last row. With two boxes, y is 72, so the buttons sit at 75 and
            // the client area is 107 high.
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(149, y + 3, 75, 23);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(230, y + 3, 75, 23);

            dialog.Controls.Add(ok);
            dialog.Controls.Add(cancel);
            // Enter and Escape press these buttons, and their DialogResult values close the
            // dialog.
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            dialog.ClientSize = new Size(320, y + 35);
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.Text = title;
        }
    }
}

// Stand-in for part of the U8 HR client framework: the plain OK / Cancel dialog
// shell shared by the grid helper dialogs (GridSearcher, ColumnSetting, FilterSrvClass).
using System.Drawing;
using System.Windows.Forms;

namespace Stubs.Controls
{
    internal static class StubDialog
    {
        // Builds a dialog around the main input control, with buttons btnOK / btnCancel.
        public static Form Create(string title, Control main, int width, int height)
        {
            Form form = new Form();
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.ClientSize = new Size(width, height);

            Button ok = Button("btnOK", "确定", DialogResult.OK, new Point(width - 170, height - 32));
            Button cancel = Button("btnCancel", "取消", DialogResult.Cancel, new Point(width - 87, height - 32));

            main.Location = new Point(12, 12);
            main.Size = new Size(width - 24, height - 56);
            main.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;

            form.Controls.Add(main);
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return form;
        }

        private static Button Button(string name, string text, DialogResult result, Point location)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.DialogResult = result;
            button.Location = location;
            button.Size = new Size(75, 23);
            button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            return button;
        }
    }
}

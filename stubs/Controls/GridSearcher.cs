// Stand-in for part of the U8 HR client framework: the "locate" dialog that finds a row in a grid.
using System;
using System.Windows.Forms;
using Stubs.Controls;

namespace UFIDA.U8.HR.Win.Common
{
    public class GridSearcher
    {
        private readonly DataGridView _grid;

        public GridSearcher(DataGridView grid)
        {
            _grid = grid;
        }

        public void ShowSearcer()
        {
            TextBox tbFind = new TextBox();
            tbFind.Name = "tbFind";
            using (Form dlg = StubDialog.Create("定位", tbFind, 320, 80))
            {
                if (dlg.ShowDialog() == DialogResult.OK && tbFind.Text.Length > 0)
                {
                    Find(tbFind.Text);
                }
            }
        }

        // Makes current the first row after the current one (wrapping) with a visible cell containing text.
        private void Find(string text)
        {
            int count = _grid.Rows.Count;
            int start = _grid.CurrentRow == null ? 0 : _grid.CurrentRow.Index + 1;
            for (int n = 0; n < count; n++)
            {
                DataGridViewRow row = _grid.Rows[(start + n) % count];
                if (row.IsNewRow || !row.Visible)
                {
                    continue;
                }
                foreach (DataGridViewCell cell in row.Cells)
                {
                    string value = Convert.ToString(cell.Value) ?? "";
                    if (cell.Visible && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        _grid.ClearSelection();
                        _grid.CurrentCell = cell;
                        row.Selected = true;
                        return;
                    }
                }
            }
        }
    }
}

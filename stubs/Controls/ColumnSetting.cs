// Stand-in for part of the U8 HR client framework: the user's column layout of a grid
// (visibility and widths), kept in memory for the running session.
using System.Collections.Generic;
using System.Windows.Forms;
using Stubs.Controls;
using U8ColumnSet;

namespace UFIDA.U8.HR.TM.Win
{
    public delegate bool ColumnWidthChangedEvent();

    public class ColumnSetting
    {
        private static readonly Dictionary<string, List<clsCol>> Layouts = new Dictionary<string, List<clsCol>>();

        private readonly string _layoutKey;

        // Grid that already got the stored widths: later calls only apply visibility,
        // so widths the user drags stay until SaveColWidth asks about them.
        private DataGridView _sizedGrid;

        public ColumnSetting(string dbName, string userId, string language, string key)
        {
            _layoutKey = key + "|" + userId;
        }

        public event ColumnWidthChangedEvent ColumnWidthHasChanged;

        // All columns of the layout, or null before the first SetDataViewColumn.
        private List<clsCol> Columns
        {
            get
            {
                List<clsCol> columns;
                return Layouts.TryGetValue(_layoutKey, out columns) ? columns : null;
            }
        }

        private List<clsCol> VisibleColumns
        {
            get
            {
                List<clsCol> visible = new List<clsCol>();
                if (Columns != null)
                {
                    foreach (clsCol col in Columns)
                    {
                        if (col.bShow)
                        {
                            visible.Add(col);
                        }
                    }
                }
                return visible;
            }
        }

        // The callers run over every column of the layout, shown or hidden, in its order.
        public int ColCount
        {
            get { return Columns == null ? 0 : Columns.Count; }
        }

        public clsCol this[int i]
        {
            get { return Columns[i]; }
        }

        public void SetDataViewColumn(ref DataGridView grid)
        {
            if (Columns == null)
            {
                List<clsCol> columns = new List<clsCol>();
                foreach (DataGridViewColumn column in GridColumns.InDisplayOrder(grid, false))
                {
                    clsCol col = new clsCol();
                    col.cFld = column.Name;
                    col.cCaption = column.HeaderText;
                    col.iWidth = column.Width;
                    col.bShow = column.Visible;
                    columns.Add(col);
                }
                Layouts[_layoutKey] = columns;
            }
            foreach (clsCol col in Columns)
            {
                DataGridViewColumn column = grid.Columns[col.cFld];
                if (column == null)
                {
                    continue;
                }
                if (grid != _sizedGrid || (col.bShow && !column.Visible))
                {
                    column.Width = col.iWidth;
                }
                column.Visible = col.bShow;
            }
            _sizedGrid = grid;
        }

        public void SaveColWidth(DataGridView grid)
        {
            List<clsCol> visible = VisibleColumns;
            bool changed = false;
            foreach (clsCol col in visible)
            {
                DataGridViewColumn column = grid.Columns[col.cFld];
                if (column != null && column.Width != col.iWidth)
                {
                    changed = true;
                }
            }
            if (!changed || ColumnWidthHasChanged == null || !ColumnWidthHasChanged())
            {
                return;
            }
            foreach (clsCol col in visible)
            {
                DataGridViewColumn column = grid.Columns[col.cFld];
                if (column != null)
                {
                    col.iWidth = column.Width;
                }
            }
        }

        public bool Show()
        {
            List<clsCol> columns = Columns ?? new List<clsCol>();
            CheckedListBox clbColumns = new CheckedListBox();
            clbColumns.Name = "clbColumns";
            clbColumns.CheckOnClick = true;
            foreach (clsCol col in columns)
            {
                clbColumns.Items.Add(string.IsNullOrEmpty(col.cCaption) ? col.cFld : col.cCaption, col.bShow);
            }
            using (Form dlg = StubDialog.Create("列设置", clbColumns, 280, 320))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                for (int i = 0; i < columns.Count; i++)
                {
                    columns[i].bShow = clbColumns.GetItemChecked(i);
                }
            }
            return true;
        }

        public string GetOrderString()
        {
            return "";
        }
    }
}

// Stand-in for part of the U8 HR client framework: lists a grid's columns in display order
// (Mono's DataGridViewColumnCollection.GetFirstColumn / GetNextColumn do not work).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Stubs.Controls
{
    internal static class GridColumns
    {
        public static List<DataGridViewColumn> InDisplayOrder(DataGridView grid, bool visibleOnly)
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible || !visibleOnly)
                {
                    columns.Add(column);
                }
            }
            columns.Sort((x, y) => x.DisplayIndex != y.DisplayIndex ? x.DisplayIndex.CompareTo(y.DisplayIndex) : x.Index.CompareTo(y.Index));
            return columns;
        }
    }
}

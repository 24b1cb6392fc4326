// Stand-in for part of the U8 HR client framework: the general filter dialog, reduced to
// typing a SQL where clause by hand.
using System.Windows.Forms;
using Stubs.Controls;

namespace UFGeneralFilter
{
    public class FilterSrvClass
    {
        private string _where = "";

        public bool OpenFilter(object login, string filterKey, string a, string b, ref object strFilter, ref bool isUsed)
        {
            TextBox tbWhere = new TextBox();
            tbWhere.Name = "tbWhere";
            tbWhere.Multiline = true;
            tbWhere.ScrollBars = ScrollBars.Vertical;
            using (Form dlg = StubDialog.Create("查询条件 (SQL where)", tbWhere, 420, 200))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    strFilter = "";
                    return false;
                }
                _where = tbWhere.Text.Trim();
            }
            strFilter = _where;
            isUsed = true;
            return true;
        }

        public string GetSQLWhere()
        {
            return _where;
        }
    }
}

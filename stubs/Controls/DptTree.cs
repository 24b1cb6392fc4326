// Stand-in for part of the U8 HR client framework: the department source of a department tree.
using System.Data;

namespace UFIDA.U8.HR.Framework.WinControls
{
    public class DptTree
    {
        public UFIDA.U8.HR.Framework.Biz.UserSession UserSession { get; set; }

        public DataTable GetDepartments()
        {
            return new UFIDA.U8.HR.Framework.DbAccess.DbSession().GetDataTable("select cdepcode, cdepname from department order by cdepcode");
        }
    }
}

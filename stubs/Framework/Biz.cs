// Stand-in: U8 HR's business layer (UFIDA.U8.HR.Framework.Biz): the user's session, the base of the
// business classes, and the permission service, which grants every function and every department.
using System;
using System.Data;
using System.Globalization;
using UFIDA.U8.HR.Framework.DbAccess;
using UFIDA.U8.HR.Framework.EM;

namespace UFIDA.U8.HR.Framework.Biz
{
    public class UserSession
    {
        public string Language { get; set; }
        public string Operator { get; set; }
        public string OperatorName { get; set; }
        public string ConnectionString { get; set; }

        public ADODB.Connection GetADOConnection()
        {
            return new ADODB.Connection();
        }
    }

    public class BizBase
    {
        public UserSession UserSession { get; set; }

        protected IDbSession GetSimpleDbSession()
        {
            return new DbSession();
        }

        protected IDbSession GetDbSession()
        {
            return new DbSession();
        }

        protected IEntityManager GetEntityManager()
        {
            return new EntityManager(new DbSession());
        }

        protected IEntityManager GetEntityManager(IDbSession session)
        {
            return new EntityManager((DbSession)session);
        }
    }

    public class Permission
    {
        public UserSession UserSession { get; set; }

        public string Err
        {
            get { return ""; }
        }

        public bool Apply(string funcId)
        {
            return true;
        }

        public bool Realease(string funcId)
        {
            return true;
        }

        public bool SinglePersonHaveAuth(string cPsn_Num)
        {
            return true;
        }

        /// <summary>
        /// The departments the user may see, as a quoted list for "in (...)"
        /// </summary>
        public string GetDptAuth()
        {
            string list = "";
            foreach (DataRow row in new DbSession().GetDataTable("select cdepcode from department").Rows)
                list += (list.Length == 0 ? "" : ",") + DataChecker.QuotedStr(row[0].ToString());
            return list;
        }

        public string GetDptAuthForOperate(string cOperator, bool all)
        {
            return GetDptAuth();
        }
    }
}

namespace UFIDA.U8.HR.Framework
{
    public static class DataChecker
    {
        public static string QuotedStr(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        public static bool IsNum(string value)
        {
            decimal d;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d);
        }

        public static bool IsInt(string value)
        {
            long l;
            return long.TryParse(value, out l);
        }

        public static bool IsDate(string value)
        {
            DateTime d;
            return DateTime.TryParse(value, out d);
        }

        public static bool IsBool(string value)
        {
            bool b;
            return bool.TryParse(value, out b) || value == "0" || value == "1";
        }

        public static string ToTime(string value)
        {
            return value.Contains(":") ? value : value.PadLeft(4, '0').Insert(2, ":");
        }
    }
}

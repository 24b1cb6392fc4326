// Stand-in: ADO (ADODB, Windows COM) over the stand-in database: a connection with a transaction
// and Execute, and a forward-only recordset.
using System.Data;
using System.Text.RegularExpressions;
using UFIDA.U8.HR.Framework.DbAccess;

namespace ADODB
{
    public class Connection
    {
        private readonly DbSession _session = new DbSession();

        public void BeginTrans()
        {
            _session.Open();
            _session.BeginTransaction();
        }

        public void CommitTrans()
        {
            _session.Commit();
            _session.Close();
        }

        /// <summary>
        /// Options is ignored here, unlike ADO, where it tells how to evaluate the command text.
        /// </summary>
        public Recordset Execute(string commandText, out object recordsAffected, int options)
        {
            if (Regex.IsMatch(commandText, @"^\s*select\b", RegexOptions.IgnoreCase))
            {
                recordsAffected = -1;
                return new Recordset(_session.GetDataTable(commandText));
            }
            recordsAffected = _session.Exec(commandText);
            return new Recordset(new DataTable());
        }
    }

    public class Recordset
    {
        private readonly DataTable _table;
        private int _row;

        public Recordset(DataTable table)
        {
            _table = table;
        }

        public bool EOF
        {
            get { return _row >= _table.Rows.Count; }
        }

        public Field[] Fields
        {
            get
            {
                Field[] fields = new Field[_table.Columns.Count];
                for (int i = 0; i < fields.Length; i++)
                    fields[i] = new Field { Value = _table.Rows[_row][i] };
                return fields;
            }
        }

        public void MoveNext()
        {
            _row++;
        }

        public void Close()
        {
            _table.Dispose();
        }
    }

    public class Field
    {
        public object Value { get; set; }
    }
}

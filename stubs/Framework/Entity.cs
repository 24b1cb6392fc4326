// Stand-in: U8's entity framework (UFIDA.U8.HR.Framework.EM / .Entity): entities are rows of their table,
// loaded, added, saved and deleted by the entity manager through the stand-in database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UFIDA.U8.HR.Framework.DbAccess;

namespace UFIDA.U8.HR.Framework.EM
{
    public enum EntityState
    {
        New,
        Unchanged,
        Modified
    }

    public enum FieldDataType
    {
        String,
        Number,
        Decimal,
        Date,
        DateTime,
        Time,
        Bit
    }

    public class EntityItemView
    {
        public string Name;
        public FieldDataType DataType;
        public int MaxLen;
        public int FieldDec;
    }

    /// <summary>
    /// The items (fields) of an entity's table
    /// </summary>
    public class EntityView
    {
        public List<EntityItemView> Items = new List<EntityItemView>();
    }

    /// <summary>
    /// One field of an entity: Value is the stored value (null for NULL), Text what the user reads
    /// </summary>
    public class EntityItem
    {
        private object _value;
        internal EntityManaged Owner;
        public string Name;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (Owner.State == EntityState.Unchanged)
                    Owner.State = EntityState.Modified;
            }
        }

        public string Text
        {
            get { return Owner.GetText(this); }
        }

        internal void Load(object value)
        {
            _value = value is DBNull ? null : value;
        }
    }

    public abstract class EntityManaged
    {
        private readonly List<EntityItem> _items = new List<EntityItem>();

        public EntityState State { get; set; }

        internal abstract string TableName { get; }

        internal abstract string KeyName { get; }

        public EntityManaged Items
        {
            get { return this; }
        }

        /// <summary>
        /// The item of that name, whatever its case; null when there is none
        /// </summary>
        public EntityItem this[string name]
        {
            get { return _items.FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        internal List<EntityItem> All
        {
            get { return _items; }
        }

        internal void Load(DataColumnCollection columns, DataRow row)
        {
            foreach (DataColumn column in columns)
            {
                EntityItem item = new EntityItem { Name = column.ColumnName, Owner = this };
                item.Load(row == null ? null : row[column]);
                _items.Add(item);
            }
        }

        internal virtual string GetText(EntityItem item)
        {
            return item.Value == null ? "" : item.Value.ToString();
        }
    }

    public interface IEntityManager
    {
        EntityView GetEntityView(string table);
        ArrayList GetEntitys(Type type, string where, string order, int pagesize, int pageindex);
        object GetEntity(Type type, string key);
        object NewEntity(Type type);
        void Delete(Type type, string key);
        void Save(object entity);
    }

    public class EntityManager : IEntityManager
    {
        private readonly DbSession _session;

        public EntityManager(DbSession session)
        {
            _session = session;
        }

        public EntityView GetEntityView(string table)
        {
            EntityView view = new EntityView();
            foreach (DataColumn column in _session.GetDataTable("select * from " + table + " limit 0").Columns)
                view.Items.Add(new EntityItemView { Name = column.ColumnName });
            return view;
        }

        public ArrayList GetEntitys(Type type, string where, string order, int pagesize, int pageindex)
        {
            EntityManaged sample = (EntityManaged)Activator.CreateInstance(type);
            string sql = "select * from " + sample.TableName + " where " + where
                + (order.Trim().Length > 0 ? " order by " + order : "")
                + " limit " + pagesize + " offset " + (Math.Max(1, pageindex) - 1) * pagesize;
            DataTable dt = _session.GetDataTable(sql);
            ArrayList list = new ArrayList();
            foreach (DataRow row in dt.Rows)
            {
                EntityManaged entity = (EntityManaged)Activator.CreateInstance(type);
                entity.Load(dt.Columns, row);
                entity.State = EntityState.Unchanged;
                list.Add(entity);
            }
            return list;
        }

        public object GetEntity(Type type, string key)
        {
            EntityManaged sample = (EntityManaged)Activator.CreateInstance(type);
            ArrayList list = GetEntitys(type, sample.KeyName + " = " + DataChecker.QuotedStr(key), "", 1, 1);
            return list.Count == 0 ? null : list[0];
        }

        public object NewEntity(Type type)
        {
            EntityManaged entity = (EntityManaged)Activator.CreateInstance(type);
            entity.Load(_session.GetDataTable("select * from " + entity.TableName + " limit 0").Columns, null);
            entity.State = EntityState.New;
            return entity;
        }

        /// <param name="key">the key as a SQL value, quoted</param>
        public void Delete(Type type, string key)
        {
            EntityManaged sample = (EntityManaged)Activator.CreateInstance(type);
            _session.Exec("delete from " + sample.TableName + " where " + sample.KeyName + " = " + key);
        }

        public void Save(object obj)
        {
            EntityManaged entity = (EntityManaged)obj;
            List<EntityItem> items = entity.All;
            object[] args = items.Select(item => item.Value).ToArray();
            string sql;
            if (entity.State == EntityState.New)
                sql = "insert into " + entity.TableName + " (" + string.Join(", ", items.Select(item => item.Name))
                    + ") values (" + string.Join(", ", items.Select((item, i) => "@p" + i)) + ")";
            else
                sql = "update " + entity.TableName + " set " + string.Join(", ", items.Select((item, i) => item.Name + " = @p" + i))
                    + " where " + entity.KeyName + " = @p" + items.IndexOf(entity[entity.KeyName]);
            _session.Exec(sql, args);
            entity.State = EntityState.Unchanged;
        }
    }
}

namespace UFIDA.U8.HR.Framework.Entity
{
    using UFIDA.U8.HR.Framework.EM;

    /// <summary>
    /// A terminal or card reader of the EastRiver module
    /// </summary>
    public class hr_tm_device : EntityManaged
    {
        internal override string TableName { get { return "hr_tm_device"; } }
        internal override string KeyName { get { return "deviceno"; } }

        public EntityItem deviceno { get { return this["deviceno"]; } }
        public EntityItem devicename { get { return this["devicename"]; } }
        public EntityItem devicemodel { get { return this["devicemodel"]; } }
        public EntityItem usemode { get { return this["usemode"]; } }
        public EntityItem connectType { get { return this["connectType"]; } }
        public EntityItem comport { get { return this["comport"]; } }
        public EntityItem comspeed { get { return this["comspeed"]; } }
        public EntityItem ipaddress { get { return this["ipaddress"]; } }
        public EntityItem ipport { get { return this["ipport"]; } }
        public EntityItem TCPmode { get { return this["TCPmode"]; } }
        public EntityItem TCPType { get { return this["TCPType"]; } }
        public EntityItem version { get { return this["version"]; } }
        public EntityItem Outtype { get { return this["Outtype"]; } }
        public EntityItem ComputerID { get { return this["ComputerID"]; } }
        public EntityItem Remark { get { return this["Remark"]; } }

        /// <summary>
        /// The use is shown by its name
        /// </summary>
        internal override string GetText(EntityItem item)
        {
            string[] uses = { "发卡机器", "考勤", "门禁", "消费" };
            int use;
            if (item.Name.Equals("usemode", StringComparison.OrdinalIgnoreCase) && item.Value != null
                && int.TryParse(item.Value.ToString(), out use) && use >= 0 && use < uses.Length)
                return uses[use];
            return base.GetText(item);
        }
    }

    /// <summary>
    /// A person of U8 HR
    /// </summary>
    public class hr_hi_person : EntityManaged
    {
        internal override string TableName { get { return "hr_hi_person"; } }
        internal override string KeyName { get { return "cPsn_Num"; } }

        public EntityItem cPsn_Num { get { return this["cPsn_Num"]; } }
        public EntityItem cPsn_Name { get { return this["cPsn_Name"]; } }
        public EntityItem cDept_num { get { return this["cDept_num"]; } }
        public EntityItem vCardNo { get { return this["vCardNo"]; } }
        public EntityItem CardState { get { return this["CardState"]; } }

        /// <summary>
        /// The department is shown by its name
        /// </summary>
        internal override string GetText(EntityItem item)
        {
            if (item.Name.Equals("cDept_num", StringComparison.OrdinalIgnoreCase) && item.Value != null)
            {
                object name = new DbSession().GetScalar("select cdepname from department where cdepcode = " + DataChecker.QuotedStr(item.Value.ToString()));
                if (name != null)
                    return name.ToString();
            }
            return base.GetText(item);
        }
    }
}

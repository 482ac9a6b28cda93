// Stand-in for the Welririx business layer (Welririx.Core.Business, Welririx.Core.Data): the component
// interfaces, a component base holding one record with per-field dirty tracking, a collection base,
// and the database behind them: one DataSet kept in an XML file whose path is a setting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;

namespace Welririx.Core.Business
{
    public interface IComponent
    {
        bool IsDirty();
        bool IsDirty(string p_sField);
        Result LoadByKey();
        Result Add();
        Result Update();
        Result Delete();
        Result Clear();
    }

    public interface IComponentCollection : IEnumerable
    {
        Result Load();
        void SetOrderBy(string p_sField);
        int Count { get; }
        object this[int p_iIndex] { get; }
    }

    /// <summary>
    /// One record of a store table. Derived classes declare their fields (named as their properties)
    /// and read and write them through GetField / SetField.
    /// </summary>
    public abstract class BusinessComponent : IComponent
    {
        private readonly string m_sTable;
        private readonly string m_sKeyField;
        private readonly Dictionary<string, Type> m_fieldTypes = new Dictionary<string, Type>();
        private readonly Dictionary<string, object> m_defaults = new Dictionary<string, object>();
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        private Dictionary<string, object> m_loaded = new Dictionary<string, object>();
        private int m_iKey;

        protected BusinessComponent(string p_sTable, string p_sKeyField)
        {
            m_sTable = p_sTable;
            m_sKeyField = p_sKeyField;
        }

        /// <summary>
        /// Declares a field of the record with the value a fresh record holds.
        /// </summary>
        protected void DeclareField(string p_sField, Type p_type, object p_default)
        {
            m_fieldTypes[p_sField] = p_type;
            m_defaults[p_sField] = p_default;
            m_values[p_sField] = p_default;
            m_loaded[p_sField] = p_default;
        }

        protected int Key
        {
            get { return m_iKey; }
            set { m_iKey = value; }
        }

        protected T GetField<T>(string p_sField)
        {
            object value = m_values[p_sField];
            return value == null ? default(T) : (T)value;
        }

        protected void SetField(string p_sField, object p_value)
        {
            m_values[p_sField] = p_value;
        }

        public bool IsDirty()
        {
            return m_fieldTypes.Keys.Any(IsDirty);
        }

        public bool IsDirty(string p_sField)
        {
            return m_values.ContainsKey(p_sField) && !SameValue(m_values[p_sField], m_loaded[p_sField]);
        }

        private static bool SameValue(object a, object b)
        {
            if (a is string || b is string)
            {
                return (a as string ?? "") == (b as string ?? "");
            }
            return Equals(a, b);
        }

        internal DataTable GetTable()
        {
            DataTable table = Data.DataStore.Table(m_sTable, m_sKeyField);
            foreach (KeyValuePair<string, Type> field in m_fieldTypes)
            {
                if (!table.Columns.Contains(field.Key))
                {
                    Type stored = field.Value.IsEnum ? typeof(int) : field.Value;
                    table.Columns.Add(field.Key, stored);
                }
            }
            return table;
        }

        private void Reset()
        {
            foreach (string field in m_fieldTypes.Keys)
            {
                m_values[field] = m_defaults[field];
            }
            m_loaded = new Dictionary<string, object>(m_values);
        }

        internal void ReadRow(DataRow p_row)
        {
            m_iKey = (int)p_row[m_sKeyField];
            foreach (KeyValuePair<string, Type> field in m_fieldTypes)
            {
                object stored = p_row[field.Key];
                if (stored is DBNull)
                {
                    m_values[field.Key] = m_defaults[field.Key];
                }
                else
                {
                    m_values[field.Key] = field.Value.IsEnum ? Enum.ToObject(field.Value, stored) : stored;
                }
            }
            m_loaded = new Dictionary<string, object>(m_values);
        }

        private void WriteField(DataRow p_row, string p_sField)
        {
            object value = m_values[p_sField];
            p_row[p_sField] = value == null ? DBNull.Value : (m_fieldTypes[p_sField].IsEnum ? Convert.ToInt32(value) : value);
        }

        /// <summary>
        /// Loads the record of the key. A key of 1 or less gives a fresh record; a key with no row
        /// gives a fresh record and a successful result that says no data was found.
        /// </summary>
        public virtual Result LoadByKey()
        {
            Reset();
            if (m_iKey <= 1)
            {
                return Result.Success;
            }
            DataRow row = GetTable().Rows.Find(m_iKey);
            if (row == null)
            {
                return Result.NoDataFound;
            }
            ReadRow(row);
            return Result.Success;
        }

        public virtual Result Add()
        {
            DataTable table = GetTable();
            DataRow row = table.NewRow();
            m_iKey = Data.DataStore.NewKey(table, m_sKeyField);
            row[m_sKeyField] = m_iKey;
            foreach (string field in m_fieldTypes.Keys)
            {
                WriteField(row, field);
            }
            table.Rows.Add(row);
            Data.DataStore.Save();
            m_loaded = new Dictionary<string, object>(m_values);
            return Result.Success;
        }

        /// <summary>
        /// Writes the fields changed since the load.
        /// </summary>
        public virtual Result Update()
        {
            DataRow row = GetTable().Rows.Find(m_iKey);
            if (row == null)
            {
                return new Result(this, 1, ResultSeverity.Error, m_sTable + " " + m_iKey + " does not exist.");
            }
            foreach (string field in m_fieldTypes.Keys.Where(IsDirty))
            {
                WriteField(row, field);
            }
            Data.DataStore.Save();
            m_loaded = new Dictionary<string, object>(m_values);
            return Result.Success;
        }

        public virtual Result Delete()
        {
            DataRow row = GetTable().Rows.Find(m_iKey);
            if (row != null)
            {
                row.Delete();
                Data.DataStore.Save();
            }
            return Clear();
        }

        public virtual Result Clear()
        {
            m_iKey = 0;
            Reset();
            return Result.Success;
        }
    }

    /// <summary>
    /// The records of a store table, in the order of SetOrderBy (else by key).
    /// </summary>
    public abstract class BusinessCollection : IComponentCollection
    {
        private readonly Func<BusinessComponent> m_newItem;
        private readonly List<BusinessComponent> m_items = new List<BusinessComponent>();
        private string m_sOrderBy;

        protected BusinessCollection(Func<BusinessComponent> p_newItem)
        {
            m_newItem = p_newItem;
        }

        public void SetOrderBy(string p_sField)
        {
            m_sOrderBy = p_sField;
        }

        public virtual Result Load()
        {
            return Load(NullDefault.StringDefault);
        }

        /// <summary>
        /// Loads the rows that match a DataTable filter expression.
        /// </summary>
        protected Result Load(string p_sFilter)
        {
            m_items.Clear();
            DataTable table = m_newItem().GetTable();
            string sort = (string.IsNullOrEmpty(m_sOrderBy) ? "" : m_sOrderBy + " ASC, ") + table.PrimaryKey[0].ColumnName + " ASC";
            foreach (DataRow row in table.Select(p_sFilter, sort))
            {
                BusinessComponent item = m_newItem();
                item.ReadRow(row);
                m_items.Add(item);
            }
            return Result.Success;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public object this[int p_iIndex]
        {
            get { return m_items[p_iIndex]; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }
}

namespace Welririx.Core.Data
{
    /// <summary>
    /// The database: one DataSet kept in an XML file. Its path is the appSettings key DataFile,
    /// or what FileName is given. New keys start at 2: a key of 1 or less means none.
    /// </summary>
    public static class DataStore
    {
        private static string m_sFileName;
        private static DataSet m_data;

        public static string FileName
        {
            get { return m_sFileName ?? (m_sFileName = ConfigurationManager.AppSettings["DataFile"] ?? "MoveInSetup.data.xml"); }
            set { m_sFileName = value; m_data = null; }
        }

        public static DataSet Data
        {
            get
            {
                if (m_data == null)
                {
                    m_data = new DataSet("Welririx");
                    if (File.Exists(FileName))
                    {
                        m_data.ReadXml(FileName, XmlReadMode.ReadSchema);
                    }
                }
                return m_data;
            }
        }

        /// <summary>
        /// The table of that name, made with its integer key column when it is new.
        /// </summary>
        public static DataTable Table(string p_sName, string p_sKeyField)
        {
            DataTable table = Data.Tables[p_sName];
            if (table == null)
            {
                table = Data.Tables.Add(p_sName);
                table.PrimaryKey = new[] { table.Columns.Add(p_sKeyField, typeof(int)) };
            }
            return table;
        }

        public static int NewKey(DataTable p_table, string p_sKeyField)
        {
            int max = 1;
            foreach (DataRow row in p_table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    max = Math.Max(max, (int)row[p_sKeyField]);
                }
            }
            return max + 1;
        }

        public static void Save()
        {
            Data.AcceptChanges();
            Data.WriteXml(FileName, XmlWriteMode.WriteSchema);
        }
    }
}

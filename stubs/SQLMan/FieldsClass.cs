// Stand-in for SQLMan, another library of this code's maker that can't be had here. It holds only
// what MyDataGridView.GetFieldsClassObject calls, and keeps the fields for the caller that builds
// SQL from them.
using System.Collections.Generic;
using System.Data;

namespace SQLMan
{
    /// <summary>
    /// One row's change: the table, its state and its fields in the order they were set.
    /// </summary>
    public class FieldsClass
    {
        private readonly string _tableName;
        private readonly List<FieldItem> _fields = new List<FieldItem>();

        public FieldsClass(string tableName)
        {
            _tableName = tableName;
        }

        public string TableName
        {
            get { return _tableName; }
        }

        public DataRowState RowStatus { get; set; }

        public IList<FieldItem> Fields
        {
            get { return _fields; }
        }

        public void SetField(string name, object value, bool isKey)
        {
            _fields.Add(new FieldItem(name, value, isKey));
        }
    }

    /// <summary>
    /// A field's name, value and whether it is a key that locates the row.
    /// </summary>
    public class FieldItem
    {
        public FieldItem(string name, object value, bool isKey)
        {
            Name = name;
            Value = value;
            IsKey = isKey;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
        public bool IsKey { get; private set; }
    }
}

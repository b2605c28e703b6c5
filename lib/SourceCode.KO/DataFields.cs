using System.Collections.ObjectModel;

namespace SourceCode.KO
{
    /// <summary>
    /// The data fields of a process or activity instance, found by name.
    /// </summary>
    public class DataFields : KeyedCollection<string, DataField>
    {
        protected override string GetKeyForItem(DataField item)
        {
            return item.Name;
        }
    }

    /// <summary>
    /// One data field: its name and the value it holds.
    /// </summary>
    public class DataField
    {
        public DataField(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; set; }
    }
}

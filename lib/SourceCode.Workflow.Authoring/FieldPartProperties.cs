using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>
    /// The inputs a field part passes to what it reads (a SmartObject method, an account lookup)
    /// and the properties it can return, each by name; they belong to the part.
    /// </summary>
    public class FieldPartProperties
    {
        public FieldPartProperties(PersistableObject part)
        {
            Inputs = new PersistableObjectDictionary<Input>(part);
            Returns = new PersistableObjectDictionary<Return>(part);
        }

        public PersistableObjectDictionary<Input> Inputs { get; private set; }
        public PersistableObjectDictionary<Return> Returns { get; private set; }

        internal IEnumerable<XElement> InputElements()
        {
            return Inputs.Values.Select(i => new XElement("Input", new XAttribute("Name", i.Name ?? string.Empty),
                i.Values.Where(v => v != null).Select(v => new XElement("Value", v.GetGetRuntimeData()))));
        }

        internal void Save(ISerializationInfo content)
        {
            content.SetListProperty("Inputs", Inputs);
            content.SetListProperty("Returns", Returns);
        }

        internal void Load(ISerializationInfo content)
        {
            content.GetListProperty("Inputs", Inputs);
            content.GetListProperty("Returns", Returns);
        }

        internal void CopyTo(FieldPartProperties target)
        {
            foreach (string key in Inputs.Keys)
                target.Inputs[key] = Inputs[key] == null ? null : Inputs[key].Clone<Input>();
            foreach (string key in Returns.Keys)
                target.Returns[key] = Returns[key] == null ? null : Returns[key].Clone<Return>();
        }
    }

    /// <summary>An input a field part passes on: its values, one field each.</summary>
    public class Input : PersistableObject
    {
        private string _name;
        private string _type;
        private readonly PersistableObjectList<SolriVo> _values;

        public Input()
        {
            _values = new PersistableObjectList<SolriVo>(this);
        }

        /// <summary>An input with one empty value.</summary>
        public Input(string name, string type)
            : this()
        {
            _name = name;
            _type = type;
            _values.Add(new SolriVo());
        }

        public string Name
        {
            get { return _name; }
            set { OnNotifyPropertyChanged("Name", ref _name, value); }
        }

        /// <summary>The SmartObject property type (Text, Number, Date, ...).</summary>
        public string Type
        {
            get { return _type; }
            set { OnNotifyPropertyChanged("Type", ref _type, value); }
        }

        public PersistableObjectList<SolriVo> Values
        {
            get { return _values; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Name", _name);
            content.SetProperty("Type", _type);
            content.SetListProperty("Values", _values);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            _name = content.GetPropertyAsString("Name");
            _type = content.GetPropertyAsString("Type");
            content.GetListProperty("Values", _values);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            Input input = clone as Input;
            if (input != null)
            {
                input._name = _name;
                input._type = _type;
                foreach (SolriVo value in _values)
                    input._values.Add(value == null ? null : value.Clone<SolriVo>());
            }
            return clone;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using SourceCode.Framework;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Authoring
{
    /// <summary>
    /// One piece of a field value: a literal, a reference to process data, a function, ... At
    /// design time it shows Text and DesignTimeValue; at build time it writes the runtime data
    /// (resolver XML) that the runtime resolver with ResolverId turns into a value.
    /// </summary>
    public abstract class SolriVoPart : PersistableContainerObject, IRuntimeDataProvider2, IRuntimeDataInfo
    {
        private Type _valueType = typeof(string);
        private bool _isList;
        private ListType _listType;
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        /// <summary>The type of the value the part gives at run time.</summary>
        public virtual Type ValueType
        {
            get { return _valueType; }
            set { OnNotifyPropertyChanged("ValueType", ref _valueType, value); }
        }

        public bool IsList
        {
            get { return _isList; }
            set { OnNotifyPropertyChanged("IsList", ref _isList, value); }
        }

        public ListType ListType
        {
            get { return _listType; }
            set { OnNotifyPropertyChanged("ListType", ref _listType, value); }
        }

        public virtual bool CanRead
        {
            get { return true; }
        }

        public virtual bool CanWrite
        {
            get { return false; }
        }

        /// <summary>The value the part holds (a literal part's value).</summary>
        public virtual object Value { get; set; }

        /// <summary>The text the designer shows for the part.</summary>
        public virtual string Text
        {
            get { return DesignTimeValue; }
        }

        /// <summary>A more detailed description; Text unless overridden.</summary>
        public virtual string Description
        {
            get { return Text; }
        }

        /// <summary>The value of the part as a string, used to initialise controls.</summary>
        public virtual string DesignTimeValue
        {
            get { return string.Empty; }
        }

        /// <summary>Id of the runtime resolver that reads the part's runtime data.</summary>
        protected abstract string ResolverId { get; }

        /// <summary>The data from which the resolver gets the value.</summary>
        public virtual string OnGetGetRuntimeData()
        {
            return DesignTimeValue;
        }

        /// <summary>The data from which the resolver sets the value; the get data unless overridden.</summary>
        public virtual string OnGetSetRuntimeData()
        {
            return OnGetGetRuntimeData();
        }

        /// <summary>The resolver XML for reading the value.</summary>
        public string GetGetRuntimeData()
        {
            return new RuntimeDataBuilder(ResolverId, OnGetGetRuntimeData(), this).ToString();
        }

        /// <summary>The resolver XML for writing the value.</summary>
        public string GetSetRuntimeData()
        {
            return new RuntimeDataBuilder(ResolverId, OnGetSetRuntimeData(), this).ToString();
        }

        string IRuntimeDataProvider2.ResolverId
        {
            get { return ResolverId; }
        }

        string IRuntimeDataProvider2.GetRuntimeData()
        {
            return RuntimeDataBuilder.GetRuntimeData(this);
        }

        bool IRuntimeDataInfo.CanRead
        {
            get { return CanRead; }
            set { }
        }

        bool IRuntimeDataInfo.CanWrite
        {
            get { return CanWrite; }
            set { }
        }

        Dictionary<string, string> IRuntimeDataInfo.Properties
        {
            get { return _properties; }
        }

        public override string ToString()
        {
            return Text;
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_valueType != null && _valueType != typeof(string))
                content.SetProperty("ValueType", _valueType.AssemblyQualifiedName);
            if (_isList)
                content.SetProperty("IsList", true);
            if (_listType != default(ListType))
                content.SetProperty("ListType", _listType);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("ValueType"))
                _valueType = Type.GetType(content.GetPropertyAsString("ValueType"), false) ?? typeof(string);
            if (content.HasProperty("IsList"))
                _isList = content.GetPropertyAsBoolean("IsList");
            if (content.HasProperty("ListType"))
                _listType = (ListType)content.GetPropertyAsEnum("ListType", typeof(ListType));
        }

        /// <summary>A new part of the same type with the same value type and list settings.</summary>
        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SolriVoPart part = clone as SolriVoPart;
            if (part != null)
            {
                part._valueType = _valueType;
                part._isList = _isList;
                part._listType = _listType;
            }
            return clone;
        }
    }

    /// <summary>The parts of a field, in order.</summary>
    public class SolriVoPartCollection : PersistableObjectList<SolriVoPart>
    {
        public SolriVoPartCollection()
        {
        }

        public SolriVoPartCollection(PersistableObject parent)
            : base(parent)
        {
        }

        /// <summary>Adds a part for the node (XPath) of the XML field.</summary>
        public int Add(XmlField field, string xpath)
        {
            return Add(new SourceCode.Workflow.Design.XmlFieldPart(field, xpath));
        }

        /// <summary>Adds a reference to the data field.</summary>
        public void Add(DataField field)
        {
            Add(new SourceCode.Workflow.Design.DataFieldPart(field));
        }

        /// <summary>Adds the text as a literal part.</summary>
        public void Add(string value)
        {
            Add(new SourceCode.Workflow.Design.ValueTypePart(value));
        }
    }

    /// <summary>
    /// A field value: the parts it is made of, read one after the other. At run time the parts
    /// are resolved by the common resolver of SourceCode.Framework.Data, which joins their values.
    /// </summary>
    public class SolriVo : SolriVoPart
    {
        private readonly SolriVoPartCollection _parts;
        private bool _locked;
        private bool _eventsDisabled;

        public SolriVo()
        {
            _parts = new SolriVoPartCollection(this);
        }

        /// <summary>A field that belongs to the given object.</summary>
        public SolriVo(PersistableObject parent)
            : this()
        {
            Container = parent;
        }

        public SolriVo(params SolriVoPart[] parts)
            : this((IEnumerable<SolriVoPart>)parts)
        {
        }

        public SolriVo(IEnumerable<SolriVoPart> parts)
            : this()
        {
            if (parts != null)
                _parts.AddRange(parts);
        }

        public SolriVoPartCollection Parts
        {
            get { return _parts; }
        }

        /// <summary>True when the designer must not let the user change the field.</summary>
        public bool Locked
        {
            get { return _locked; }
            set { OnNotifyPropertyChanged("Locked", ref _locked, value); }
        }

        /// <summary>The object the field belongs to.</summary>
        public PersistableObject Parent
        {
            get { return Container; }
        }

        public override bool CanWrite
        {
            get { return _parts.Count == 1 && _parts[0].CanWrite; }
        }

        public override string Text
        {
            get { return string.Concat(_parts.Where(p => p != null).Select(p => p.Text)); }
        }

        public override string DesignTimeValue
        {
            get { return string.Concat(_parts.Where(p => p != null).Select(p => p.DesignTimeValue)); }
        }

        protected override string ResolverId
        {
            get { return CommonRuntimeDataResolver.CommonRuntimeDataResolverGuid; }
        }

        /// <summary>The runtime data of each part as a Provider of a Providers element.</summary>
        public override string OnGetGetRuntimeData()
        {
            return Providers(p => p.GetGetRuntimeData());
        }

        public override string OnGetSetRuntimeData()
        {
            return Providers(p => p.GetSetRuntimeData());
        }

        private string Providers(Func<SolriVoPart, string> data)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto, OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("Providers");
                foreach (SolriVoPart part in _parts)
                    if (part != null)
                        writer.WriteElementString("Provider", data(part));
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>
        /// From now on the field raises no property, part added or part removed events (its
        /// edits still mark it modified).
        /// </summary>
        public void DisableEvents()
        {
            _eventsDisabled = true;
        }

        /// <summary>The field raises its events again.</summary>
        public void EnableEvents()
        {
            _eventsDisabled = false;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!_eventsDisabled)
                base.OnPropertyChanged(e);
        }

        protected override void OnItemAdded(PersistableObject item, int index)
        {
            if (_eventsDisabled)
                SetModified(true);
            else
                base.OnItemAdded(item, index);
        }

        protected override void OnItemRemoved(PersistableObject item, int index)
        {
            if (_eventsDisabled)
                SetModified(true);
            else
                base.OnItemRemoved(item, index);
        }

        /// <summary>True when the field is null or has no parts.</summary>
        public static bool IsNullOrEmpty(SolriVo field)
        {
            return field == null || field.Parts.Count == 0;
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_locked)
                content.SetProperty("Locked", true);
            content.SetListProperty("Parts", _parts);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Locked"))
                _locked = content.GetPropertyAsBoolean("Locked");
            content.GetListProperty("Parts", _parts);
        }

        /// <summary>A copy with a clone of each part.</summary>
        public SolriVo Clone()
        {
            return Clone<SolriVo>();
        }

        /// <summary>A copy with a clone of each part.</summary>
        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SolriVo field = clone as SolriVo;
            if (field != null)
                field._locked = _locked;
            if (field != null)
                foreach (SolriVoPart part in _parts)
                    field._parts.Add(part == null ? null : part.Clone<SolriVoPart>());
            return clone;
        }
    }
}

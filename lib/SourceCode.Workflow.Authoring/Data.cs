using System.Linq;
using System;
using SourceCode.Framework;
using SourceCode.Framework.Deployment;

namespace SourceCode.Workflow.Authoring
{
    /// <summary>Types of process and activity data fields.</summary>
    public enum DataTypes
    {
        String,
        Text,
        Boolean,
        YesNo,
        Integer,
        Long,
        Float,
        Double,
        Decimal,
        Number,
        Date,
        DateTime,
        Binary,
        /// <summary>A list of rows (a SmartObject list method or a function returning several items).</summary>
        RecordSet
    }

    /// <summary>Whether a field keeps one value per process instance or one per activity instance (local).</summary>
    public enum FieldScope
    {
        Instance,
        Local
    }

    /// <summary>A process or activity field: whether its changes are audited, it is loaded only on demand, or hidden.</summary>
    public abstract class ProcessField : K2Object
    {
        private bool _audit;
        private bool _onDemand;
        private bool _hidden;
        private FieldScope _scope;
        private bool _log;
        private string _category;

        public FieldScope Scope
        {
            get { return _scope; }
            set { OnNotifyPropertyChanged("Scope", ref _scope, value); }
        }

        public bool Audit
        {
            get { return _audit; }
            set { OnNotifyPropertyChanged("Audit", ref _audit, value); }
        }

        public bool OnDemand
        {
            get { return _onDemand; }
            set { OnNotifyPropertyChanged("OnDemand", ref _onDemand, value); }
        }

        public bool Hidden
        {
            get { return _hidden; }
            set { OnNotifyPropertyChanged("Hidden", ref _hidden, value); }
        }

        /// <summary>Whether the field's changes are logged.</summary>
        public bool Log
        {
            get { return _log; }
            set { OnNotifyPropertyChanged("Log", ref _log, value); }
        }

        /// <summary>The group the designer lists the field under.</summary>
        public string Category
        {
            get { return _category; }
            set { OnNotifyPropertyChanged("Category", ref _category, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Flags", string.Join(",", _audit, _onDemand, _hidden));
            if (_scope != FieldScope.Instance)
                content.SetProperty("Scope", _scope);
            if (_log)
                content.SetProperty("Log", _log);
            if (_category != null)
                content.SetProperty("Category", _category);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Flags"))
            {
                bool[] flags = Array.ConvertAll(content.GetPropertyAsString("Flags").Split(','), bool.Parse);
                _audit = flags[0];
                _onDemand = flags[1];
                _hidden = flags[2];
            }
            if (content.HasProperty("Scope"))
                _scope = (FieldScope)content.GetPropertyAsEnum("Scope", typeof(FieldScope));
            _log = content.HasProperty("Log") && content.GetPropertyAsBoolean("Log");
            if (content.HasProperty("Category"))
                _category = content.GetPropertyAsString("Category");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            ProcessField field = clone as ProcessField;
            if (field != null)
            {
                field._audit = _audit;
                field._onDemand = _onDemand;
                field._hidden = _hidden;
                field._scope = _scope;
                field._log = _log;
                field._category = _category;
            }
            return clone;
        }
    }

    /// <summary>A data field of a process or an activity.</summary>
    public class DataField : ProcessField
    {
        private DataTypes _type;
        private object _value;

        public DataField()
        {
        }

        public DataField(DataTypes type)
        {
            _type = type;
        }

        public DataField(string name, object value)
        {
            Name = name;
            _value = value;
        }

        public DataField(string name, DataTypes type)
        {
            Name = name;
            _type = type;
        }

        public DataTypes Type
        {
            get { return _type; }
            set { OnNotifyPropertyChanged("Type", ref _type, value); }
        }

        /// <summary>The initial value of the field.</summary>
        public object Value
        {
            get { return _value; }
            set { OnNotifyPropertyChanged("Value", ref _value, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Type", _type);
            if (_value != null)
                content.SetProperty("Value", _value);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Type"))
                _type = (DataTypes)content.GetPropertyAsEnum("Type", typeof(DataTypes));
            if (content.HasProperty("Value"))
                _value = content.GetPropertyAsString("Value");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            DataField field = clone as DataField;
            if (field != null)
            {
                field._type = _type;
                field._value = _value;
            }
            return clone;
        }
    }

    /// <summary>An XML field of a process or an activity: its schema and its initial XML.</summary>
    public class XmlField : ProcessField
    {
        private string _xslDocument;
        private string _schemaUri;
        private string _value;
        private string _category;

        public XmlField()
        {
        }

        public XmlField(string name)
        {
            Name = name;
        }

        public XmlField(string name, string schema)
            : this(name)
        {
            _schemaUri = schema;
        }

        /// <summary>The XML schema of the field.</summary>
        public string SchemaURI
        {
            get { return _schemaUri; }
            set { OnNotifyPropertyChanged("SchemaURI", ref _schemaUri, value); }
        }

        /// <summary>The initial XML of the field.</summary>
        public string Value
        {
            get { return _value; }
            set { OnNotifyPropertyChanged("Value", ref _value, value); }
        }

        public string Category
        {
            get { return _category; }
            set { OnNotifyPropertyChanged("Category", ref _category, value); }
        }

        /// <summary>True when SchemaURI holds a set of schemas (&lt;schemas&gt; with one schema text per element).</summary>
        public bool IsSchemaSet
        {
            get
            {
                if (string.IsNullOrEmpty(_schemaUri))
                    return false;
                try
                {
                    System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Parse(_schemaUri);
                    return root.Name.LocalName != "schema" && root.Elements().Any();
                }
                catch (System.Xml.XmlException)
                {
                    return false;
                }
            }
        }

        /// <summary>The XSL transformation shown with the field.</summary>
        public string XslDocument
        {
            get { return _xslDocument; }
            set { OnNotifyPropertyChanged("XslDocument", ref _xslDocument, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_schemaUri != null)
                content.SetProperty("SchemaURI", _schemaUri);
            if (_value != null)
                content.SetProperty("Value", _value);
            if (_category != null)
                content.SetProperty("Category", _category);
            if (_xslDocument != null)
                content.SetProperty("XslDocument", _xslDocument);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("SchemaURI"))
                _schemaUri = content.GetPropertyAsString("SchemaURI");
            if (content.HasProperty("Value"))
                _value = content.GetPropertyAsString("Value");
            if (content.HasProperty("Category"))
                _category = content.GetPropertyAsString("Category");
            if (content.HasProperty("XslDocument"))
                _xslDocument = content.GetPropertyAsString("XslDocument");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            XmlField field = clone as XmlField;
            if (field != null)
            {
                field._schemaUri = _schemaUri;
                field._value = _value;
                field._category = _category;
                field._xslDocument = _xslDocument;
            }
            return clone;
        }
    }

    public class DataFieldCollection : K2ObjectCollection<K2Object, DataField>
    {
        public DataFieldCollection(K2Object parent)
            : base(parent)
        {
        }
    }

    public class XmlFieldCollection : K2ObjectCollection<K2Object, XmlField>
    {
        public XmlFieldCollection(K2Object parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// What a designer keeps of a process beside the process itself (a layout, ...). At
    /// deployment each view may add resources to the package.
    /// </summary>
    public class WorkflowView : SourceCode.Framework.View
    {
        public Process Process
        {
            get { return FindContainerOfType<Process>(); }
        }

        protected internal virtual void OnPrepareForDeployment(DeploymentPackage package)
        {
        }
    }
}

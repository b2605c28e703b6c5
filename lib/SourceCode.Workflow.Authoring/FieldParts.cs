using System;
using System.Globalization;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>
    /// A literal value. Its runtime data is the value as invariant text, converted back to
    /// ValueType by the value resolver.
    /// </summary>
    public class ValueTypePart : SolriVoPart
    {
        public const string ValueResolverId = "9f0a1f3e-6b52-4d8c-9a61-2f4c2b7c5a10";

        private object _value;

        public ValueTypePart()
        {
        }

        public ValueTypePart(object value)
        {
            _value = value;
            if (value != null)
                ValueType = value.GetType();
        }

        public override object Value
        {
            get { return _value; }
            set { OnNotifyPropertyChanged("Value", ref _value, value); }
        }

        public override string DesignTimeValue
        {
            get { return Convert.ToString(_value, CultureInfo.InvariantCulture) ?? string.Empty; }
        }

        protected override string ResolverId
        {
            get { return ValueResolverId; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_value != null)
                content.SetProperty("Value", _value);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Value"))
            {
                string text = content.GetPropertyAsString("Value");
                Type type = ValueType;
                if (text != null && type != null && type != typeof(string) && typeof(IConvertible).IsAssignableFrom(type))
                    _value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                else
                    _value = text;
            }
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            ValueTypePart part = clone as ValueTypePart;
            if (part != null)
                part._value = _value;
            return clone;
        }
    }
}

namespace SourceCode.Workflow.Design
{
    using System.Xml.Linq;

    /// <summary>Helpers of the designer's build steps; not static, as 031's Helper creates one by reflection.</summary>
    public class DesignHelper
    {
        /// <summary>
        /// The connection string of the SmartObject server that processes built here use: the
        /// host server of the designer configuration; empty when none is set.
        /// </summary>
        public static string GetSmartObjectServerConnectionString()
        {
            return SourceCode.Configuration.ConfigurationManager.HostServer ?? string.Empty;
        }

        /// <summary>
        /// A field holding the default field of the given class in the current environment of
        /// the host server's environment library; null when there is none.
        /// </summary>
        public static SolriVo GetDefaultFieldFromEnvironment(Type fieldType)
        {
            using (SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager manager = new SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager(true, false))
            {
                manager.ConnectionString = SourceCode.Configuration.ConfigurationManager.HostServer;
                manager.InitializeSettingsManager(true);
                SourceCode.EnvironmentSettings.Client.EnvironmentField field = manager.CurrentEnvironment == null ? null : manager.CurrentEnvironment.GetDefaultField(fieldType);
                return field == null ? null : new SolriVo(new ArtifactLibraryFieldPart(field));
            }
        }
    }

    /// <summary>
    /// A reference to a process or activity field (Scope "PROCESS" or "ACTIVITY") read at run
    /// time from the process instance.
    /// </summary>
    public abstract class FieldReferencePart : SolriVoPart
    {
        public const string ProcessScope = "PROCESS";
        public const string ActivityScope = "ACTIVITY";

        private string _scope;
        private string _fieldName;

        protected FieldReferencePart()
        {
        }

        protected FieldReferencePart(string scope, string fieldName)
        {
            _scope = scope;
            _fieldName = fieldName;
        }

        /// <summary>The scope of the field of the given item.</summary>
        protected static string ScopeOf(K2Object field)
        {
            for (PersistableObject c = field == null ? null : field.Container; c != null; c = c.Container)
            {
                if (c is Activity)
                    return ActivityScope;
                if (c is Process)
                    return ProcessScope;
            }
            return ProcessScope;
        }

        public string Scope
        {
            get { return _scope; }
            set { OnNotifyPropertyChanged("Scope", ref _scope, value); }
        }

        protected string FieldName
        {
            get { return _fieldName; }
            set { OnNotifyPropertyChanged("FieldName", ref _fieldName, value); }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override string DesignTimeValue
        {
            get { return _fieldName ?? string.Empty; }
        }

        public override string OnGetGetRuntimeData()
        {
            return RuntimeElement().ToString(SaveOptions.DisableFormatting);
        }

        protected virtual XElement RuntimeElement()
        {
            return new XElement("Field", new XAttribute("Scope", _scope ?? ProcessScope), new XAttribute("Name", _fieldName ?? string.Empty));
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_scope != null)
                content.SetProperty("Scope", _scope);
            if (_fieldName != null)
                content.SetProperty("FieldName", _fieldName);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Scope"))
                _scope = content.GetPropertyAsString("Scope");
            if (content.HasProperty("FieldName"))
                _fieldName = content.GetPropertyAsString("FieldName");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            FieldReferencePart part = clone as FieldReferencePart;
            if (part != null)
            {
                part._scope = _scope;
                part._fieldName = _fieldName;
            }
            return clone;
        }
    }

    /// <summary>A process or activity data field.</summary>
    public class DataFieldPart : FieldReferencePart
    {
        public const string DataFieldResolverId = "3c1d7f52-0b8e-4e0a-9d43-6a0f5b2e8c71";

        public DataFieldPart()
        {
        }

        private DataTypes _type;

        public DataFieldPart(DataField field)
            : base(ScopeOf(field), field.Name)
        {
            _type = field.Type;
            ValueType = ValueTypeOf(_type);
        }

        /// <summary>The type of the runtime value of a field of the given data type.</summary>
        private static Type ValueTypeOf(DataTypes type)
        {
            switch (type)
            {
                case DataTypes.Boolean: case DataTypes.YesNo: return typeof(bool);
                case DataTypes.Integer: case DataTypes.Number: return typeof(int);
                case DataTypes.Long: return typeof(long);
                case DataTypes.Float: return typeof(float);
                case DataTypes.Double: return typeof(double);
                case DataTypes.Decimal: return typeof(decimal);
                case DataTypes.Date: case DataTypes.DateTime: return typeof(DateTime);
                case DataTypes.Binary: return typeof(byte[]);
                default: return typeof(string);
            }
        }

        public string DataFieldName
        {
            get { return FieldName; }
            set { FieldName = value; }
        }

        /// <summary>The type of the data field.</summary>
        public DataTypes Type
        {
            get { return _type; }
            set { OnNotifyPropertyChanged("Type", ref _type, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Type", _type);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Type"))
                _type = (DataTypes)content.GetPropertyAsEnum("Type", typeof(DataTypes));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            DataFieldPart part = clone as DataFieldPart;
            if (part != null)
                part._type = _type;
            return clone;
        }

        protected override string ResolverId
        {
            get { return DataFieldResolverId; }
        }
    }

    /// <summary>A node (XPath) of a process or activity XML field; no XPath means the whole field.</summary>
    public class XmlFieldPart : FieldReferencePart
    {
        public const string XmlFieldResolverId = "e2a6c4b8-5f13-47d9-8b20-1c9e3d7a4f65";

        private string _xpath;
        private string _extendedXPath;
        private XmlField _xmlField;

        public XmlFieldPart()
        {
        }

        public XmlFieldPart(XmlField field)
            : this(field, string.Empty)
        {
        }

        public XmlFieldPart(XmlField field, string xpath)
            : this(ScopeOf(field), field.Name, xpath)
        {
            _xmlField = field;
        }

        /// <summary>The field the part was made from; null when the part was loaded or named by scope and name only.</summary>
        public XmlField XmlField
        {
            get { return _xmlField; }
        }

        public XmlFieldPart(string scope, string xmlFieldName, string xpath)
            : base(scope, xmlFieldName)
        {
            _xpath = xpath;
        }

        public string XmlFieldName
        {
            get { return FieldName; }
            set { FieldName = value; }
        }

        public string XPath
        {
            get { return _xpath; }
            set { OnNotifyPropertyChanged("XPath", ref _xpath, value); }
        }

        /// <summary>The XPath as the runtime evaluates it; XPath unless set otherwise.</summary>
        public string ExtendedXPath
        {
            get { return string.IsNullOrEmpty(_extendedXPath) ? _xpath : _extendedXPath; }
            set { OnNotifyPropertyChanged("ExtendedXPath", ref _extendedXPath, value); }
        }

        public override string DesignTimeValue
        {
            get { return string.IsNullOrEmpty(_xpath) ? XmlFieldName ?? string.Empty : XmlFieldName + "/" + _xpath; }
        }

        protected override string ResolverId
        {
            get { return XmlFieldResolverId; }
        }

        protected override XElement RuntimeElement()
        {
            XElement element = base.RuntimeElement();
            if (!string.IsNullOrEmpty(ExtendedXPath))
                element.Add(new XAttribute("XPath", ExtendedXPath));
            return element;
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_xpath != null)
                content.SetProperty("XPath", _xpath);
            if (_extendedXPath != null)
                content.SetProperty("ExtendedXPath", _extendedXPath);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("XPath"))
                _xpath = content.GetPropertyAsString("XPath");
            if (content.HasProperty("ExtendedXPath"))
                _extendedXPath = content.GetPropertyAsString("ExtendedXPath");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            XmlFieldPart part = clone as XmlFieldPart;
            if (part != null)
            {
                part._xpath = _xpath;
                part._extendedXPath = _extendedXPath;
                part._xmlField = _xmlField;
            }
            return clone;
        }
    }
}

namespace SourceCode.Workflow.Design
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using SourceCode.Workflow.Design.EnvironmentSettings;

    /// <summary>
    /// Properties of the running workflow that a field can refer to. The event-bus object browser
    /// offers those named "Process…" as process fields (only the originator's managed users as a
    /// list) and names the WorkFlowItemContext… ones itself; the mail wizards wrap the attachments.
    /// </summary>
    public enum WorkflowContextProperty
    {
        FolioProperty,
        ProcessName,
        ProcessFullName,
        ProcessFolio,
        ProcessOriginator,
        ProcessOriginatorManagedUsers,
        ProcessAttachments,
        WorkFlowItemContextData,
        WorkFlowItemContextProcessFullName,
        WorkFlowItemContextProcessName,
        WorkFlowItemContextProcessFolio
    }

    /// <summary>A property of the running process instance (its folio, ...).</summary>
    public class WorkflowContextFieldPart : SolriVoPart
    {
        public const string WorkflowContextResolverId = "8d2f6a14-3c7b-49e5-a1d0-6e9b4f2c7a33";

        private WorkflowContextProperty _property;

        public WorkflowContextFieldPart()
        {
        }

        public WorkflowContextFieldPart(WorkflowContextProperty property)
        {
            _property = property;
        }

        public WorkflowContextProperty WorkflowContextProperty
        {
            get { return _property; }
            set { OnNotifyPropertyChanged("WorkflowContextProperty", ref _property, value); }
        }

        public override string DesignTimeValue
        {
            get { return _property.ToString(); }
        }

        protected override string ResolverId
        {
            get { return WorkflowContextResolverId; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("WorkflowContextProperty", _property);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("WorkflowContextProperty"))
                _property = (WorkflowContextProperty)content.GetPropertyAsEnum("WorkflowContextProperty", typeof(WorkflowContextProperty));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            WorkflowContextFieldPart part = clone as WorkflowContextFieldPart;
            if (part != null)
                part._property = _property;
            return clone;
        }
    }

    /// <summary>A property a SmartObject method returns, and whether the field part reads it.</summary>
    public class Return : PersistableObject
    {
        private string _name;
        private string _type;
        private bool _selected;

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

        public bool IsSelected
        {
            get { return _selected; }
            set { OnNotifyPropertyChanged("IsSelected", ref _selected, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Name", _name);
            content.SetProperty("Type", _type);
            content.SetProperty("Selected", _selected);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            _name = content.GetPropertyAsString("Name");
            _type = content.GetPropertyAsString("Type");
            _selected = content.GetPropertyAsBoolean("Selected");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            Return r = clone as Return;
            if (r != null)
            {
                r._name = _name;
                r._type = _type;
                r._selected = _selected;
            }
            return clone;
        }
    }

    /// <summary>The selected returns of a SmartObject method, read at run time.</summary>
    public class SmartObjectFieldPart : SolriVoPart
    {
        public const string SmartObjectResolverId = "c4a9e7d2-61b3-4f8e-9a25-0d7c3b1e6f94";

        private string _smartObjectName;
        private string _methodName;
        private SmartObjectField _server;
        private readonly FieldPartProperties _properties;

        public SmartObjectFieldPart()
        {
            _properties = new FieldPartProperties(this);
        }

        public SmartObjectFieldPart(SourceCode.SmartObjects.Client.SmartObject smartObject)
            : this()
        {
            _smartObjectName = smartObject.Name;
        }

        /// <summary>The environment field of the SmartObject server the method runs on.</summary>
        public SmartObjectField Server
        {
            get { return _server; }
            set { OnNotifyPropertyChanged("Server", ref _server, value); }
        }

        /// <summary>The inputs the method takes and the properties it returns, by name.</summary>
        public FieldPartProperties Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// Reads the given method of the SmartObject: its input properties (each with one empty
        /// value) and its return properties (none selected); isList when the method gives a list.
        /// </summary>
        public void Initialize(SourceCode.SmartObjects.Client.SmartObject smartObject, string methodName, bool isList)
        {
            SourceCode.SmartObjects.Client.SmartMethodBase method = smartObject.AllMethods.First(m => m.Name == methodName);
            SmartObjectName = smartObject.Name;
            MethodName = methodName;
            IsList = isList;
            _properties.Inputs.Clear();
            _properties.Returns.Clear();
            foreach (SourceCode.SmartObjects.Client.SmartProperty property in method.InputProperties)
                _properties.Inputs[property.Name] = new Input(property.Name, property.Type.ToString());
            foreach (SourceCode.SmartObjects.Client.SmartProperty property in method.ReturnProperties)
                _properties.Returns[property.Name] = new Return { Name = property.Name, Type = property.Type.ToString() };
        }

        public string SmartObjectName
        {
            get { return _smartObjectName; }
            set { OnNotifyPropertyChanged("SmartObjectName", ref _smartObjectName, value); }
        }

        public string MethodName
        {
            get { return _methodName; }
            set { OnNotifyPropertyChanged("MethodName", ref _methodName, value); }
        }

        /// <summary>The returns the part reads.</summary>
        public List<Return> GetSelectedReturn
        {
            get { return _properties.Returns.Values.Where(r => r.IsSelected).ToList(); }
        }

        public override string DesignTimeValue
        {
            get { return _smartObjectName + "." + _methodName + "(" + string.Join(", ", GetSelectedReturn.Select(r => r.Name)) + ")"; }
        }

        protected override string ResolverId
        {
            get { return SmartObjectResolverId; }
        }

        public override string OnGetGetRuntimeData()
        {
            return new XElement("SmartObject", new XAttribute("Name", _smartObjectName ?? string.Empty), new XAttribute("Method", _methodName ?? string.Empty),
                _server == null ? null : new XAttribute("Server", _server.ConnectionString ?? string.Empty), _properties.InputElements(),
                GetSelectedReturn.Select(r => new XElement("Return", new XAttribute("Name", r.Name ?? string.Empty)))).ToString(SaveOptions.DisableFormatting);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_smartObjectName != null)
                content.SetProperty("SmartObjectName", _smartObjectName);
            if (_methodName != null)
                content.SetProperty("MethodName", _methodName);
            if (_server != null)
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, _server);
                    content.SetProperty("Server", Convert.ToBase64String(stream.ToArray()));
                }
            _properties.Save(content);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("SmartObjectName"))
                _smartObjectName = content.GetPropertyAsString("SmartObjectName");
            if (content.HasProperty("MethodName"))
                _methodName = content.GetPropertyAsString("MethodName");
            if (content.HasProperty("Server"))
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(Convert.FromBase64String(content.GetPropertyAsString("Server"))))
                    _server = (SmartObjectField)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
            _properties.Load(content);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SmartObjectFieldPart part = clone as SmartObjectFieldPart;
            if (part != null)
            {
                part._smartObjectName = _smartObjectName;
                part._methodName = _methodName;
                part._server = _server == null ? null : _server.Clone<SmartObjectField>();
                _properties.CopyTo(part._properties);
            }
            return clone;
        }
    }
}

namespace SourceCode.Workflow.Design
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml.Linq;
    using SourceCode.EnvironmentSettings.Client;

    /// <summary>
    /// A field of the environment library (a server, a site, ...): its value at design time is
    /// the field's value, and at run time the field is looked up again by its id in the
    /// environment the process runs in.
    /// </summary>
    public class ArtifactLibraryFieldPart : SolriVoPart
    {
        public const string EnvironmentFieldResolverId = "a7e3c5b1-2d94-4f68-8c0a-5b1e9d4f7c26";

        private EnvironmentField _field;

        public ArtifactLibraryFieldPart()
        {
        }

        public ArtifactLibraryFieldPart(EnvironmentField field)
        {
            _field = field;
        }

        public EnvironmentField Field
        {
            get { return _field; }
            set { OnNotifyPropertyChanged("Field", ref _field, value); }
        }

        public override string Text
        {
            get { return _field == null ? string.Empty : _field.DisplayName; }
        }

        public override string DesignTimeValue
        {
            get { return _field == null ? string.Empty : _field.Value ?? string.Empty; }
        }

        protected override string ResolverId
        {
            get { return EnvironmentFieldResolverId; }
        }

        public override string OnGetGetRuntimeData()
        {
            return _field == null ? string.Empty : new XElement("EnvironmentField", new XAttribute("Id", _field.FieldId ?? string.Empty), new XAttribute("Name", _field.FieldName ?? string.Empty), new XAttribute("TypeId", _field.FieldTypeId ?? string.Empty)).ToString(SaveOptions.DisableFormatting);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_field == null)
                return;
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, _field);
                content.SetProperty("Field", Convert.ToBase64String(stream.ToArray()));
            }
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Field"))
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(content.GetPropertyAsString("Field"))))
                    _field = (EnvironmentField)new BinaryFormatter().Deserialize(stream);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            ArtifactLibraryFieldPart part = clone as ArtifactLibraryFieldPart;
            if (part != null && _field != null)
                part._field = _field.Clone<EnvironmentField>();
            return clone;
        }
    }
}

namespace SourceCode.Workflow.Design.EnvironmentSettings
{
    using System.Runtime.Serialization;
    using SourceCode.EnvironmentSettings.Client;

    /// <summary>An environment field naming a SmartObject server: its value is the connection string.</summary>
    [Serializable]
    public class SmartObjectField : EnvironmentField
    {
        public SmartObjectField()
        {
        }

        protected SmartObjectField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }

        /// <summary>The SmartObject server's connection string (the field's value).</summary>
        public string ConnectionString
        {
            get { return Value; }
        }
    }

    /// <summary>An environment field naming a SharePoint site: its value is the site's address.</summary>
    [Serializable]
    public class SharePointURL : EnvironmentField
    {
        public SharePointURL()
        {
        }

        protected SharePointURL(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }

    /// <summary>An environment field naming the web services site of the workflow server: its value is the site's address.</summary>
    [Serializable]
    public class WebServiceField : EnvironmentField
    {
        public WebServiceField()
        {
        }

        protected WebServiceField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }

    /// <summary>An environment field naming a workflow server: its value is the server's connection string.</summary>
    [Serializable]
    public class WorkflowServerField : EnvironmentField
    {
        public WorkflowServerField()
        {
        }

        protected WorkflowServerField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }

    /// <summary>An environment field naming a workflow management server: its value is the server's connection string.</summary>
    [Serializable]
    public class WorkflowManagementServerField : EnvironmentField
    {
        public WorkflowManagementServerField()
        {
        }

        protected WorkflowManagementServerField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }

    /// <summary>An environment field naming the workflow web service: its value is the service's address.</summary>
    [Serializable]
    public class WorkflowServiceField : EnvironmentField
    {
        public WorkflowServiceField()
        {
        }

        protected WorkflowServiceField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }

    /// <summary>An environment field naming a SharePoint records center: its value is the site's address.</summary>
    [Serializable]
    public class SharePointRecordsCenterField : EnvironmentField
    {
        public SharePointRecordsCenterField()
        {
        }

        protected SharePointRecordsCenterField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }

    /// <summary>An environment field naming a category server: its value is the server's connection string.</summary>
    [Serializable]
    public class CategoryServerField : EnvironmentField
    {
        public CategoryServerField()
        {
        }

        protected CategoryServerField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }

    /// <summary>An environment field naming a mail (SMTP) server: its value is the server's name.</summary>
    [Serializable]
    public class SMTPField : EnvironmentField
    {
        public SMTPField()
        {
        }

        protected SMTPField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }
}

namespace SourceCode.Workflow.Design
{
    using System.Linq;

    /// <summary>A user, group or role: who a step acts for or on.</summary>
    public class UserFieldPart : SolriVoPart
    {
        public const string UserResolverId = "f1b8d3a6-4c27-4e9b-8a53-2d6c0e7f9b14";

        /// <summary>What kind of account the part names.</summary>
        public enum UserPartTypes
        {
            None,
            User,
            Group,
            Role,
            RecipientUser,
            ActiveDirectoryGroup,
            ActiveDirectoryGroupManager
        }

        private UserPartTypes _userPartType;
        private string _name;
        private readonly FieldPartProperties _properties;

        public UserFieldPart()
        {
            _properties = new FieldPartProperties(this);
        }

        public UserFieldPart(UserPartTypes userPartType, string name)
            : this()
        {
            _userPartType = userPartType;
            _name = name;
        }

        /// <summary>The properties of the account the part can give (FQN, Email, ...), and which it reads.</summary>
        public FieldPartProperties Properties
        {
            get { return _properties; }
        }

        public UserPartTypes UserPartType
        {
            get { return _userPartType; }
            set { OnNotifyPropertyChanged("UserPartType", ref _userPartType, value); }
        }

        /// <summary>The account name.</summary>
        public string Name
        {
            get { return _name; }
            set { OnNotifyPropertyChanged("Name", ref _name, value); }
        }

        public override string DesignTimeValue
        {
            get { return _name ?? string.Empty; }
        }

        protected override string ResolverId
        {
            get { return UserResolverId; }
        }

        public override string OnGetGetRuntimeData()
        {
            return new System.Xml.Linq.XElement("User", new System.Xml.Linq.XAttribute("Type", _userPartType), new System.Xml.Linq.XAttribute("Name", _name ?? string.Empty),
                _properties.Returns.Values.Where(r => r.IsSelected).Select(r => new System.Xml.Linq.XElement("Return", new System.Xml.Linq.XAttribute("Name", r.Name ?? string.Empty)))).ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("UserPartType", _userPartType);
            if (_name != null)
                content.SetProperty("Name", _name);
            _properties.Save(content);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("UserPartType"))
                _userPartType = (UserPartTypes)content.GetPropertyAsEnum("UserPartType", typeof(UserPartTypes));
            if (content.HasProperty("Name"))
                _name = content.GetPropertyAsString("Name");
            _properties.Load(content);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            UserFieldPart part = clone as UserFieldPart;
            if (part != null)
            {
                part._userPartType = _userPartType;
                part._name = _name;
                _properties.CopyTo(part._properties);
            }
            return clone;
        }
    }
}

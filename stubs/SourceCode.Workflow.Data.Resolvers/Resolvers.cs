// Stand-in for the workflow server's SourceCode.Workflow.Data.Resolvers assembly: the resolvers that
// turn the run-time data written by the design-time field parts (lib/SourceCode.Workflow.Authoring,
// FieldParts.cs, and the SolriVo that joins them) into values. They read and write the context the
// extender is given: its named values, its ProcessInstance (folio, originator, process data and XML
// fields) and its ActivityInstanceDestination (activity data and XML fields, the destination user).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using SourceCode.Framework.Data;
using SourceCode.KO;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

[assembly: AssemblyVersion("4.0.0.0")]

namespace SourceCode.Workflow.Data.Resolvers
{
    internal static class ServerContext
    {
        /// <summary>The object of type T the context carries as its property named after the type (ProcessInstance, ...).</summary>
        internal static T Get<T>(object context) where T : class
        {
            PropertyInfo property = context == null ? null : context.GetType().GetProperty(typeof(T).Name);
            return context as T ?? (property == null ? null : property.GetValue(context, null) as T);
        }

        /// <summary>The root element of a field part's run-time data.</summary>
        internal static XmlElement Element(string data)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(data);
            return document.DocumentElement;
        }
    }

    /// <summary>A SolriVo: its parts resolved one after the other and joined (049's common resolver).</summary>
    public class CommonResolver : CommonRuntimeDataResolver
    {
    }

    /// <summary>A literal: the invariant text converted to the value type.</summary>
    public class ValueResolver : RuntimeDataResolverBase
    {
        public override string Id
        {
            get { return ValueTypePart.ValueResolverId; }
        }

        public override object OnGetValue(string data)
        {
            Type type = ValueType;
            if (type == null || type == typeof(string) || !typeof(IConvertible).IsAssignableFrom(type))
                return data;
            return type.IsEnum ? Enum.Parse(type, data) : Convert.ChangeType(data, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A data or XML field of the process instance (Scope PROCESS) or of the activity destination
    /// (Scope ACTIVITY): &lt;Field Scope="..." Name="..." [XPath="..."]/&gt;. Values set are written
    /// on Commit.
    /// </summary>
    public abstract class FieldResolver : RuntimeDataResolverBase
    {
        private readonly List<KeyValuePair<string, object>> _pending = new List<KeyValuePair<string, object>>();

        protected FieldResolver()
        {
            RequiresContext = true;
        }

        /// <summary>
        /// The named field among the fields (fieldsOf) of the process instance, or of the activity
        /// destination for Scope ACTIVITY.
        /// </summary>
        protected TField Find<TField>(XmlElement field, Func<object, KeyedCollection<string, TField>> fieldsOf)
        {
            object instance = field.GetAttribute("Scope") == FieldReferencePart.ActivityScope
                ? (object)ServerContext.Get<ActivityInstanceDestination>(ResolverManager.Context)
                : ServerContext.Get<ProcessInstance>(ResolverManager.Context);
            if (instance == null)
                throw new InvalidOperationException(string.Format("The context holds no {0} instance.", field.GetAttribute("Scope")));
            string name = field.GetAttribute("Name");
            if (!fieldsOf(instance).Contains(name))
                throw new InvalidOperationException(string.Format("The field '{0}' does not exist.", name));
            return fieldsOf(instance)[name];
        }

        public override void OnSetValue(string data, object value)
        {
            _pending.Add(new KeyValuePair<string, object>(data, value));
        }

        public override void OnCommit()
        {
            foreach (KeyValuePair<string, object> entry in _pending)
                Write(ServerContext.Element(entry.Key), entry.Value);
            _pending.Clear();
        }

        protected abstract void Write(XmlElement field, object value);
    }

    public class DataFieldResolver : FieldResolver
    {
        public override string Id
        {
            get { return DataFieldPart.DataFieldResolverId; }
        }

        private KO.DataField Field(XmlElement field)
        {
            return Find(field, i => i is ProcessInstance ? (KeyedCollection<string, KO.DataField>)((ProcessInstance)i).DataFields : ((ActivityInstanceDestination)i).DataFields);
        }

        public override object OnGetValue(string data)
        {
            return Field(ServerContext.Element(data)).Value;
        }

        protected override void Write(XmlElement field, object value)
        {
            Field(field).Value = value;
        }
    }

    /// <summary>An XML field, or the node its XPath selects: a node with child elements as XML, else its text.</summary>
    public class XmlFieldResolver : FieldResolver
    {
        public override string Id
        {
            get { return XmlFieldPart.XmlFieldResolverId; }
        }

        private KO.XmlField Field(XmlElement field)
        {
            return Find(field, i => i is ProcessInstance ? (KeyedCollection<string, KO.XmlField>)((ProcessInstance)i).XmlFields : ((ActivityInstanceDestination)i).XmlFields);
        }

        private static XmlNode Node(KO.XmlField xmlField, XmlElement field, out XmlDocument document)
        {
            document = new XmlDocument();
            document.LoadXml(xmlField.Value);
            return document.SelectSingleNode(field.GetAttribute("XPath"));
        }

        public override object OnGetValue(string data)
        {
            XmlElement field = ServerContext.Element(data);
            KO.XmlField xmlField = Field(field);
            if (!field.HasAttribute("XPath") || string.IsNullOrEmpty(xmlField.Value))
                return xmlField.Value;
            XmlDocument document;
            XmlNode node = Node(xmlField, field, out document);
            if (node == null)
                return null;
            return node.ChildNodes.OfType<XmlElement>().Any() ? node.OuterXml : node.InnerText;
        }

        protected override void Write(XmlElement field, object value)
        {
            KO.XmlField xmlField = Field(field);
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (!field.HasAttribute("XPath"))
            {
                xmlField.Value = text;
                return;
            }
            XmlDocument document;
            XmlNode node = Node(xmlField, field, out document);
            if (node == null)
                throw new InvalidOperationException(string.Format("'{0}' selects nothing in the XML field '{1}'.", field.GetAttribute("XPath"), xmlField.Name));
            node.InnerText = text;
            xmlField.Value = document.OuterXml;
        }
    }

    /// <summary>
    /// A WorkflowContextProperty: the context's own value of that name (its property, or its entry
    /// when the context is a dictionary of named values), else the process instance's property
    /// named without the "Process"/"WorkFlowItemContextProcess" start or "Property" end
    /// (FolioProperty, ProcessFolio: Folio; ProcessOriginator: Originator). A user gives its FQN.
    /// </summary>
    public class WorkflowContextResolver : RuntimeDataResolverBase
    {
        public WorkflowContextResolver()
        {
            RequiresContext = true;
        }

        public override string Id
        {
            get { return WorkflowContextFieldPart.WorkflowContextResolverId; }
        }

        public override object OnGetValue(string data)
        {
            object context = ResolverManager.Context;
            IDictionary values = context as IDictionary;
            PropertyInfo own = context.GetType().GetProperty(data);
            PropertyInfo property = own ?? typeof(ProcessInstance).GetProperty(Regex.Replace(data, "^(WorkFlowItemContext)?Process|Property$", ""));
            object owner = own != null ? context : ServerContext.Get<ProcessInstance>(context);
            if ((values == null || !values.Contains(data)) && (property == null || owner == null))
                throw new InvalidOperationException(string.Format("The context gives no '{0}'.", data));
            object value = values != null && values.Contains(data) ? values[data] : property.GetValue(owner, null);
            return value is User ? ((User)value).FQN : value;
        }
    }

    /// <summary>
    /// A DecoratorPart: &lt;Decorator Options="..." [Separator="..."]&gt;run-time data of its part&lt;/Decorator&gt;;
    /// the part's value with the options applied (DecoratorPart.Decorate), each item of a list value
    /// decorated and the items joined.
    /// </summary>
    public class DecoratorResolver : RuntimeDataResolverBase
    {
        public override string Id
        {
            get { return DecoratorPart.DecoratorResolverId; }
        }

        public override object OnGetValue(string data)
        {
            XmlElement root = ServerContext.Element(data);
            DecoratorPart decorator = new DecoratorPart(null, (DecoratorPartOptions)int.Parse(root.GetAttribute("Options"), CultureInfo.InvariantCulture),
                root.HasAttribute("Separator") ? root.GetAttribute("Separator") : null);
            object value = root.InnerText.Length == 0 ? null : ResolverManager.GetValue(root.InnerText);
            IEnumerable list = value is string ? null : value as IEnumerable;
            if (list == null)
                return decorator.Decorate(value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
            return string.Concat(list.Cast<object>().Select(item => decorator.Decorate(Convert.ToString(item, CultureInfo.InvariantCulture))).DefaultIfEmpty(decorator.Decorate(string.Empty)));
        }
    }

    /// <summary>
    /// The selected returns of a SmartObject method run with the resolved inputs on the server the
    /// data names (else the host server of the configuration): one value, or for a list method or
    /// several returns, all of them row by row.
    /// </summary>
    public class SmartObjectResolver : RuntimeDataResolverBase
    {
        public override string Id
        {
            get { return SmartObjectFieldPart.SmartObjectResolverId; }
        }

        public override object OnGetValue(string data)
        {
            XmlElement root = ServerContext.Element(data);
            string[] returns = root.SelectNodes("Return").Cast<XmlElement>().Select(r => r.GetAttribute("Name")).ToArray();
            SmartObjects.Client.SmartObjectClientServer server = new SmartObjects.Client.SmartObjectClientServer();
            server.CreateConnection();
            try
            {
                server.Connection.Open(root.HasAttribute("Server") ? root.GetAttribute("Server") : Configuration.ConfigurationManager.HostServer);
                SmartObjects.Client.SmartObject smartObject = server.GetSmartObject(root.GetAttribute("Name"));
                smartObject.MethodToExecute = root.GetAttribute("Method");
                foreach (XmlElement input in root.SelectNodes("Input"))
                    smartObject.Properties[input.GetAttribute("Name")].Value = string.Concat(input.SelectNodes("Value").Cast<XmlElement>()
                        .Select(v => Convert.ToString(ResolverManager.GetValue(v.InnerText), CultureInfo.InvariantCulture)));
                IEnumerable<SmartObjects.Client.SmartObject> rows = IsList ? server.ExecuteList(smartObject) : new[] { server.ExecuteScalar(smartObject) };
                string[] values = rows.SelectMany(row => returns.Select(name => row.Properties[name].Value)).ToArray();
                return !IsList && values.Length == 1 ? (object)values[0] : values;
            }
            finally
            {
                server.Connection.Close();
            }
        }
    }

    /// <summary>The value of a field of the host server's environment library, found by its id (else its name).</summary>
    public class EnvironmentFieldResolver : RuntimeDataResolverBase
    {
        public override string Id
        {
            get { return ArtifactLibraryFieldPart.EnvironmentFieldResolverId; }
        }

        public override object OnGetValue(string data)
        {
            XmlElement root = ServerContext.Element(data);
            using (EnvironmentSettings.Client.EnvironmentSettingsManager manager = new EnvironmentSettings.Client.EnvironmentSettingsManager(true, false))
            {
                manager.ConnectionString = Configuration.ConfigurationManager.HostServer;
                manager.InitializeSettingsManager(true);
                EnvironmentSettings.Client.EnvironmentField field = manager.CurrentEnvironment == null ? null
                    : manager.CurrentEnvironment.EnvironmentFields.FirstOrDefault(f => f.FieldId == root.GetAttribute("Id")) ?? manager.CurrentEnvironment.EnvironmentFields.GetItemByName(root.GetAttribute("Name"));
                if (field == null)
                    throw new InvalidOperationException(string.Format("The environment field '{0}' does not exist.", root.GetAttribute("Name")));
                return field.Value;
            }
        }
    }

    /// <summary>An account: the destination user of the activity for RecipientUser, else the account named.</summary>
    public class UserResolver : RuntimeDataResolverBase
    {
        public override string Id
        {
            get { return UserFieldPart.UserResolverId; }
        }

        public override object OnGetValue(string data)
        {
            XmlElement root = ServerContext.Element(data);
            if (root.GetAttribute("Type") != UserFieldPart.UserPartTypes.RecipientUser.ToString())
                return root.GetAttribute("Name");
            ActivityInstanceDestination destination = ServerContext.Get<ActivityInstanceDestination>(ResolverManager.Context);
            if (destination == null || destination.User == null)
                throw new InvalidOperationException("The context holds no destination user.");
            return destination.User.FQN;
        }
    }
}

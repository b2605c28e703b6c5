/*
 * Describes one argument of a function call: its name, description, whether it is optional, the
 * value field that supplies it and its type. A type given as RuntimeData<T> is stored as T with
 * IsDeferred set, and IsDeferred can change only through the Type setter or on load and clone.
 * GetRuntimeData writes the input as an XML Input element, in which the value field is nested as
 * an XML string built from each part's runtime data. OnSave and OnLoad persist the set values, and
 * OnLoad resolves the type name through FunctionFieldPart.ResolveType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework.Serialization;
using SourceCode.Framework;
using System.Collections;
using System.IO;
using System.Xml;
using SourceCode.Framework.Data;
using System.Xml.Linq;

namespace SourceCode.Workflow.Functions.Design
{
    public class FunctionInput : PersistableContainerObject
    {
        #region Private Backing Members
        private string _name;
        private string _description;
        private bool _optional;
        private SolriVo _value;
        private Type _type;
        private bool _isDeferred;
        #endregion

        public XElement GetRuntimeData()
        {
            XElement input = new XElement("Input");
            input.Add(new XElement("Name", this.Name));
            // A missing type is written as an empty Type element rather than being left out.
            input.Add(new XElement("Type", this.Type == null ? String.Empty : this.Type.FullName));
            // The field's XML is passed as a string, so XElement stores it as escaped text inside
            // Value rather than as child elements.
            input.Add(new XElement("Value", GetFieldRuntimeData(this.Value)));
            input.Add(new XElement("Optional", this.Optional));
            input.Add(new XElement("Deferred", this.IsDeferred));
            return input;
        }

        private string GetFieldRuntimeData(SolriVo field)
        {
            // An input with no value field gives an empty Value element.
            if (field == null)
                return String.Empty;

            StringBuilder sb = new StringBuilder();

            XmlWriterSettings settings = new XmlWriterSettings();

            try
            {
                settings.ConformanceLevel = ConformanceLevel.Auto;

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    writer.WriteStartElement("Field");
                    foreach (SolriVoPart part in field.Parts)
                    {
                        // Every part of the field must implement IRuntimeDataProvider or the cast
                        // throws; each part's data becomes one PartData element in part order.
                        writer.WriteElementString("PartData", ((IRuntimeDataProvider)part).GetGetRuntimeData());
                    }
                    writer.WriteEndElement();
                    writer.Flush();
                }

                return sb.ToString();
            }
            finally
            {
                sb = null;
                settings = null;
            }
        }

        #region methods

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            if (_value != null)
                content.SetProperty("Value", _value);

            if (_type != null)
                content.SetProperty("Type", _type.FullName);

            // Flags are saved only when true, and a missing key loads as false.
            if (_optional)
                content.SetProperty("Optional", _optional);

            if (!string.IsNullOrEmpty(_name))
                content.SetProperty("Name", Name);

            if (!string.IsNullOrEmpty(_description))
                content.SetProperty("Description", Description);

            if (_isDeferred)
                content.SetProperty("IsDeferred", _isDeferred);

        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            if (content.HasProperty("Value"))
                Value = (SolriVo)content.GetPropertyAsPersistableObject("Value");

            if (content.HasProperty("Type"))
            {
                string typeName = content.GetPropertyAsString("Type");
                if (!string.IsNullOrEmpty(typeName))
                {
                    // An empty type name is skipped, and a name that cannot be resolved gives
                    // null, which the Type setter ignores.
                    Type = FunctionFieldPart.ResolveType(typeName);
                }
            }

            if (content.HasProperty("Optional"))
                Optional = content.GetPropertyAsBoolean("Optional");

            if (content.HasProperty("Name"))
                Name = content.GetPropertyAsString("Name");

            if (content.HasProperty("Description"))
                Description = content.GetPropertyAsString("Description");

            // This must run after Type is set, because setting Type resets IsDeferred to false for
            // a plain type and the saved flag has to restore it afterwards.
            if (content.HasProperty("IsDeferred"))
                IsDeferred = content.GetPropertyAsBoolean("IsDeferred");
        }

        #endregion

        /// <summary>
        /// Creates an exact clone(wrapper) of this instance.
        /// </summary>
        /// <typeparam name="T">The type of the expected result.</typeparam>
        /// <returns>
        /// An exact copy of this instance.
        /// </returns>
        public override T Clone<T>()
        {
            FunctionInput clone = base.Clone<FunctionInput>();
            // As in OnLoad, Type is copied before IsDeferred, because the Type setter resets the
            // flag and the next assignment puts it back.
            clone.Type = this.Type;
            clone.Optional = this.Optional;
            clone.Name = this.Name;
            clone.Description = this.Description;
            clone.IsDeferred = this.IsDeferred;
            if (this.Value != null)
                clone.Value = this.Value.Clone<SolriVo>();
            return clone as T;
        }

        #region properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set { base.OnNotifyPropertyChanged<string>("Name", ref _name, value); }
        }

        public string Description
        {
            get { return _description; }
            set { base.OnNotifyPropertyChanged<string>("Description", ref _description, value); }
        }

        public bool Optional
        {
            get { return _optional; }
            set { base.OnNotifyPropertyChanged<bool>("Optional", ref _optional, value); }
        }

        public SolriVo Value
        {
            get { return _value; }
            set { base.OnNotifyPropertyChanged<SolriVo>("Value", ref _value, value); }
        }

        public Type Type
        {
            get { return _type; }
            set { SetTypeAndIsDeferred(value); }
        }

        public bool IsDeferred
        {
            get { return _isDeferred; }
            private set { base.OnNotifyPropertyChanged<bool>("IsDeferred", ref _isDeferred, value); }
        }

        private void SetTypeAndIsDeferred(Type type)
        {
            // A null type is ignored, and the previous type and deferred flag stay as they are.
            if (type == null)
                return; // nothing to see here. move along.

            // For RuntimeData<string> the stored type becomes string and IsDeferred becomes true;
            // any other type, including other generic types, is stored as given with IsDeferred
            // false.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(RuntimeData<>)) // Deferred type
            {
                Type[] typeArguments = type.GetGenericArguments();
                if (typeArguments != null && typeArguments.Length == 1)
                {
                    base.OnNotifyPropertyChanged<Type>("Type", ref _type, typeArguments[0]);
                    base.OnNotifyPropertyChanged<bool>("IsDeferred", ref _isDeferred, true);
                    return;
                }
            }

            // Just set type and let IsDeferred be false
            base.OnNotifyPropertyChanged<Type>("Type", ref _type, type);
            base.OnNotifyPropertyChanged<bool>("IsDeferred", ref _isDeferred, false);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            _type = null;
            _value = null;

            base.Dispose(disposing);
        }

        protected override IEnumerable ContainedList
        {
            // A null list is returned, so no contained items are exposed through the base class.
            get { return null; }
        }
    }
}

using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;

namespace SourceCode.EnvironmentSettings.Client
{
    /// <summary>
    /// One named value of an environment (a server address, a site URL, a string-table entry).
    /// Field types derive from it, keep their own properties and store them in Value through
    /// CreateValueFromCustomProperties; InitializeCustomProperties reads them back from Value.
    /// Only the base state is serialized; a derived field is restored from Value.
    /// </summary>
    [Serializable]
    public class EnvironmentField : ISerializable, IDeserializationCallback
    {
        [NonSerialized]
        internal EnvironmentInstance Environment;

        public EnvironmentField()
        {
        }

        protected EnvironmentField(SerializationInfo si, StreamingContext context)
        {
            FieldId = si.GetString("FieldId");
            FieldName = si.GetString("FieldName");
            FieldTypeId = si.GetString("FieldTypeId");
            Value = si.GetString("Value");
            IsDefaultField = si.GetBoolean("IsDefaultField");
        }

        public string FieldId { get; set; }
        public string FieldName { get; set; }
        public string FieldTypeId { get; set; }
        public string Value { get; set; }
        public bool IsDefaultField { get; private set; }

        /// <summary>The name the field is shown and looked up by.</summary>
        public string DisplayName
        {
            get { return FieldName; }
        }

        /// <summary>Makes this the default field of its type in its environment (saved by SaveUpdate).</summary>
        public void SetAsDefaultField()
        {
            if (Environment != null)
            {
                foreach (var field in Environment.EnvironmentFields)
                {
                    if (field.FieldTypeId == FieldTypeId)
                        field.IsDefaultField = false;
                }
            }
            IsDefaultField = true;
        }

        /// <summary>Saves the field's name, value and default flag to its environment on the server.</summary>
        public void SaveUpdate()
        {
            if (Environment == null)
                throw new InvalidOperationException(string.Format("Field '{0}' does not belong to an environment.", FieldName));
            Environment.Manager.SaveField(Environment, this);
        }

        public virtual T Clone<T>() where T : EnvironmentField
        {
            using (var buffer = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(buffer, this);
                buffer.Position = 0;
                return (T)formatter.Deserialize(buffer);
            }
        }

        /// <summary>The value to store for the field's own properties; a plain field stores Value.</summary>
        public virtual string CreateValueFromCustomProperties()
        {
            return Value;
        }

        /// <summary>Sets the field's own properties from Value after it was loaded.</summary>
        protected virtual void InitializeCustomProperties()
        {
        }

        public virtual FieldValidationResult OnValidate()
        {
            if (string.IsNullOrEmpty(FieldName))
                return new FieldValidationResult(false, "The field has no name.");
            return new FieldValidationResult(true, string.Empty);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("FieldId", FieldId);
            info.AddValue("FieldName", FieldName);
            info.AddValue("FieldTypeId", FieldTypeId);
            info.AddValue("Value", CreateValueFromCustomProperties());
            info.AddValue("IsDefaultField", IsDefaultField);
        }

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            InitializeCustomProperties();
        }

        internal XElement ToXml()
        {
            return new XElement("field", new XAttribute("id", FieldId ?? ""), new XAttribute("name", FieldName ?? ""), new XAttribute("type", FieldTypeId ?? ""),
                new XAttribute("default", IsDefaultField), CreateValueFromCustomProperties() ?? "");
        }

        /// <summary>Builds the field of the type the element names (a plain field when that type is not loaded here).</summary>
        internal static EnvironmentField FromXml(XElement element, EnvironmentFieldTypeCollection fieldTypes)
        {
            var typeId = (string)element.Attribute("type");
            var fieldType = fieldTypes.GetItemById(typeId);
            var field = fieldType == null ? new EnvironmentField() : fieldType.CreateField();
            field.FieldId = (string)element.Attribute("id");
            field.FieldName = (string)element.Attribute("name");
            field.FieldTypeId = typeId;
            field.IsDefaultField = (bool)element.Attribute("default");
            field.Value = element.Value;
            field.InitializeCustomProperties();
            return field;
        }
    }

    public class FieldValidationResult
    {
        public FieldValidationResult(bool isValid, string message)
        {
            IsValid = isValid;
            Message = message;
        }

        public bool IsValid { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>
    /// Marks a property of a field type as shown to the user, with its caption under the resource
    /// key of the named resources in the field type's assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FieldDisplayableAttribute : Attribute
    {
        public FieldDisplayableAttribute(string propertyName, string resourceBaseName, string resourceKey, Type fieldType)
        {
            PropertyName = propertyName;
            ResourceBaseName = resourceBaseName;
            ResourceKey = resourceKey;
            FieldType = fieldType;
        }

        public string PropertyName { get; private set; }
        public string ResourceBaseName { get; private set; }
        public string ResourceKey { get; private set; }
        public Type FieldType { get; private set; }
    }
}

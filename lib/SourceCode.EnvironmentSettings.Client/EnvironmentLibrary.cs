using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.EnvironmentSettings.Client
{
    /// <summary>A registered field type: the class (assembly-qualified name) its fields are made of.</summary>
    public class EnvironmentFieldType
    {
        internal EnvironmentFieldType(XElement element)
        {
            FieldTypeId = (string)element.Attribute("id");
            TypeName = (string)element.Attribute("type");
        }

        public string FieldTypeId { get; private set; }
        public string TypeName { get; private set; }

        /// <summary>The field class, or null when its assembly is not loaded here.</summary>
        public Type FieldClass
        {
            get
            {
                var type = Type.GetType(TypeName, false);
                if (type == null)
                {
                    var className = TypeName.Split(',')[0].Trim();
                    type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className, false)).FirstOrDefault(t => t != null);
                }
                return type;
            }
        }

        internal EnvironmentField CreateField()
        {
            var type = FieldClass;
            var field = type == null ? new EnvironmentField() : (EnvironmentField)Activator.CreateInstance(type, true);
            field.FieldTypeId = FieldTypeId;
            return field;
        }
    }

    public class EnvironmentFieldTypeCollection : IEnumerable<EnvironmentFieldType>
    {
        private readonly List<EnvironmentFieldType> _items = new List<EnvironmentFieldType>();

        internal EnvironmentFieldTypeCollection(IEnumerable<XElement> elements)
        {
            _items.AddRange(elements.Select(e => new EnvironmentFieldType(e)));
        }

        public EnvironmentFieldType GetItemById(string fieldTypeId)
        {
            return _items.FirstOrDefault(t => string.Equals(t.FieldTypeId, fieldTypeId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A new, empty field of the registered type whose class is <paramref name="type"/>; null when none is registered.</summary>
        public EnvironmentField GetFieldByType(Type type)
        {
            var fieldType = _items.FirstOrDefault(t => t.FieldClass == type);
            return fieldType == null ? null : fieldType.CreateField();
        }

        public IEnumerator<EnvironmentFieldType> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A template: a set of environments (development, production...) holding the same kinds of fields.</summary>
    public class EnvironmentTemplate
    {
        internal EnvironmentTemplate(EnvironmentSettingsManager manager, XElement element)
        {
            TemplateId = (string)element.Attribute("id");
            TemplateName = (string)element.Attribute("name");
            IsDefaultTemplate = (bool?)element.Attribute("default") ?? false;
            Environments = new EnvironmentInstanceCollection(element.Elements("environment").Select(e => new EnvironmentInstance(manager, e)));
        }

        public string TemplateId { get; private set; }
        public string TemplateName { get; private set; }
        public bool IsDefaultTemplate { get; private set; }
        public EnvironmentInstanceCollection Environments { get; private set; }
    }

    public class EnvironmentTemplateCollection : IEnumerable<EnvironmentTemplate>
    {
        private readonly List<EnvironmentTemplate> _items;

        internal EnvironmentTemplateCollection(IEnumerable<EnvironmentTemplate> templates)
        {
            _items = templates.ToList();
        }

        public int Count { get { return _items.Count; } }

        public EnvironmentTemplate GetItemById(string templateId)
        {
            return _items.FirstOrDefault(t => string.Equals(t.TemplateId, templateId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The environment with this id in any template; null when there is none.</summary>
        public EnvironmentInstance FindEnvironment(string environmentId)
        {
            return _items.SelectMany(t => t.Environments).FirstOrDefault(e => string.Equals(e.EnvironmentId, environmentId, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<EnvironmentTemplate> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>One environment of a template and its fields.</summary>
    public class EnvironmentInstance
    {
        internal EnvironmentInstance(EnvironmentSettingsManager manager, XElement element)
        {
            Manager = manager;
            EnvironmentId = (string)element.Attribute("id");
            EnvironmentName = (string)element.Attribute("name");
            IsDefaultEnvironment = (bool?)element.Attribute("default") ?? false;
            EnvironmentFields = new EnvironmentFieldCollection(this);
            EnvironmentFields.Load(element.Element("fields"));
        }

        internal EnvironmentSettingsManager Manager { get; private set; }
        public string EnvironmentId { get; private set; }
        public string EnvironmentName { get; set; }
        public bool IsDefaultEnvironment { get; private set; }
        public EnvironmentFieldCollection EnvironmentFields { get; private set; }

        /// <summary>The default field of the given field class; null when none is marked default.</summary>
        public EnvironmentField GetDefaultField(Type fieldClass)
        {
            return EnvironmentFields.FirstOrDefault(f => f.IsDefaultField && fieldClass.IsInstanceOfType(f));
        }

        /// <summary>Saves the environment's name and all its fields to the server.</summary>
        public void SaveUpdate()
        {
            Manager.SaveEnvironment(this);
        }
    }

    public class EnvironmentInstanceCollection : IEnumerable<EnvironmentInstance>
    {
        private readonly List<EnvironmentInstance> _items;

        internal EnvironmentInstanceCollection(IEnumerable<EnvironmentInstance> environments)
        {
            _items = environments.ToList();
        }

        public int Count { get { return _items.Count; } }

        public IEnumerator<EnvironmentInstance> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The fields of one environment. Add and Remove change the server's copy too.</summary>
    public class EnvironmentFieldCollection : IEnumerable<EnvironmentField>
    {
        private readonly EnvironmentInstance _environment;
        private readonly List<EnvironmentField> _items = new List<EnvironmentField>();

        internal EnvironmentFieldCollection(EnvironmentInstance environment)
        {
            _environment = environment;
        }

        internal void Load(XElement fields)
        {
            _items.Clear();
            if (fields == null) return;
            foreach (var element in fields.Elements("field"))
            {
                var field = EnvironmentField.FromXml(element, _environment.Manager.EnvironmentFieldTypes);
                field.Environment = _environment;
                _items.Add(field);
            }
        }

        public int Count { get { return _items.Count; } }
        public EnvironmentField this[int index] { get { return _items[index]; } }

        public EnvironmentField GetItemByName(string fieldName)
        {
            return _items.FirstOrDefault(f => string.Equals(f.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        public bool Contains(string fieldName)
        {
            return GetItemByName(fieldName) != null;
        }

        /// <summary>Adds the field to the environment on the server, then here.</summary>
        public void Add(EnvironmentField field)
        {
            if (string.IsNullOrEmpty(field.FieldId))
                field.FieldId = Guid.NewGuid().ToString();
            if (string.IsNullOrEmpty(field.FieldTypeId))
            {
                var fieldType = _environment.Manager.EnvironmentFieldTypes.FirstOrDefault(t => t.FieldClass == field.GetType());
                if (fieldType == null)
                    throw new ArgumentException(string.Format("No field type is registered for {0}.", field.GetType().FullName));
                field.FieldTypeId = fieldType.FieldTypeId;
            }
            field.Environment = _environment;
            _environment.Manager.SaveField(_environment, field);
            _items.Add(field);
        }

        /// <summary>Deletes the field from the environment on the server, then here.</summary>
        public void Remove(EnvironmentField field)
        {
            _environment.Manager.DeleteField(_environment, field);
            _items.Remove(field);
            field.Environment = null;
        }

        public IEnumerator<EnvironmentField> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

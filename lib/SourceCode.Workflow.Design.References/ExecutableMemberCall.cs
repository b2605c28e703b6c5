using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.References.Event
{
    /// <summary>
    /// One call of a reference event: a constructor or method of a type of a referenced assembly,
    /// the values its parameters take (ParameterMappings, the return value included) and the
    /// properties set or read around the call (PropertyMappings). The member is kept as the
    /// type's assembly-qualified name and the member's signature, and found again on load.
    /// </summary>
    public class ExecutableMemberCall : PersistableContainerObject
    {
        private string _typeName;
        private string _signature;
        private Type _type;
        private MethodBase _method;
        private readonly ParameterMappingCollection _parameterMappings;
        private readonly PropertyMappingCollection _propertyMappings;

        public ExecutableMemberCall()
        {
            _parameterMappings = new ParameterMappingCollection(this);
            _propertyMappings = new PropertyMappingCollection(this);
        }

        public ExecutableMemberCall(ReferenceEventItem eventItem)
            : this()
        {
            Container = eventItem;
        }

        /// <summary>The name of the process reference the type comes from.</summary>
        public string Reference { get; set; }

        /// <summary>The file of that reference.</summary>
        public string ReferencePath { get; set; }

        public bool CopyLocal { get; set; }

        /// <summary>The type the member belongs to; found by name, then in the reference's file.</summary>
        public Type Type
        {
            get
            {
                if (_type == null && !string.IsNullOrEmpty(_typeName))
                    _type = ResolveType(_typeName, ReferencePath);
                return _type;
            }
            set
            {
                _type = value;
                _typeName = value == null ? null : value.AssemblyQualifiedName;
            }
        }

        /// <summary>The constructor or method called; setting it also sets Type.</summary>
        public MethodBase ExecutableMethodItem
        {
            get
            {
                if (_method == null && !string.IsNullOrEmpty(_signature) && Type != null)
                    _method = Type.GetConstructors().Cast<MethodBase>().Concat(Type.GetMethods())
                        .FirstOrDefault(m => m.ToString() == _signature);
                return _method;
            }
            set
            {
                _method = value;
                _signature = value == null ? null : value.ToString();
                if (value != null)
                    Type = value.ReflectedType ?? value.DeclaringType;
            }
        }

        public bool IsConstructor
        {
            get { return ExecutableMethodItem is ConstructorInfo || (_signature != null && _signature.StartsWith("Void .ctor", StringComparison.Ordinal)); }
        }

        public ParameterMappingCollection ParameterMappings
        {
            get { return _parameterMappings; }
        }

        public PropertyMappingCollection PropertyMappings
        {
            get { return _propertyMappings; }
        }

        private static Type ResolveType(string typeName, string referencePath)
        {
            Type type = System.Type.GetType(typeName, false);
            if (type != null || string.IsNullOrEmpty(referencePath) || !File.Exists(referencePath))
                return type;
            string name = typeName.Split(',')[0].Trim();
            return Assembly.LoadFrom(referencePath).GetType(name, false);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Reference", Reference);
            content.SetProperty("ReferencePath", ReferencePath);
            content.SetProperty("CopyLocal", CopyLocal);
            content.SetProperty("Type", _typeName);
            content.SetProperty("Member", _signature);
            content.SetListProperty("ParameterMappings", _parameterMappings);
            content.SetListProperty("PropertyMappings", _propertyMappings);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            Reference = content.HasProperty("Reference") ? content.GetPropertyAsString("Reference") : null;
            ReferencePath = content.HasProperty("ReferencePath") ? content.GetPropertyAsString("ReferencePath") : null;
            CopyLocal = content.HasProperty("CopyLocal") && content.GetPropertyAsBoolean("CopyLocal");
            _typeName = content.HasProperty("Type") ? content.GetPropertyAsString("Type") : null;
            _signature = content.HasProperty("Member") ? content.GetPropertyAsString("Member") : null;
            if (content.HasProperty("ParameterMappings"))
                content.GetListProperty("ParameterMappings", _parameterMappings);
            if (content.HasProperty("PropertyMappings"))
                content.GetListProperty("PropertyMappings", _propertyMappings);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            ExecutableMemberCall call = clone as ExecutableMemberCall;
            if (call != null)
            {
                call.Reference = Reference;
                call.ReferencePath = ReferencePath;
                call.CopyLocal = CopyLocal;
                call._typeName = _typeName;
                call._signature = _signature;
                call._type = _type;
                call._method = _method;
                foreach (ParameterMapping mapping in _parameterMappings)
                    call._parameterMappings.Add(mapping.Clone<ParameterMapping>());
                foreach (PropertyMapping mapping in _propertyMappings)
                    call._propertyMappings.Add(mapping.Clone<PropertyMapping>());
            }
            return clone;
        }
    }

    /// <summary>The value a parameter of the call takes (or, for the return value, where it goes).</summary>
    public class ParameterMapping : PersistableContainerObject
    {
        private ParameterInfo _parameter;

        /// <summary>The parameter; Position -1 is the return value.</summary>
        public ParameterInfo Parameter
        {
            get { return _parameter; }
            set
            {
                _parameter = value;
                ParameterName = value == null ? null : value.Name;
                Position = value == null ? 0 : value.Position;
            }
        }

        public string ParameterName { get; private set; }
        public int Position { get; private set; }
        public SolriVo MapTo { get; set; }

        /// <summary>Whether this maps that parameter (by position and name, so it holds across loads of the type).</summary>
        public bool Maps(ParameterInfo parameter)
        {
            return parameter != null && parameter.Position == Position && parameter.Name == ParameterName;
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Parameter", ParameterName);
            content.SetProperty("Position", Position);
            if (MapTo != null)
                content.SetProperty("MapTo", MapTo);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            ParameterName = content.HasProperty("Parameter") ? content.GetPropertyAsString("Parameter") : null;
            Position = content.HasProperty("Position") ? content.GetPropertyAsInteger("Position") : 0;
            MapTo = content.HasProperty("MapTo") ? content.GetPropertyAsPersistableObject("MapTo") as SolriVo : null;
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            ParameterMapping mapping = clone as ParameterMapping;
            if (mapping != null)
            {
                mapping._parameter = _parameter;
                mapping.ParameterName = ParameterName;
                mapping.Position = Position;
                mapping.MapTo = MapTo == null ? null : MapTo.Clone<SolriVo>();
            }
            return clone;
        }
    }

    /// <summary>A property of the called type: the value assigned to it and the field its value is read into, before or after the call.</summary>
    public class PropertyMapping : PersistableContainerObject
    {
        private PropertyInfo _property;

        public PropertyInfo Property
        {
            get { return _property; }
            set
            {
                _property = value;
                PropertyName = value == null ? null : value.Name;
            }
        }

        public string PropertyName { get; private set; }
        public SolriVo Assign { get; set; }
        public SolriVo Retrieve { get; set; }
        public bool AssignBefore { get; set; }
        public bool AssignAfter { get; set; }
        public bool RetrieveBefore { get; set; }
        public bool RetrieveAfter { get; set; }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Property", PropertyName);
            if (Assign != null)
                content.SetProperty("Assign", Assign);
            if (Retrieve != null)
                content.SetProperty("Retrieve", Retrieve);
            content.SetProperty("AssignBefore", AssignBefore);
            content.SetProperty("AssignAfter", AssignAfter);
            content.SetProperty("RetrieveBefore", RetrieveBefore);
            content.SetProperty("RetrieveAfter", RetrieveAfter);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            PropertyName = content.HasProperty("Property") ? content.GetPropertyAsString("Property") : null;
            Assign = content.HasProperty("Assign") ? content.GetPropertyAsPersistableObject("Assign") as SolriVo : null;
            Retrieve = content.HasProperty("Retrieve") ? content.GetPropertyAsPersistableObject("Retrieve") as SolriVo : null;
            AssignBefore = content.HasProperty("AssignBefore") && content.GetPropertyAsBoolean("AssignBefore");
            AssignAfter = content.HasProperty("AssignAfter") && content.GetPropertyAsBoolean("AssignAfter");
            RetrieveBefore = content.HasProperty("RetrieveBefore") && content.GetPropertyAsBoolean("RetrieveBefore");
            RetrieveAfter = content.HasProperty("RetrieveAfter") && content.GetPropertyAsBoolean("RetrieveAfter");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            PropertyMapping mapping = clone as PropertyMapping;
            if (mapping != null)
            {
                mapping._property = _property;
                mapping.PropertyName = PropertyName;
                mapping.Assign = Assign == null ? null : Assign.Clone<SolriVo>();
                mapping.Retrieve = Retrieve == null ? null : Retrieve.Clone<SolriVo>();
                mapping.AssignBefore = AssignBefore;
                mapping.AssignAfter = AssignAfter;
                mapping.RetrieveBefore = RetrieveBefore;
                mapping.RetrieveAfter = RetrieveAfter;
            }
            return clone;
        }
    }

    /// <summary>The parameter mappings of a call, found by parameter.</summary>
    public class ParameterMappingCollection : PersistableObjectList<ParameterMapping>
    {
        public ParameterMappingCollection(PersistableObject parent)
            : base(parent)
        {
        }

        public ParameterMapping this[ParameterInfo parameter]
        {
            get { return this.FirstOrDefault(m => m.Maps(parameter)); }
        }

        public bool Contains(ParameterInfo parameter)
        {
            return this[parameter] != null;
        }
    }

    /// <summary>The property mappings of a call, found by property.</summary>
    public class PropertyMappingCollection : PersistableObjectList<PropertyMapping>
    {
        public PropertyMappingCollection(PersistableObject parent)
            : base(parent)
        {
        }

        public PropertyMapping this[PropertyInfo property]
        {
            get { return property == null ? null : this.FirstOrDefault(m => m.PropertyName == property.Name); }
        }

        public bool Contains(PropertyInfo property)
        {
            return this[property] != null;
        }
    }
}

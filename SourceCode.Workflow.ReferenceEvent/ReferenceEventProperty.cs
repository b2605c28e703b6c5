/*
 * Describes one property or field of a .NET type as a member that a reference event step can bind.
 * It records the member's name, type, whether it can be read or written, and whether it is static.
 * It also records where a value for the member comes from (retrieve) and where the member's value
 * goes (store); each side points either at a named instance or at a SolriVo data field. Instances
 * are built from reflection with FromPropertyInfo or FromFieldInfo, persisted through
 * OnSave/OnLoad and the Helpers extensions, and emitted by Write as get and set elements. The
 * internal before flag, set by the owning collection, decides which of the step's two lists holds
 * the property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class ReferenceEventProperty : PersistableContainerObject, IInstanceFieldStorage
    {
        private string _name;
        private bool _canRead;
        private bool _canWrite;
        private RuntimeTypeInformation _declarationType;
        private RuntimeTypeInformation _containingType;
        private bool _isField;
        private bool _isStatic;
        private SolriVo _retrieveField;
        private string _retrieveInstance;
        private SolriVo _storeField;
        private string _storeInstance;

        public string Name
        {
            get { return _name; }
            set
            {
                OnNotifyPropertyChanged("Name", ref _name, value);
            }
        }

        public bool CanRead
        {
            get { return _canRead; }
            set
            {
                OnNotifyPropertyChanged("CanRead", ref _canRead, value);
            }
        }

        public bool CanWrite
        {
            get { return _canWrite; }
            set
            {
                OnNotifyPropertyChanged("CanWrite", ref _canWrite, value);
            }
        }

        public RuntimeTypeInformation DeclarationType
        {
            get { return _declarationType; }
            set
            {
                OnNotifyPropertyChanged("DeclarationType", ref _declarationType, value);
            }
        }

        public RuntimeTypeInformation ContainingType
        {
            get { return _containingType; }
            set
            {
                OnNotifyPropertyChanged("ContainingType", ref _containingType, value);
            }
        }

        public bool IsField
        {
            get { return _isField; }
            set
            {
                OnNotifyPropertyChanged("IsField", ref _isField, value);
            }
        }

        public bool IsStatic
        {
            get { return _isStatic; }
            set
            {
                OnNotifyPropertyChanged("IsStatic", ref _isStatic, value);
            }
        }

        /// <summary>
        /// Requires DeclarationType to be set.
        /// </summary>
        public string TypeName
        {
            get { return DeclarationType.Name; }
        }

        #region IInstanceFieldStorage Members

        /// <summary>
        /// A SolriVo with no parts counts as no binding and is stored as null. The old value is
        /// copied to a local first, so the second notification, for the computed Retrieve property,
        /// still sees the change after the first notification has updated the field.
        /// </summary>
        public SolriVo RetrieveField
        {
            get { return _retrieveField; }
            set
            {
                if (value != null && value.Parts.Count == 0)
                    value = null;
                var existing = _retrieveField;

                OnNotifyPropertyChanged("RetrieveField", ref _retrieveField, value);
                OnNotifyPropertyChanged("Retrieve", ref existing, value);

            }
        }

        /// <summary>
        /// Also announces a change of Retrieve, which depends on this value.
        /// </summary>
        public string RetrieveInstance
        {
            get { return _retrieveInstance; }
            set
            {
                var existing = _retrieveInstance;
                OnNotifyPropertyChanged("RetrieveInstance", ref _retrieveInstance, value);
                OnNotifyPropertyChanged("Retrieve", ref existing, value);
            }
        }

        /// <summary>
        /// The field binding wins over the instance name when both are set. Null means there is
        /// nothing to retrieve.
        /// </summary>
        public object Retrieve
        {
            get
            {
                object result = _retrieveField;
                if (result == null)
                    result = _retrieveInstance;
                return result;
            }
        }

        /// <summary>
        /// Retrieving assigns a value to the member, so it needs the member to be writable. Write
        /// emits the set element only when this is true.
        /// </summary>
        public bool AllowRetrieve
        {
            get { return _canWrite; }
        }

        /// <summary>
        /// Same empty-to-null normalization and double notification as RetrieveField, for the store
        /// side.
        /// </summary>
        public SolriVo StoreField
        {
            get { return _storeField; }
            set
            {
                if (value != null && value.Parts.Count == 0)
                    value = null;
                var existing = _storeField;

                OnNotifyPropertyChanged("StoreField", ref _storeField, value);
                OnNotifyPropertyChanged("Store", ref existing, value);
            }
        }

        public string StoreInstance
        {
            get { return _storeInstance; }
            set
            {
                var existing = _storeInstance;
                OnNotifyPropertyChanged("StoreInstance", ref _storeInstance, value);
                OnNotifyPropertyChanged("Store", ref existing, value);
            }
        }

        /// <summary>
        /// Field binding first, then instance name. Null means the member's value is not stored
        /// anywhere.
        /// </summary>
        public object Store
        {
            get
            {
                object result = _storeField;
                if (result == null)
                    result = _storeInstance;
                return result;
            }
        }

        /// <summary>
        /// Storing reads the member's value, so it needs CanRead. Write emits the get element only
        /// when this is true.
        /// </summary>
        public bool AllowStore
        {
            get { return _canRead; }
        }
        #endregion

        public ReferenceEventProperty()
        {

        }

        /// <summary>
        /// The type information objects are cloned so the copy owns its own, and the retrieve and
        /// store settings go through CloneTo. _isBeforeProperty is copied directly because it is
        /// not part of the saved content.
        /// </summary>
        public override T Clone<T>()
        {
            var result = base.Clone<ReferenceEventProperty>();
            result.Name = Name;
            result.CanWrite = CanWrite;
            result.CanRead = CanRead;

            if (_declarationType != null)
                result.DeclarationType = DeclarationType.Clone<RuntimeTypeInformation>();
            if (_containingType != null)
                result.ContainingType = ContainingType.Clone<RuntimeTypeInformation>();

            this.CloneTo(result);

            result.IsField = IsField;
            result.IsStatic = IsStatic;
            result._isBeforeProperty = _isBeforeProperty;

            return result as T;
        }

        /// <summary>
        /// Name, types and bindings are written only when set. The four flags are always written,
        /// so loading restores them even when they are false.
        /// </summary>
        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            base.OnSave(content);

            if (!String.IsNullOrEmpty(_name))
                content.SetProperty("Name", _name);
            if (_declarationType != null)
                content.SetProperty("DeclarationType", _declarationType);
            if (_containingType != null)
                content.SetProperty("ContainingType", _containingType);
            this.SaveInstanceFieldStorage(content);

            content.SetProperty("CanWrite", CanWrite);
            content.SetProperty("CanRead", CanRead);
            content.SetProperty("IsField", IsField);
            content.SetProperty("IsStatic", IsStatic);
        }

        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            base.OnLoad(content);

            if (content.HasProperty("Name"))
                Name = content.GetPropertyAsString("Name");

            if (content.HasProperty("CanWrite"))
                CanWrite = content.GetPropertyAsBoolean("CanWrite");
            if (content.HasProperty("CanRead"))
                CanRead = content.GetPropertyAsBoolean("CanRead");

            if (content.HasProperty("IsField"))
                IsField = content.GetPropertyAsBoolean("IsField");
            if (content.HasProperty("IsStatic"))
                IsStatic = content.GetPropertyAsBoolean("IsStatic");

            // The type objects are assigned to the fields directly, so no change notification is
            // raised for them. The explicit cast throws if the stored object is not a
            // RuntimeTypeInformation.
            if (content.HasProperty("DeclarationType"))
                _declarationType = (RuntimeTypeInformation)content.GetPropertyAsPersistableObject("DeclarationType");
            if (content.HasProperty("ContainingType"))
                _containingType = (RuntimeTypeInformation)content.GetPropertyAsPersistableObject("ContainingType");

            this.LoadInstanceFieldStorage(content);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && _declarationType != null)
            {
                _declarationType.Dispose();
                _containingType.Dispose();
            }
            base.Dispose(disposing);
        }

        internal bool _isBeforeProperty;
        /// <summary>
        /// Tells the base class which list this property lives in. It is the step's before or after
        /// list, chosen by the flag the collection sets, or null when the container is not a step.
        /// </summary>
        protected override System.Collections.IEnumerable ContainedList
        {
            get
            {
                if(Container is ReferenceEventStep)
                {
                    var step = Container as ReferenceEventStep;
                    if(_isBeforeProperty)
                        return step.BeforeProperties;
                    else
                        return step.AfterProperties;
                }
                return null;
            }
        }

        /// <summary>
        /// GetSetMethod and GetGetMethod without arguments return only public accessors. IsStatic
        /// therefore comes from the public setter if there is one, and otherwise from the public
        /// getter.
        /// </summary>
        public static ReferenceEventProperty FromPropertyInfo(System.Reflection.PropertyInfo propertyInfo)
        {
            return new ReferenceEventProperty()
            {
                Name = propertyInfo.Name,
                CanWrite = propertyInfo.CanWrite,
                CanRead = propertyInfo.CanRead,
                IsField = false,
                IsStatic = (propertyInfo.GetSetMethod() ?? propertyInfo.GetGetMethod()).IsStatic,
                DeclarationType = RuntimeTypeInformation.FromType(propertyInfo.PropertyType),
                ContainingType = RuntimeTypeInformation.FromType(propertyInfo.DeclaringType),
            };
        }

        /// <summary>
        /// Fields can always be read. Only readonly fields, whose IsInitOnly is true, are marked as
        /// not writable.
        /// </summary>
        public static ReferenceEventProperty FromFieldInfo(FieldInfo fieldInfo)
        {
            return new ReferenceEventProperty()
            {
                Name = fieldInfo.Name,
                CanWrite = !fieldInfo.IsInitOnly,
                CanRead = true,
                IsField = true,
                IsStatic = fieldInfo.IsStatic,
                DeclarationType = RuntimeTypeInformation.FromType(fieldInfo.FieldType),
                ContainingType = RuntimeTypeInformation.FromType(fieldInfo.DeclaringType),
            };
        }

        /// <summary>
        /// Emits up to two elements for this member. First comes a get element with a store child
        /// when its value is to be stored, then a set element with a retrieve child when a value is
        /// to be assigned to it. Both carry the member kind, declaring type, name and static flag.
        /// In each child a non-empty instance name takes precedence over a field binding. The name
        /// is written as the number ctx.GetInstance gives it, so equal names across all steps share
        /// one number.
        /// </summary>
        internal void Write(XmlGenerationContext ctx, bool isBefore)
        {
            if (AllowStore && Store != null)
            {
                ctx.Writer.WriteStartElement("get", ReferenceEvent.NamespaceUri);
                ctx.Writer.WriteAttributeString("on", IsField ? "field" : "property");
                ctx.Writer.WriteAttributeString("type", ContainingType.ToString());
                ctx.Writer.WriteAttributeString("name", Name);
                ctx.Writer.WriteAttributeString("static", XmlConvert.ToString(IsStatic));

                ctx.Writer.WriteStartElement("store", ReferenceEvent.NamespaceUri);
                if (!String.IsNullOrEmpty(StoreInstance))
                {
                    ctx.Writer.WriteAttributeString("instance", XmlConvert.ToString(ctx.GetInstance(StoreInstance)));
                }
                else if (StoreField != null && StoreField.Parts.Count > 0)
                {
                    string fieldRef = null;

                    // Because data fields behave a bit wonky when it comes to runtime data
                    // we extract the last data field and locate any array indexers (if there are some)
                    SolriVo field = StoreField;
                    SolriVoPart lastPart = field;
                    // Descends while each level has exactly one part. Example: a field whose
                    // single part is a SolriVo X, where X has one part P that is not a SolriVo,
                    // ends with lastPart P. A field with two parts at the top stops at once and
                    // uses the field itself.
                    while(field != null && field.Parts.Count == 1)
                    {
                        lastPart = field.Parts[0];
                        field = lastPart as SolriVo;
                    }

                    // The part reached must implement IRuntimeDataProvider; otherwise the cast
                    // throws.
                    fieldRef = ((SourceCode.Framework.Data.IRuntimeDataProvider)lastPart).GetSetRuntimeData();

                    ctx.Writer.WriteAttributeString("field", fieldRef);
                }
                ctx.Writer.WriteEndElement();

                ctx.Writer.WriteEndElement();
            }
            
            if (AllowRetrieve && Retrieve != null)
            {
                ctx.Writer.WriteStartElement("set", ReferenceEvent.NamespaceUri);
                ctx.Writer.WriteAttributeString("on", IsField ? "field" : "property");
                ctx.Writer.WriteAttributeString("type", ContainingType.ToString());
                ctx.Writer.WriteAttributeString("name", Name);
                ctx.Writer.WriteAttributeString("static", XmlConvert.ToString(IsStatic));

                ctx.Writer.WriteStartElement("retrieve", ReferenceEvent.NamespaceUri);
                if (!String.IsNullOrEmpty(RetrieveInstance))
                {
                    ctx.Writer.WriteAttributeString("instance", XmlConvert.ToString(ctx.GetInstance(RetrieveInstance)));
                }
                else if (RetrieveField != null && RetrieveField.Parts.Count > 0)
                {
                    // The field is first converted to the member's declared type, so an array
                    // member binds to a list of its element type. The converted field's get
                    // runtime data is then written as the field attribute.
                    string fieldRef = ((SourceCode.Framework.Data.IRuntimeDataProvider)RetrieveField.ConvertType(DeclarationType.CreateType())).GetGetRuntimeData();
                    ctx.Writer.WriteAttributeString("field", fieldRef);
                }
                ctx.Writer.WriteEndElement();

                ctx.Writer.WriteEndElement();
            }
        }
    }
}

using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.EnvironmentSettings;
using SourceCode.Workflow.Design.Interop;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Configuration;

namespace MelneLin
{
    /// <summary>
    /// StringTable
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("A94E65D0-032F-40eb-A102-7C0F16FF8A72")]
    [DefaultMember("Item")]
    public class StringTableClass : StringTable, IStringTable
    {
        /// <summary>
        /// Every member that reads or writes the environment goes through this manager, so it stays
        /// null when the public scripting constructor is used.
        /// </summary>
        EnvironmentSettingsManager _environmentSettingsManager;
        Hashtable _objectCache;
        PropertyTemplateClass _propertyTemplate;
        ProjectClass _project;

        /// <summary>
        /// StringTableClass default Constructor
        /// </summary>
        /// <remarks>For example this constructor is called when this class is used in a scripting environment, i.e. VBScript/JScript</remarks>
        public StringTableClass()
        {
        }

        /// <summary>
        /// Only this constructor creates the entry cache; with the public constructor, Item throws
        /// on the null cache.
        /// </summary>
        internal StringTableClass(EnvironmentSettingsManager environmentSettingsManager)
        {
            this._environmentSettingsManager = environmentSettingsManager;
            _objectCache = new Hashtable();
        }

        /// <summary>
        /// Add a new StringTableEntry with the specified Name and Value to this StringTable
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public virtual StringTableEntry Add(string Name, string Value)
        {
            if (this._environmentSettingsManager == null) throw new InvalidOperationException(Interop.MelneLin.Resources.InvalidOperationException_EnvServiceNotAvailable);
            if (string.IsNullOrEmpty(Name)) throw new ArgumentNullException("Name");
            
            // A name already present in the current environment is refused with an
            // ArgumentException, not overwritten.
            if (this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields.GetItemByName(Name) == null)
            {
                EnvironmentField field = null;
                try
                {
                    // The connect and the add are paired with Disconnect in finally, so the server
                    // link is released even when the field creation or the add throws.
                    this._environmentSettingsManager.ConnectToServer();
                    field = CreateNewMiscellaneousField(Name, Value);
                    this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields.Add(field);
                }
                finally
                {
                    this._environmentSettingsManager.Disconnect();
                }

                // The returned entry is the field that was just added, looked up by its name.
                string index = Name;
                return Item(index);
            }

            throw new ArgumentException(Interop.MelneLin.Resources.ArgumentException_KeyAlreadyExist);
        }

        /// <summary>
        /// Remove the StringTable Entry with the specified Index from this StringTable
        /// </summary>
        /// <param name="Index"></param>
        public virtual void Remove(object Index)
        {
            EnvironmentField field = null;

            // Indexes other than int or string leave the field null and nothing is removed; an
            // unknown name is ignored the same way.
            if (Index is int)
            {
                field = this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields[(int)Index];
            }
            else if (Index is string)
            {
                field = this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields.GetItemByName((string)Index);
            }

            if (field != null)
            {
                this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields.Remove(field);
            }
        }

        /// <summary>
        /// Create a new misc. environment field
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private EnvironmentField CreateNewMiscellaneousField(string name, string value)
        {
            EnvironmentField newField = null;

            // The new field is cloned from the registered miscellaneous field type, and null comes
            // back when no such type is found.
            newField = this._environmentSettingsManager.EnvironmentFieldTypes.GetFieldByType(typeof(MiscellaneousField)).Clone<EnvironmentField>();
            if (newField != null)
            {
                // Each new field gets a fresh GUID as its id, so two fields never share an id even
                // with the same name.
                newField.FieldId = Guid.NewGuid().ToString();
                newField.FieldName = name;
                newField.Value = value;
            }

            return newField;
        }

        /// <summary>
        /// Returns StringTable Entry for the specified Index
        /// </summary>
        public virtual StringTableEntry Item(object Index)
        {
            EnvironmentField field = null;

            if (Index is int)
            {
                field = this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields[(int)Index];
            }
            else if (Index is string)
            {
                field = this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields.GetItemByName((string)Index);
            }

            StringTableEntryClass entry = null;

            if (field == null)
                return null;

            // Wrappers are cached per field so repeated lookups of one field return the same
            // object to the script.
            if (this._objectCache.ContainsKey(field))
            {
                entry = this._objectCache[field] as StringTableEntryClass;
            }
            else
            {
                entry = new StringTableEntryClass(field);
                this._objectCache[field] = entry;
            }

            return entry;
        }


        /// <summary>
        /// Set or Retrieve the number of Strings in this StringTable
        /// </summary>
        public virtual int Count
        {
            get { return this._environmentSettingsManager.CurrentEnvironment.EnvironmentFields.Count; }
            // Count is derived from the environment, so the setter discards its value.
            set { }
        }

        /// <summary>
        /// Set or Retrieve the Project this StringTable is owned by
        /// </summary>
        public virtual Project Project
        {
            get
            {
                if (this._project == null)
                {
                    this._project = new ProjectClass();
                }
                return this._project;
            }
            set { }
        }

        /// <summary>
        /// Set or Retrieve the PropertyTemplate for this StringTable
        /// </summary>
        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                if (this._propertyTemplate == null)
                {
                    this._propertyTemplate = new PropertyTemplateClass();
                }
                return this._propertyTemplate;
            }
            set { }
        }
    }
}

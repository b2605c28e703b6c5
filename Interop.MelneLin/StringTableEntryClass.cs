using System;
using System.Runtime.InteropServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// StringTableEntry
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B3B6E44E-0233-45df-89E1-AF19C06E612B")]
    public class StringTableEntryClass : StringTableEntry, IStringTableEntry
    {
        EnvironmentField _environmentField;

        /// <summary>
        /// StringTableEntryClass default Constructor
        /// </summary>
        /// <remarks>For example this constructor is called when this class is used in a scripting environment, i.e. VBScript/JScript</remarks>
        public StringTableEntryClass()
        {
        }

        /// <summary>
        /// The entry only reads through to the field; both setters discard their values, so changes
        /// cannot be made through an entry.
        /// </summary>
        public StringTableEntryClass(EnvironmentField environmentField)
        {
            this._environmentField = environmentField;
        }

        /// <summary>
        /// Set or Retrieve the Name Attribute of the StringTableEntry
        /// </summary>
        public virtual string Name
        {
            get { return this._environmentField.FieldName; }
            set { }
        }

        /// <summary>
        /// Set or Retrieve the Value Attribute of the StringTableEntry
        /// </summary>
        public virtual string Value
        {
            get{return this._environmentField.Value;}
            set{}

        }
    }
}

/*
 * Represents a property template with four string values (assembly path, data, name and type), in
 * one of two modes chosen by the constructor. The internal constructor sets _browseOnly and keeps
 * the values in its own fields, which start empty. The public constructor clears the flag and
 * forwards every get and set to an InteropPropertyTemplate. Each property checks the flag on every
 * access.
 */
namespace MelneLin
{
    using System;
    using SourceCode.Workflow.Design.Interop;

    public class PropertyTemplateClass : PropertyTemplate, IPropertyTemplate
    {
        private String _assemblyPath;
        private String _data;
        private String _name;
        private String _type;
        private InteropPropertyTemplate _interopPropertyTemplate;
        private Boolean _browseOnly;

        /// <summary>
        /// Local mode: values start as empty strings, change only through the setters, and are
        /// written nowhere else.
        /// </summary>
        internal PropertyTemplateClass()
        {
            _interopPropertyTemplate = null;

            _assemblyPath = String.Empty;
            _data = String.Empty;
            _type = String.Empty;
            _name = String.Empty;

            _browseOnly = true;
        }

        /// <summary>
        /// Forwarding mode: the local fields stay null and are not read, because the flag sends
        /// every access to interopPropertyTemplate; if that template is null, every access throws
        /// NullReferenceException.
        /// </summary>
        public PropertyTemplateClass(InteropPropertyTemplate interopPropertyTemplate)
        {
            _browseOnly = false;
            _interopPropertyTemplate = interopPropertyTemplate;
        }

        #region IPropertyTemplate Members

        public virtual string AssemblyPath
        {
            get
            {
                if (!_browseOnly) return _interopPropertyTemplate.AssemblyPath;
                return _assemblyPath;
            }
            set
            {
                if (!_browseOnly) _interopPropertyTemplate.AssemblyPath = value;
                else _assemblyPath = value;
            }
        }

        public virtual string Data
        {
            get
            {
                if (!_browseOnly) return _interopPropertyTemplate.Data;
                return _data;
            }
            set
            {
                if (!_browseOnly) _interopPropertyTemplate.Data = value;
                else _data = value;
            }
        }

        public virtual string Name
        {
            get
            {
                if (!_browseOnly) return _interopPropertyTemplate.Name;
                return _name;
            }
            set
            {
                if (!_browseOnly) _interopPropertyTemplate.Name = value;
                else _name = value;
            }
        }

        public virtual string Type
        {
            get
            {
                if (!_browseOnly) return _interopPropertyTemplate.Type;
                return _type;
            }
            set
            {
                if (!_browseOnly) _interopPropertyTemplate.Type = value;
                else _type = value;
            }
        }

        #endregion IPropertyTemplate Members
    }
}

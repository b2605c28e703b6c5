using System;
using System.Runtime.InteropServices;
using SourceCode.Configuration;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// Template
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FD7BAF41-F05E-48f4-99EE-60A54B024FA2")]
    public class TemplateClass : Template, ITemplate
    {
        InteropTemplate _interopTemplate;

        Application _application;

        /// <summary>
        /// TemplateClass Constructor
        /// </summary>
        internal TemplateClass()
        {
            // A template made with this constructor holds its own fresh InteropTemplate, which is
            // what TemplatesClass fills when it copies a registered template.
            _interopTemplate = new InteropTemplate();
        }

        /// <summary>
        /// TemplateClass Constructor
        /// </summary>
        internal TemplateClass(InteropTemplate interopTemplate)
        {
            this._interopTemplate = interopTemplate;
        }

        /// <summary>
        /// Set or get the Application this Template is a part of
        /// </summary>
        public virtual Application Application
        {
            get 
            {
                // The Application is created on first read and then reused; the setter discards
                // any assigned value.
                if (this._application == null)
                {
                    this._application = new ApplicationClass();
                }
                return _application;
            }
            set { }
        }

        /// <summary>
        /// Set or get the AssemblyPath of this Template
        /// </summary>
        public virtual string AssemblyPath
        {
            get
            {
                return this._interopTemplate.AssemblyPath;
            }
            set
            {
                this._interopTemplate.AssemblyPath = value;
            }
        }

        /// <summary>
        /// Set or get the Data of this Template
        /// </summary>
        public virtual string Data
        {
            get
            {
                return this._interopTemplate.Data;
            }
            set
            {
                this._interopTemplate.Data = value;
            }
        }

        /// <summary>
        /// Set or get the Description of this Template
        /// </summary>
        public virtual string Description
        {
            get
            {
                return this._interopTemplate.Description;
            }
            set
            {
                this._interopTemplate.Description = value;
            }
        }

        /// <summary>
        /// Set or get the Name of this Template
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _interopTemplate.Name;

            }
            set
            {
                this._interopTemplate.Name = value;
            }
        }

        /// <summary>
        /// Set or get the TemplateGroup this Template is part of
        /// </summary>
        public virtual TemplateGroup TemplateGroup
        {
            get
            {
                // Each read returns a new empty group object, and assigned groups are discarded.
                return new TemplateGroupClass();
            }
            set
            {
            }
        }

        /// <summary>
        /// Sets or returns the type.
        /// </summary>
        public virtual string Type
        {
            get { return this._interopTemplate.Type; }
            set { this._interopTemplate.Type = value; }
        }
    }
}

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using SourceCode.Configuration;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// Templates
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C41DB139-45C4-4858-84E6-B286EE7A7F3F")]
    [DefaultMember("Item")]
    public class TemplatesClass: Templates, ITemplates
    {
        SourceCode.Configuration.TemplateCollection _templates;

        /// <summary>
        /// TemplatesClass default Constructor
        /// </summary>
        public TemplatesClass()
        {
        }

        /// <summary>
        /// Only this constructor sets the collection; with the public constructor, Count returns 0
        /// but Item throws on the null collection.
        /// </summary>
        public TemplatesClass(TemplateCollection templates)
        {
            this._templates = templates;
        }

        /// <summary>
        /// Add a new Template with the specified Name
        /// </summary>
        /// <param name="Name"></param>
        public virtual Template Add(string Name)
        {
            // Add and Remove do nothing; Add always returns null.
            return null;
        }

        /// <summary>
        /// Returns Template for the specified Index
        /// </summary>
        public virtual Template Item(object Index)
        {
            RegisteredTemplate registeredTemplate = null;

            if (Index is int)
            {
                registeredTemplate = this._templates[(int)Index];
            }
            else if (Index is string)
            {
                // Lookups yielding no registered template return null instead of throwing, as do
                // index types other than int or string.
                registeredTemplate = this._templates[Index.ToString()];
            }

            TemplateClass template = null;

            if (registeredTemplate != null)
            {
                // The result is a detached copy, so property changes made through it do not reach
                // the registered template.
                template = new TemplateClass();
                template.AssemblyPath = registeredTemplate.AssemblyPath;
                template.Description = registeredTemplate.Description;
                template.Name = registeredTemplate.Name;
                template.Type = registeredTemplate.Type;
            }
            
            return template;
        }


        /// <summary>
        /// Remove the Template with the specified Index
        /// </summary>
        /// <param name="Index"></param>
        public virtual void Remove(object Index)
        {
        }

        /// <summary>
        /// Set or Retrieve the number of Templates in this Templates collection
        /// </summary>
        public virtual int Count
        {
            get
            {
                if (_templates != null)
                {
                    return _templates.Count;
                }

                return 0;
            }
            set
            {
            }
        }
    }
}

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using SourceCode.Workflow.Design.Interop;
using SourceCode.Configuration;

namespace MelneLin
{
    /// <summary>
    /// TemplateGroups
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("063D6A56-B238-4b43-B954-C84F56A91A2B")]
    [DefaultMember("Item")]
    public class TemplateGroupsClass : TemplateGroups, ITemplateGroups
    {
        /// <summary>
        /// TemplateGroupsClass default Constructor
        /// </summary>
        public TemplateGroupsClass()
        {
        }

        /// <summary>
        /// Add a new TemplateGroup with the specified Name
        /// </summary>
        /// <param name="Name"></param>
        public virtual TemplateGroup Add(string Name)
        {
            // Every member of this collection throws, so scripts must not rely on template groups.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns TemplateGroup for the specified Index
        /// </summary>
        public virtual TemplateGroup Item(object Index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Remove the TemplateGroup with the specified Index
        /// </summary>
        /// <param name="Index"></param>
        public virtual void Remove(object Index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Set or Retrieve the number of TemplateGroups in this TemplateGroups collection
        /// </summary>
        public virtual int Count
        {
            get{throw new Exception("The method or operation is not implemented.");}
            set{throw new Exception("The method or operation is not implemented.");}
        }
    }
}

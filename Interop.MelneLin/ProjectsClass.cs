namespace MelneLin
{
    using System;
    using System.Collections;
    using SourceCode.Framework;

    /// <summary>
    /// Lists the environment's projects and hands out one wrapper per project.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class ProjectsClass : Projects, IProjects
    {
        private IEnvironment _authoringEnvironment;

        // Since COM doesn't support object equality (==), implement a hash-table to cache objects
        // This stops Envision from crashing when objects are compared.
        private Hashtable _objectCache;

        internal ProjectsClass()
        {
        }

        internal ProjectsClass(IEnvironment authoringEnvironment)
        {
            _authoringEnvironment = authoringEnvironment;
        }

        private Hashtable objectCache
        {
            get
            {
                if (_objectCache == null)
                {
                    _objectCache = new Hashtable();
                }

                return _objectCache;
            }
        }

        /// <summary>
        /// Not supported - Use ProjectsClass.Item(int) or ProjectsClass.Item(StringName)
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public virtual Project AddExisting(string FileName)
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        /// <summary>
        /// Not supported - Use ProjectsClass.Item(int) or ProjectsClass.Item(StringName)
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Path"></param>
        /// <param name="Language"></param>
        /// <returns></returns>
        public virtual Project AddNew(string Name, string Path, EnumLanguage Language)
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        public virtual Project Item(object Index)
        {
            SourceCode.Framework.IProject iProject;

            // process input type
            if (Index is string)
            {
                // Looks up by project name or by zero-based position. Any other type throws.
                iProject = _authoringEnvironment.Projects[(string)Index];
            }
            else if (Index is int)
            {
                iProject = _authoringEnvironment.Projects[(int)Index];
            }
            else
            {
                throw new Exception("Invalid index.");
            }

            // process runtime data item
            Project project = null;
            if (iProject == null)
                return null;

            // Returns the cached wrapper so that COM clients comparing projects see the same
            // object. The cache lasts as long as this collection.
            if (objectCache.ContainsKey(iProject))
            {
                project = (Project)objectCache[iProject];
            }
            else
            {
                project = new ProjectClass(iProject);

                // cache this item for later reuse
                objectCache[iProject] = project;
            }

            return project;
        }

        /// <summary>
        /// Not supported - Use ProjectsClass.Item(int) or ProjectsClass.Item(StringName)
        /// </summary>
        /// <param name="Index"></param>
        public virtual void Remove(object Index)
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        public virtual Int32 Count
        {
            get
            {
                // the author has not provided us with an environment service
                if (_authoringEnvironment == null)
                {
                    // Returns zero when no environment was supplied, which is the case with the
                    // parameterless constructor.
                    return 0;
                }

                return _authoringEnvironment.Projects.Count;
            }

            set
            {
                // NOT SUPPORTED
            }
        }
    }
}

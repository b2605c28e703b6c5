/*
 * Exposes the assembly references of a workflow process as IReferences, working on the process's
 * reference collection, which ProjReferences fetches on first use. Add builds an AssemblyReference
 * from a name or full name and inserts it unless a reference with the same name already exists.
 * Item and Remove accept a position, or an assembly name with or without '.dll', and Item returns
 * a new ReferenceClass copy on each call. ReferenceFolder gives the folder used to turn a bare
 * file name into a path.
 */
namespace MelneLin
{
    using System;
    using System.IO;
    using SourceCode.Configuration;
    using SourceCode.Framework;
    using SourceCode.ProjectSystem;
    using SourceCode.Workflow.Authoring;

    [System.Reflection.DefaultMember("Item")]
    public class ReferencesClass : References, IReferences
    {
        /// <summary>
        /// Null when built with the parameterless constructor; Add then returns null.
        /// </summary>
        private SourceCode.Workflow.Authoring.Process _process;
        private PropertyTemplate _propertyTemplate;
        private IReferenceCollection _references;

        internal ReferencesClass()
        {
        }

        internal ReferencesClass(SourceCode.Workflow.Authoring.Process process)
        {
            // A local-mode template, returned by the public PropertyTemplate property.
            _propertyTemplate = new PropertyTemplateClass();
            _process = process;
        }

        #region IReferences Members

        /// <summary>
        /// Returns null when there is no process. When a reference with the same name already
        /// exists, nothing is inserted, but a ReferenceClass for the newly built, uninserted
        /// reference is still returned.
        /// </summary>
        public Reference Add(string Name, string FullName, bool GlobalAssemblyCache)
        {
            Reference reference = null;

            if (_process != null)
            {
                SourceCode.ProjectSystem.Reference prRef;

                if (GlobalAssemblyCache)
                {
                    string strPath = string.Empty;

                    // For a cache reference, FullName wins over Name. Example: Name 'System.Data'
                    // with an empty FullName gives the path 'System.Data', which AssemblyReference
                    // treats as a cache reference because it has no slash and no .dll, .exe or
                    // proj ending; a Name ending in '.dll' would be treated as a file instead.
                    if (!string.IsNullOrEmpty(FullName))
                    {
                        strPath = FullName;
                    }
                    else
                    {
                        strPath = Name;
                    }

                    prRef = new AssemblyReference(strPath);

                    // Duplicates are judged by the reference's Name; a ReferenceCollection matches
                    // that name without regard to case.
                    if (!ProjReferences.Contains(prRef.Name))
                    {
                        ProjReferences.Add(prRef);
                    }
                }
                else
                {
                    string strPath = null;

                    if (!string.IsNullOrEmpty(FullName))
                    {
                        // If we get a fullname then set a path.
                        strPath = FullName;
                    }
                    else
                    {
                        // MSBuild crashes if you pass empty strings, so try to generate
                        // it from ReferenceFolder.
                        strPath = System.IO.Path.Combine(ReferenceFolder, Name);
                    }

                    // Example: Name 'Foo.dll' with no FullName gives ReferenceFolder combined with
                    // 'Foo.dll', and the reference's Name is then 'Foo', which is what the
                    // duplicate check and Item use.
                    prRef = new AssemblyReference(strPath);

                    if (!ProjReferences.Contains(prRef.Name))
                    {
                        ProjReferences.Add(prRef);
                    }
                }

                reference = new ReferenceClass(prRef);
            }

            return reference;
        }

        /// <summary>
        /// Fetched from _process once and cached; this needs the process-backed constructor,
        /// because _process is dereferenced without a check.
        /// </summary>
        private IReferenceCollection ProjReferences
        {
            get
            {
                if (_references == null)
                {
                    _references = _process.References;
                }

                return _references;
            }
        }

        public virtual Reference Item(object Index)
        {
            // Gets the collection object
            SourceCode.Framework.IReference reference = null;

            if (Index is string)
            {
                try
                {
                    string strIndex = Index as string;

                    // Strips a trailing '.dll' in any case, so 'Foo.DLL' and 'Foo' find the same
                    // reference, matching the extension-free Name of file references.
                    if (strIndex.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                    {
                        strIndex = strIndex.Substring(0, strIndex.Length - 4);
                    }

                    reference = ProjReferences[strIndex];
                }
                catch (System.Collections.Generic.KeyNotFoundException)
                {
                    // A collection that throws KeyNotFoundException for a missing name produces
                    // the same message as one that returns null.
                    throw new Exception("Assembly not found.");
                }
            }
            else if (Index is int)
            {
                reference = ProjReferences[(int)Index];
            }
            else
            {
                throw new Exception(Interop.MelneLin.Resources.InvalidIndexExceptionMessage);
            }

            Reference resultReference = null;

            if (reference == null)
            {
                throw new Exception("Assembly not found.");
            }

            if (reference != null)
            {
                resultReference = new ReferenceClass();

                // Cache references keep their full name, and Name is the path as given, so
                // 'System.Data' stays 'System.Data'.
                if (reference.GlobalAssemblyCache)
                {
                    resultReference.FullName = reference.FullName;
                    resultReference.Name = Path.GetFileName(reference.Path);
                    resultReference.GlobalAssemblyCache = true;
                }
                else if (reference is ProjectReference)
                {
                    // Project references report their path as FullName and the project file name
                    // as Name.
                    if (reference is ProjectReference)
                    {
                        resultReference.FullName = reference.Path;
                        resultReference.Name = Path.GetFileName(reference.Path);
                        resultReference.GlobalAssemblyCache = reference.GlobalAssemblyCache;
                    }
                }
                else
                {
                    // File references: FullName is the path, and Name gets '.dll' added when it is
                    // missing, so 'Foo' becomes 'Foo.dll'.
                    resultReference.FullName = reference.Path;

                    if (!reference.Name.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                    {
                        resultReference.Name = reference.Name + ".dll";
                    }
                    else
                    {
                        resultReference.Name = reference.Name;
                    }

                    resultReference.GlobalAssemblyCache = reference.GlobalAssemblyCache;
                }
            }

            return resultReference;
        }

        /// <summary>
        /// A string is stripped of '.dll' as in Item, and a name that finds nothing is ignored; any
        /// non-string index is unboxed as int, so other types throw InvalidCastException.
        /// </summary>
        public virtual void Remove(object Index)
        {
            if (Index is string)
            {
                string strIndex = Index as string;

                if (strIndex.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                {
                    strIndex = strIndex.Substring(0, strIndex.Length - 4);
                }

                SourceCode.Framework.IReference reference = null;

                reference = ProjReferences[strIndex];

                if (reference != null)
                {
                    ProjReferences.Remove(reference);
                }
            }
            else
            {
                ProjReferences.RemoveAt((int)Index);
            }
        }

        public virtual Int32 Count
        {
            get
            {
                return ProjReferences.Count;
            }

            set
            {
                // NOT SUPPORTED
            }
        }

        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                return _propertyTemplate;
            }

            set
            {
                _propertyTemplate = value;
            }
        }

        public virtual string ReferenceFolder
        {
            get
            {
                // Uses the folder of the templates configuration file when that setting is
                // non-empty and the folder exists, and the configuration folder otherwise; for
                // example, a templates file in 'C:\Cfg' yields 'C:\Cfg' only if that directory
                // exists.
                if (string.IsNullOrEmpty(ConfigurationManager.TemplatesConfigFile))
                {
                    return ConfigurationManager.ConfigurationFolder;
                }
                else
                {
                    string bins = Path.GetDirectoryName(ConfigurationManager.TemplatesConfigFile);
                    if (!Directory.Exists(bins))
                    {
                        return ConfigurationManager.ConfigurationFolder;
                    }
                    else
                    {
                        return bins;
                    }
                }
            }

            set
            {
                // NOT Supported
            }
        }

        #endregion IReferences Members

        #region IReferences Members

        /// <summary>
        /// These explicit members pass calls made through IReferences on to the public members of
        /// the same name.
        /// </summary>
        Reference IReferences.Add(string Name, string FullName, bool GlobalAssemblyCache)
        {
            return this.Add(Name, FullName, GlobalAssemblyCache);
        }

        Reference IReferences.Item(object Index)
        {
            return this.Item(Index);
        }

        void IReferences.Remove(object Index)
        {
            this.Remove(Index);
        }

        int IReferences.Count
        {
            get
            {
                return this.Count;
            }
            set
            {
                //NOT SUPPORTED
            }
        }

        /// <summary>
        /// Unlike the public PropertyTemplate property, which returns the stored template, access
        /// through the IReferences interface throws on both get and set.
        /// </summary>
        PropertyTemplate IReferences.PropertyTemplate
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        string IReferences.ReferenceFolder
        {
            get
            {
                return this.ReferenceFolder;
            }
            set
            {
                //NOT SUPPORTED
            }
        }
        #endregion
    }
}

/*
 * Exposes the imports of an authoring process as a collection, but only when that process is an
 * InteropProcess; otherwise the collection reads as empty and Add and Remove change nothing on the
 * process. Items come back as new ImportClass objects holding a copy of the import's name, so they
 * are detached snapshots. String lookups and removals scan the imports and match names without
 * regard to case, while int indexes go straight to the underlying collection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Principal;
using System.Security.Permissions;

namespace MelneLin
{
    [Guid("FFA799F1-0BA4-4EA1-9FE7-8528AF6AE32A"), ClassInterface(ClassInterfaceType.None)]
    [System.Reflection.DefaultMember("Item"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class ImportsClass : Imports, IImports
    {
        private PropertyTemplate _propertyTemplate;
        private SourceCode.Workflow.Authoring.Process _authoringProcess;

        public ImportsClass() { }
        public ImportsClass(SourceCode.Workflow.Authoring.Process authoringProcess)
        {
            _authoringProcess = authoringProcess;
        }

        /// <summary>
        /// The as cast yields null for a process of any other type, and also after the
        /// parameterless constructor; every member that uses this property checks it for null
        /// first.
        /// </summary>
        private SourceCode.Workflow.Design.Interop.InteropProcess InteropProcess
        {
            get { return _authoringProcess as SourceCode.Workflow.Design.Interop.InteropProcess; }
        }

        #region Imports Members

        /// <summary>
        /// The returned ImportClass is built apart from the InteropImport added to the process, so
        /// renaming it later does not rename the stored import.
        /// </summary>
        public virtual Import Add(string Name)
        {
            if (InteropProcess != null)
            {
                InteropProcess.Imports.Add(new SourceCode.Workflow.Design.Interop.InteropImport(Name));
            }
            var importClass = new ImportClass();
            importClass.Name = Name;
            return importClass;
        }

        public virtual Import Item(object Index)
        {
            // Without an InteropProcess any Index returns an empty ImportClass, whereas an
            // unmatched name on a real process returns null.
            if(InteropProcess == null)
            {
                return new ImportClass();
            }
            if (Index is string)
            {
                foreach (SourceCode.Workflow.Design.Interop.InteropImport interopImport in InteropProcess.Imports)
                {
                    // With ignoreCase true, a request for "System.Data" matches an import stored
                    // as "system.data", and the first match in collection order wins.
                    if (String.Compare(interopImport.Name, (string)Index, true) == 0)
                    {
                        return new ImportClass(interopImport.Name);
                    }
                }
                return null;
            }
            else if (Index is int)
            {
                return new ImportClass(InteropProcess.Imports[(int)Index].Name);
            }
            return null;
        }

        public virtual void Remove(object Index)
        {
            if(InteropProcess == null)
            {
                return;
            }
            if (Index is string)
            {
                foreach (SourceCode.Workflow.Design.Interop.InteropImport interopImport in InteropProcess.Imports)
                {
                    // Only the first case-insensitive match is removed, and the break ends the
                    // foreach right after the collection changes, so enumeration does not continue
                    // over a modified collection.
                    if (String.Compare(interopImport.Name, Index as string, true) == 0)
                    {
                        InteropProcess.Imports.Remove(interopImport);
                        break;
                    }
                }
            }
            else if (Index is int)
            {
                InteropProcess.Imports.RemoveAt((int)Index);
            }
        }

        #endregion
        #region IImports Members

        public virtual int Count
        {
            get
            {
                if (InteropProcess != null)
                {
                    return InteropProcess.Imports.Count;
                }
                return 0;
            }
            set
            {
                
            }
        }
        #endregion
        #region IImports Members


        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                // Built once on first read and reused, so every caller shares the same template
                // instance for this collection.
                if(_propertyTemplate == null)
                {
                    _propertyTemplate = new PropertyTemplateClass();
                }
                return _propertyTemplate;
            }
            set
            {
                
            }
        }

        #endregion
    }
}

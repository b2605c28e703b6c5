using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SourceCode.Framework;

namespace SourceCode.ProjectSystem
{
    /// <summary>
    /// An assembly a project or a process is built against, saved with its owner: the path it
    /// was given (a file, or an assembly name for one from the global assembly cache) and the
    /// assembly's full name.
    /// </summary>
    public abstract class Reference : PersistableObject, IReference
    {
        private string _path;
        private string _fullName;
        private bool _copyLocal;

        protected Reference()
        {
        }

        protected Reference(string path)
        {
            _path = path;
            _fullName = ReadFullName(path);
            _copyLocal = !GlobalAssemblyCache;
        }

        /// <summary>The name of the assembly the path names.</summary>
        protected abstract string ReadFullName(string path);

        public string Path
        {
            get { return _path; }
        }

        public string FullName
        {
            get { return _fullName; }
        }

        /// <summary>The assembly name without version: the file name without extension, or the simple name of a full name.</summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(_path))
                    return _path;
                if (GlobalAssemblyCache)
                    return _path.Split(',')[0].Trim();
                return System.IO.Path.GetFileNameWithoutExtension(_path);
            }
        }

        /// <summary>True when the path is an assembly name rather than a file.</summary>
        public bool GlobalAssemblyCache
        {
            get
            {
                return !string.IsNullOrEmpty(_path) && _path.IndexOfAny(new[] { '\\', '/' }) < 0
                    && !_path.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !_path.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                    && !_path.EndsWith("proj", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>Whether the build copies the assembly beside its output; by default only for file references.</summary>
        public bool CopyLocal
        {
            get { return _copyLocal; }
            set { OnNotifyPropertyChanged("CopyLocal", ref _copyLocal, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Path", _path);
            content.SetProperty("FullName", _fullName);
            content.SetProperty("CopyLocal", _copyLocal);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Path"))
                _path = content.GetPropertyAsString("Path");
            if (content.HasProperty("FullName"))
                _fullName = content.GetPropertyAsString("FullName");
            if (content.HasProperty("CopyLocal"))
                _copyLocal = content.GetPropertyAsBoolean("CopyLocal");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            Reference reference = clone as Reference;
            if (reference != null)
            {
                reference._path = _path;
                reference._fullName = _fullName;
                reference._copyLocal = _copyLocal;
            }
            return clone;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A reference to an assembly file or to an assembly of the global assembly cache.</summary>
    public class AssemblyReference : Reference
    {
        protected AssemblyReference()
        {
        }

        public AssemblyReference(string path)
            : base(path)
        {
        }

        /// <summary>The full name read from the file when it exists; otherwise the path itself (an assembly name).</summary>
        protected override string ReadFullName(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    return AssemblyName.GetAssemblyName(path).FullName;
                }
                catch (BadImageFormatException)
                {
                }
            }
            return path;
        }
    }

    /// <summary>A reference to the assembly another code project of the solution builds.</summary>
    public class ProjectReference : Reference
    {
        protected ProjectReference()
        {
        }

        public ProjectReference(string path)
            : base(path)
        {
        }

        /// <summary>The project's AssemblyName, or the project file name without extension.</summary>
        protected override string ReadFullName(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                XElement name = XDocument.Load(path).Descendants().FirstOrDefault(e => e.Name.LocalName == "AssemblyName" && !string.IsNullOrEmpty(e.Value));
                if (name != null)
                    return name.Value;
            }
            return System.IO.Path.GetFileNameWithoutExtension(path);
        }
    }

    /// <summary>The references of a process or a code project, found by name without regard to case.</summary>
    public class ReferenceCollection : PersistableObjectList<Reference>, IReferenceCollection
    {
        public ReferenceCollection()
        {
        }

        public ReferenceCollection(PersistableObject parent)
            : base(parent)
        {
        }

        public Reference this[string name]
        {
            get { return this.FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        IReference IReferenceCollection.this[int index]
        {
            get { return this[index]; }
        }

        IReference IReferenceCollection.this[string name]
        {
            get { return this[name]; }
        }

        void IReferenceCollection.Add(IReference reference)
        {
            Add((Reference)reference);
        }

        void IReferenceCollection.Remove(IReference reference)
        {
            Remove((Reference)reference);
        }

        IEnumerator<IReference> IReferenceCollection.GetEnumerator()
        {
            foreach (Reference reference in this)
                yield return reference;
        }
    }

    /// <summary>
    /// A code project (.csproj, .vbproj) belonging to a project: its file and the assembly
    /// references kept in it.
    /// </summary>
    public class SubProject : ISubProject
    {
        private readonly ReferenceCollection _references = new ReferenceCollection();
        private XDocument _document;

        public SubProject(string fullFileName)
        {
            FullFileName = fullFileName;
            Name = System.IO.Path.GetFileNameWithoutExtension(fullFileName);
        }

        public string Name { get; set; }
        public string FullFileName { get; private set; }
        public IProject ParentProject { get; set; }

        public IReferenceCollection References
        {
            get { return _references; }
        }

        /// <summary>The assembly the build writes: bin/&lt;AssemblyName or project name&gt;.dll beside the project file.</summary>
        public string OutputPath
        {
            get
            {
                XElement name = _document == null ? null : _document.Descendants().FirstOrDefault(e => e.Name.LocalName == "AssemblyName" && !string.IsNullOrEmpty(e.Value));
                return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FullFileName), "bin", (name == null ? Name : name.Value) + ".dll");
            }
        }

        /// <summary>Reads the project file and its Reference and ProjectReference items.</summary>
        public void Load(string fullFileName)
        {
            FullFileName = fullFileName;
            _document = XDocument.Load(fullFileName);
            _references.Clear();
            string folder = System.IO.Path.GetDirectoryName(fullFileName);
            foreach (XElement item in _document.Descendants().Where(e => e.Name.LocalName == "Reference"))
            {
                XElement hint = item.Elements().FirstOrDefault(e => e.Name.LocalName == "HintPath");
                AssemblyReference reference = new AssemblyReference(hint == null ? (string)item.Attribute("Include") : System.IO.Path.Combine(folder, hint.Value));
                XElement isPrivate = item.Elements().FirstOrDefault(e => e.Name.LocalName == "Private");
                if (isPrivate != null)
                    reference.CopyLocal = string.Equals(isPrivate.Value, "true", StringComparison.OrdinalIgnoreCase);
                _references.Add(reference);
            }
            foreach (XElement item in _document.Descendants().Where(e => e.Name.LocalName == "ProjectReference"))
                _references.Add(new ProjectReference(System.IO.Path.Combine(folder, (string)item.Attribute("Include"))));
        }

        /// <summary>Writes the references into the project file in place of the ones it had.</summary>
        public void Save()
        {
            if (_document == null)
                throw new InvalidOperationException("The project is not loaded.");
            XNamespace ns = _document.Root.Name.Namespace;
            _document.Descendants().Where(e => e.Name.LocalName == "Reference" || e.Name.LocalName == "ProjectReference").ToList().ForEach(e => e.Remove());
            _document.Root.Elements().Where(e => e.Name.LocalName == "ItemGroup" && !e.HasElements).ToList().ForEach(e => e.Remove());
            XElement group = new XElement(ns + "ItemGroup");
            foreach (Reference reference in _references)
            {
                if (reference is ProjectReference)
                {
                    group.Add(new XElement(ns + "ProjectReference", new XAttribute("Include", reference.Path)));
                    continue;
                }
                XElement item = new XElement(ns + "Reference", new XAttribute("Include", reference.GlobalAssemblyCache ? reference.FullName : reference.Name));
                if (!reference.GlobalAssemblyCache)
                    item.Add(new XElement(ns + "HintPath", reference.Path));
                item.Add(new XElement(ns + "Private", reference.CopyLocal ? "True" : "False"));
                group.Add(item);
            }
            _document.Root.Add(group);
            _document.Save(FullFileName);
        }

        /// <summary>Drops what was read; Load reads it again.</summary>
        public void Unload()
        {
            _document = null;
            _references.Clear();
        }
    }
}

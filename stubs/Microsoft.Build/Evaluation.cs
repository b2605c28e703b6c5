// Stand-in for Microsoft.Build.Evaluation (Microsoft.Build.dll): an MSBuild project file loaded as XML,
// items added to it and written out; the members 018's legacy upgrade calls.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Build.Evaluation
{
    /// <summary>A project file: its XML, held by the global project collection until unloaded.</summary>
    public class Project
    {
        private readonly XDocument _document;

        public Project(XmlReader xmlReader)
        {
            _document = XDocument.Load(xmlReader);
            ProjectCollection.GlobalProjectCollection.LoadedProjects.Add(this);
        }

        /// <summary>Adds the item to the first item group holding items of its type, else to a new item group.</summary>
        public void AddItem(string itemType, string unevaluatedInclude)
        {
            XNamespace ns = _document.Root.Name.Namespace;
            XElement group = _document.Root.Elements(ns + "ItemGroup").FirstOrDefault(g => g.Elements(ns + itemType).Any());
            if (group == null)
                _document.Root.Add(group = new XElement(ns + "ItemGroup"));
            group.Add(new XElement(ns + itemType, new XAttribute("Include", unevaluatedInclude)));
        }

        public void Save(string path)
        {
            _document.Save(path);
        }
    }

    /// <summary>The projects loaded in the process.</summary>
    public class ProjectCollection
    {
        public static readonly ProjectCollection GlobalProjectCollection = new ProjectCollection();

        public ICollection<Project> LoadedProjects { get; } = new List<Project>();

        public void UnloadProject(Project project)
        {
            LoadedProjects.Remove(project);
        }
    }
}

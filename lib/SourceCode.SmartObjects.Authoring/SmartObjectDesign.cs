using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using SourceCode.Framework;

namespace SourceCode.SmartObjects.Authoring
{
    /// <summary>
    /// The definition as the content of a SmartObject file (.sodx) open in the studio's designer:
    /// it is sited in the designer, knows its project file, and holds the views the designer shows
    /// (a grid of its properties and methods, current from the start).
    /// </summary>
    [Designer("SourceCode.SmartObjects.VisualDesigners.SODDesigner, SourceCode.SmartObjects.VisualDesigners", typeof(IRootDesigner))]
    public partial class SmartObjectDefinition : IServiceProvider, IProjectFileContent
    {
        private List<SmartObjectView> _views;
        private SmartObjectView _currentView;

        public IProjectFile ProjectFile { get; set; }

        /// <summary>The path of the file holding the definition: its project file beside the project; null when it has none.</summary>
        public string FullFileName
        {
            get
            {
                if (ProjectFile == null)
                    return null;
                IProject project = ProjectFile.Project;
                return project == null ? ProjectFile.FileName : Path.Combine(Path.GetDirectoryName(project.FullFileName), ProjectFile.FileName);
            }
        }

        public List<SmartObjectView> Views
        {
            get
            {
                if (_views == null)
                {
                    _views = new List<SmartObjectView>();
                    // The view belongs to the definition once its rows are in: changes to it then mark the definition.
                    _currentView = new SmartObjectGridView(this);
                    _currentView.Container = this;
                    _views.Add(_currentView);
                }
                return _views;
            }
        }

        /// <summary>The view the designer shows: the grid unless another view was chosen.</summary>
        public SmartObjectView CurrentView
        {
            get { return Views.Count == 0 ? null : _currentView; }
            set { _currentView = value; }
        }

        /// <summary>The designer's services, through the site.</summary>
        public object GetService(Type serviceType)
        {
            return Site == null ? null : Site.GetService(serviceType);
        }

        /// <summary>The definition is saved as its SmartObject XML.</summary>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Definition", ToXml());
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Definition"))
                FromXml(content.GetPropertyAsString("Definition"));
        }
    }

    /// <summary>A view the SmartObject designer keeps of a definition.</summary>
    public abstract class SmartObjectView : View
    {
        protected SmartObjectView(SmartObjectDefinition definition)
        {
            Definition = definition;
        }

        public SmartObjectDefinition Definition { get; private set; }
    }

    /// <summary>A row of the grid standing for one property of the definition.</summary>
    public class SmartObjectGridViewProperty : PersistableObject
    {
        public SmartObjectGridViewProperty(SmartPropertyDefinition property)
        {
            Property = property;
        }

        public SmartPropertyDefinition Property { get; private set; }
    }

    /// <summary>A row of the grid standing for one method of the definition.</summary>
    public class SmartObjectGridViewMethod : PersistableObject
    {
        public SmartObjectGridViewMethod(SmartMethodDefinition method)
        {
            Method = method;
        }

        public SmartMethodDefinition Method { get; private set; }
    }

    /// <summary>
    /// The grid of the definition's properties and methods: one row each, in the definition's
    /// order. Refresh brings the rows in line with the definition, raising ItemAdded and
    /// ItemRemoved for each row that comes or goes.
    /// </summary>
    public class SmartObjectGridView : SmartObjectView
    {
        private readonly List<SmartObjectGridViewProperty> _properties = new List<SmartObjectGridViewProperty>();
        private readonly List<SmartObjectGridViewMethod> _methods = new List<SmartObjectGridViewMethod>();

        public SmartObjectGridView(SmartObjectDefinition definition)
            : base(definition)
        {
            Name = "GridView";
            Refresh();
        }

        public IList<SmartObjectGridViewProperty> GridViewProperties
        {
            get { return _properties.AsReadOnly(); }
        }

        public IList<SmartObjectGridViewMethod> GridViewMethods
        {
            get { return _methods.AsReadOnly(); }
        }

        public void Refresh()
        {
            Sync(_properties, Definition.Properties, p => p.Property, p => new SmartObjectGridViewProperty(p));
            Sync(_methods, Definition.Methods, m => m.Method, m => new SmartObjectGridViewMethod(m));
        }

        private void Sync<TRow, TItem>(List<TRow> rows, List<TItem> items, Func<TRow, TItem> itemOf, Func<TItem, TRow> create)
            where TRow : PersistableObject
        {
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                if (!items.Contains(itemOf(rows[i])))
                {
                    TRow row = rows[i];
                    rows.RemoveAt(i);
                    OnItemRemoved(row, i);
                }
            }
            for (int i = 0; i < items.Count; i++)
            {
                int at = rows.FindIndex(r => ReferenceEquals(itemOf(r), items[i]));
                if (at == i)
                    continue;
                if (at > i)
                {
                    TRow moved = rows[at];
                    rows.RemoveAt(at);
                    rows.Insert(i, moved);
                    continue;
                }
                TRow added = create(items[i]);
                added.Container = this;
                rows.Insert(i, added);
                OnItemAdded(added, i);
            }
        }
    }

    /// <summary>The commands of the SmartObject designer, which the studio's SmartObject ribbon sends.</summary>
    public static class StandardCommands
    {
        private static readonly Guid Group = new Guid("8c1f4b27-53d6-4e0a-b9f2-6a7d1e3c5b90");

        public static readonly CommandID Assosciations = new CommandID(Group, 1);
        public static readonly CommandID AdvancedMode = new CommandID(Group, 2);
        public static readonly CommandID SimpleMode = new CommandID(Group, 3);
        public static readonly CommandID AddProperty = new CommandID(Group, 4);
        public static readonly CommandID EditProperty = new CommandID(Group, 5);
        public static readonly CommandID RemoveProperty = new CommandID(Group, 6);
        public static readonly CommandID RemoveAllProperties = new CommandID(Group, 7);
        public static readonly CommandID MovePropertyUp = new CommandID(Group, 8);
        public static readonly CommandID MovePropertyDown = new CommandID(Group, 9);
        public static readonly CommandID Settings = new CommandID(Group, 10);
        public static readonly CommandID AddMethod = new CommandID(Group, 11);
        public static readonly CommandID EditMethod = new CommandID(Group, 12);
        public static readonly CommandID RemoveMethod = new CommandID(Group, 13);
        public static readonly CommandID RemoveMethods = new CommandID(Group, 14);
        public static readonly CommandID SmartBoxSettings = new CommandID(Group, 15);
        public static readonly CommandID CreateSmartBoxMethods = new CommandID(Group, 16);
        public static readonly CommandID HideToolBar = new CommandID(Group, 17);
        public static readonly CommandID HidePropertiesToolBar = new CommandID(Group, 18);
        public static readonly CommandID HideMethodToolBar = new CommandID(Group, 19);
    }
}

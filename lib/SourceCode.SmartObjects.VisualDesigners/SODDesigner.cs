using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using SourceCode.Framework;
using SourceCode.SmartObjects.Authoring;
using Commands = SourceCode.SmartObjects.Authoring.StandardCommands;

namespace SourceCode.SmartObjects.VisualDesigners
{
    /// <summary>
    /// The designer of a SmartObject definition, a Windows Forms control: the rows of its grid
    /// view (properties, methods) in two lists with their toolbars. The studio's ribbon runs its
    /// commands (ExecuteCommand); the selection of the lists is the designer's selection.
    /// </summary>
    public class SODDesigner : UserControl, IRootDesigner, IDesignerHostView
    {
        private readonly Dictionary<CommandID, Action> _commands = new Dictionary<CommandID, Action>();
        private readonly List<ToolStripButton> _buttons = new List<ToolStripButton>();
        private readonly ToolStrip _toolBar = new ToolStrip();
        private readonly ToolStrip _propertiesToolBar = new ToolStrip();
        private readonly ToolStrip _methodsToolBar = new ToolStrip();
        private readonly ListBox _properties = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, Name = "Properties" };
        private readonly ListBox _methods = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, Name = "Methods" };
        private Delegate _wpfKeyDown;
        private SmartObjectDefinition _definition;
        private SmartObjectGridView _grid;
        private bool _advanced;
        private bool _refreshing;

        public SODDesigner()
        {
            _commands[Commands.AdvancedMode] = delegate { _advanced = true; };
            _commands[Commands.SimpleMode] = delegate { _advanced = false; };
            _commands[Commands.HideToolBar] = delegate { _toolBar.Visible = false; };
            _commands[Commands.HidePropertiesToolBar] = delegate { _propertiesToolBar.Visible = false; };
            _commands[Commands.HideMethodToolBar] = delegate { _methodsToolBar.Visible = false; };
            _commands[Commands.AddProperty] = AddProperty;
            _commands[Commands.RemoveProperty] = delegate { RemoveProperties(SelectedProperties()); };
            _commands[Commands.RemoveAllProperties] = delegate { RemoveProperties(_definition.Properties.ToList()); };
            _commands[Commands.MovePropertyUp] = delegate { MoveProperty(-1); };
            _commands[Commands.MovePropertyDown] = delegate { MoveProperty(1); };
            _commands[Commands.AddMethod] = delegate { AddMethod(UniqueName(_definition.Methods, "Method"), "execute"); };
            _commands[Commands.RemoveMethod] = delegate { foreach (SmartMethodDefinition m in SelectedMethods()) _definition.Methods.Remove(m); };
            _commands[Commands.RemoveMethods] = delegate { _definition.Methods.Clear(); };
            _commands[Commands.CreateSmartBoxMethods] = CreateSmartBoxMethods;

            AddButton(_toolBar, "Advanced", Commands.AdvancedMode);
            AddButton(_toolBar, "Basic", Commands.SimpleMode);
            AddButton(_propertiesToolBar, "Add", Commands.AddProperty);
            AddButton(_propertiesToolBar, "Remove", Commands.RemoveProperty);
            AddButton(_propertiesToolBar, "Remove All", Commands.RemoveAllProperties);
            AddButton(_propertiesToolBar, "Move Up", Commands.MovePropertyUp);
            AddButton(_propertiesToolBar, "Move Down", Commands.MovePropertyDown);
            AddButton(_methodsToolBar, "Add", Commands.AddMethod);
            AddButton(_methodsToolBar, "Remove", Commands.RemoveMethod);
            AddButton(_methodsToolBar, "Remove All", Commands.RemoveMethods);
            AddButton(_methodsToolBar, "Create SmartBox Methods", Commands.CreateSmartBoxMethods);

            _properties.SelectedIndexChanged += delegate { SelectRows(); };
            _methods.SelectedIndexChanged += delegate { SelectRows(); };

            SplitContainer lists = new SplitContainer { Dock = DockStyle.Fill };
            lists.Panel1.Controls.Add(Section("Properties", _propertiesToolBar, _properties));
            lists.Panel2.Controls.Add(Section("Methods", _methodsToolBar, _methods));
            Controls.Add(lists);
            Controls.Add(_toolBar);
        }

        /// <summary>
        /// The studio's WPF key handlers. Kept for a WPF view of the definition; this Windows Forms
        /// designer raises none of them: its own toolbars run its commands.
        /// </summary>
        public new event System.Windows.Input.KeyEventHandler KeyDown
        {
            add { _wpfKeyDown = Delegate.Combine(_wpfKeyDown, value); }
            remove { _wpfKeyDown = Delegate.Remove(_wpfKeyDown, value); }
        }

        /// <summary>The studio's main window, owner of the windows the designer opens.</summary>
        public IntPtr ParentHandle { get; private set; }

        private void AddButton(ToolStrip toolBar, string text, CommandID command)
        {
            ToolStripButton button = new ToolStripButton(text) { Tag = command };
            button.Click += delegate { ExecuteCommand(new DesignerCommandId(command.Guid, command.ID), new ExecuteCommandEventArgs()); };
            toolBar.Items.Add(button);
            _buttons.Add(button);
        }

        private static Control Section(string title, ToolStrip toolBar, ListBox list)
        {
            GroupBox box = new GroupBox { Text = title, Dock = DockStyle.Fill };
            box.Controls.Add(list);
            box.Controls.Add(toolBar);
            return box;
        }

        #region Commands

        private List<SmartPropertyDefinition> SelectedProperties()
        {
            return _properties.SelectedItems.Cast<Row>().Select(r => ((SmartObjectGridViewProperty)r.Item).Property).ToList();
        }

        private List<SmartMethodDefinition> SelectedMethods()
        {
            return _methods.SelectedItems.Cast<Row>().Select(r => ((SmartObjectGridViewMethod)r.Item).Method).ToList();
        }

        private static string UniqueName<T>(NamedCollection<T> items, string baseName) where T : PersistableContainerObjectXmlTextSerializable
        {
            int n = 1;
            while (items.ContainsName(baseName + n))
                n++;
            return baseName + n;
        }

        private void AddProperty()
        {
            string name = UniqueName(_definition.Properties, "Property");
            _definition.Properties.Add(new SmartPropertyDefinition { Name = name, DisplayName = name, Type = "Text", Container = _definition });
        }

        /// <summary>Removes the properties, and their names from the methods that use them.</summary>
        private void RemoveProperties(List<SmartPropertyDefinition> properties)
        {
            foreach (SmartPropertyDefinition property in properties)
            {
                _definition.Properties.Remove(property);
                foreach (SmartMethodDefinition method in _definition.Methods)
                {
                    method.InputProperties.Remove(property.Name);
                    method.RequiredProperties.Remove(property.Name);
                    method.ReturnProperties.Remove(property.Name);
                }
            }
        }

        private void MoveProperty(int step)
        {
            List<SmartPropertyDefinition> selected = SelectedProperties();
            if (selected.Count != 1)
                return;
            int index = _definition.Properties.IndexOf(selected[0]);
            if (index + step < 0 || index + step >= _definition.Properties.Count)
                return;
            _definition.Properties.RemoveAt(index);
            _definition.Properties.Insert(index + step, selected[0]);
        }

        private SmartMethodDefinition AddMethod(string name, string type)
        {
            SmartMethodDefinition method = new SmartMethodDefinition { Name = name, DisplayName = name, Type = type, Container = _definition };
            _definition.Methods.Add(method);
            return method;
        }

        /// <summary>
        /// The methods of a SmartObject kept in the SmartBox store: Create, Load, Save, Delete and
        /// GetList over all its properties (the ones it has already are left as they are).
        /// </summary>
        private void CreateSmartBoxMethods()
        {
            List<string> names = _definition.Properties.Select(p => p.Name).ToList();
            string key = names.FirstOrDefault();
            foreach (string[] m in new[] { new[] { "Create", "create" }, new[] { "Load", "read" }, new[] { "Save", "update" }, new[] { "Delete", "delete" }, new[] { "GetList", "list" } })
            {
                if (_definition.Methods.ContainsName(m[0]))
                    continue;
                SmartMethodDefinition method = AddMethod(m[0], m[1]);
                if (m[1] == "create" || m[1] == "update" || m[1] == "list")
                    method.InputProperties.AddRange(names);
                else if (key != null)
                    method.InputProperties.Add(key);
                if ((m[1] == "read" || m[1] == "update" || m[1] == "delete") && key != null)
                    method.RequiredProperties.Add(key);
                if (m[1] != "delete")
                    method.ReturnProperties.AddRange(names);
            }
        }

        #endregion

        #region IDesignerHostView

        public bool ExecuteCommand(DesignerCommandId commandId, ExecuteCommandEventArgs e)
        {
            Action command = _commands.Where(c => c.Key.Equals(commandId)).Select(c => c.Value).FirstOrDefault();
            if (command == null || _definition == null)
                return false;
            command();
            _definition.SetModified();
            _grid.Refresh();
            ShowRows();
            QueryCommands();
            e.Handled = true;
            return true;
        }

        /// <summary>Enables the buttons that can act: removing and moving need rows, moving one selected property.</summary>
        public void QueryCommands()
        {
            foreach (ToolStripButton button in _buttons)
            {
                CommandID command = (CommandID)button.Tag;
                bool enabled = true;
                if (command.Equals(Commands.RemoveProperty))
                    enabled = _properties.SelectedItems.Count > 0;
                else if (command.Equals(Commands.MovePropertyUp) || command.Equals(Commands.MovePropertyDown))
                    enabled = _properties.SelectedItems.Count == 1;
                else if (command.Equals(Commands.RemoveAllProperties))
                    enabled = _properties.Items.Count > 0;
                else if (command.Equals(Commands.RemoveMethod))
                    enabled = _methods.SelectedItems.Count > 0;
                else if (command.Equals(Commands.RemoveMethods))
                    enabled = _methods.Items.Count > 0;
                button.Enabled = enabled;
            }
        }

        public void SetParentHandle(IntPtr parentHandle)
        {
            ParentHandle = parentHandle;
        }

        #endregion

        /// <summary>Shows the grid's rows, keeping the selected ones selected.</summary>
        private void ShowRows()
        {
            _refreshing = true;
            Fill(_properties, _grid.GridViewProperties, r => _advanced ? r.Property.Name + " (" + r.Property.Type + ")" : r.Property.Name);
            Fill(_methods, _grid.GridViewMethods, r => _advanced ? r.Method.Name + " (" + r.Method.Type + ")" : r.Method.Name);
            _refreshing = false;
            SelectRows();
        }

        private static void Fill<T>(ListBox list, IList<T> rows, Func<T, string> text)
        {
            HashSet<object> selected = new HashSet<object>(list.SelectedItems.Cast<Row>().Select(r => r.Item));
            list.Items.Clear();
            foreach (T row in rows)
            {
                int index = list.Items.Add(new Row(row, text(row)));
                list.SetSelected(index, selected.Contains(row));
            }
        }

        /// <summary>The rows selected in the lists become the designer's selection.</summary>
        private void SelectRows()
        {
            if (_refreshing || _grid == null)
                return;
            ISelectionService selection = _definition.GetService(typeof(ISelectionService)) as ISelectionService;
            if (selection != null)
                selection.SetSelectedComponents(_properties.SelectedItems.Cast<Row>().Concat(_methods.SelectedItems.Cast<Row>()).Select(r => r.Item).ToList(), SelectionTypes.Replace);
            QueryCommands();
        }

        /// <summary>A row of a list: the grid row and its text.</summary>
        private sealed class Row
        {
            public Row(object item, string text)
            {
                Item = item;
                Text = text;
            }

            public object Item { get; private set; }
            public string Text { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }

        #region IRootDesigner

        public IComponent Component
        {
            get { return _definition; }
        }

        public DesignerVerbCollection Verbs
        {
            get { return new DesignerVerbCollection(); }
        }

        public ViewTechnology[] SupportedTechnologies
        {
            get { return new[] { ViewTechnology.Default }; }
        }

        public void Initialize(IComponent component)
        {
            _definition = (SmartObjectDefinition)component;
            _grid = _definition.Views.OfType<SmartObjectGridView>().First();
            ShowRows();
        }

        public object GetView(ViewTechnology technology)
        {
            return this;
        }

        public void DoDefaultAction()
        {
        }

        #endregion
    }

    /// <summary>Designer of the definition's grid view.</summary>
    public class SOContentGridDesigner : ComponentDesigner
    {
    }

    /// <summary>Designer of a property row of the grid.</summary>
    public class PropertyRowItemDesigner : ComponentDesigner
    {
    }

    /// <summary>Designer of a method row of the grid.</summary>
    public class MethodRowItemDesigner : ComponentDesigner
    {
    }
}

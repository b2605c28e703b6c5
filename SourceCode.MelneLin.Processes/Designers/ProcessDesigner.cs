using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>A change of the process designer's zoom: the new zoom in percent.</summary>
    public class ZoomArgs : EventArgs
    {
        public ZoomArgs(double zoom)
        {
            Zoom = zoom;
        }

        public double Zoom { get; private set; }
    }

    /// <summary>
    /// The process designer, a Windows Forms control: its canvas draws the activities of the
    /// current process view (boxes at their layout positions, in their colours) and the lines
    /// between them, at a zoom (Ctrl and the mouse wheel, or ZoomTo); a click selects an
    /// activity. Above it the properties toolbar (the selected item) and the presenter of the
    /// process's views; below it the extra content (the process's description).
    /// </summary>
    public class KPREditor : UserControl, IRootDesigner, IDesignerHostView
    {
        private const int ActivityWidth = 120;
        private const int ActivityHeight = 40;
        private readonly Panel _canvas = new DoubleBufferedPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
        private readonly ToolStrip _propertiesToolbar = new ToolStrip();
        private readonly ToolStripLabel _selected = new ToolStripLabel();
        private readonly ComboBox _viewPresenter = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label _extraContent = new Label { Dock = DockStyle.Bottom, AutoSize = true };
        private readonly Dictionary<CommandID, Action> _commands = new Dictionary<CommandID, Action>();
        private Delegate _wpfKeyDown;
        private Process _process;
        private bool _showGrid;
        private double _zoom = 100;

        public KPREditor()
        {
            _propertiesToolbar.Items.Add(_selected);
            _viewPresenter.SelectedIndexChanged += delegate
            {
                WorkflowView view = _viewPresenter.SelectedItem as WorkflowView;
                if (view != null && _process != null && !ReferenceEquals(view, _process.CurrentView))
                    _process.CurrentView = view;
                _canvas.Invalidate();
            };
            _canvas.Paint += delegate(object sender, PaintEventArgs e) { Draw(e.Graphics); };
            _canvas.MouseDown += delegate(object sender, MouseEventArgs e) { Select(ActivityAt(e.Location)); };
            _canvas.MouseWheel += OnMouseWheel;
            _canvas.AllowDrop = true;
            _canvas.DragOver += delegate(object sender, DragEventArgs e)
            {
                IToolboxService toolbox = StudioService<IToolboxService>();
                e.Effect = toolbox != null && toolbox.IsToolboxItem(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
            };
            _canvas.DragDrop += delegate(object sender, DragEventArgs e) { DropToolboxItem(e.Data, ActivityAt(_canvas.PointToClient(new Point(e.X, e.Y)))); };
            _canvas.KeyDown += delegate(object sender, System.Windows.Forms.KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Delete)
                    ExecuteCommand(new DesignerCommandId(System.ComponentModel.Design.StandardCommands.Delete.Guid, System.ComponentModel.Design.StandardCommands.Delete.ID), new ExecuteCommandEventArgs());
            };
            _commands[System.ComponentModel.Design.StandardCommands.Delete] = DeleteSelection;
            _commands[System.ComponentModel.Design.StandardCommands.ShowGrid] = delegate { _showGrid = !_showGrid; };
            _commands[System.ComponentModel.Design.StandardCommands.AlignToGrid] = delegate { MoveSelected((p, v) => new Point(Snap(p.X, v.GridSize.Width), Snap(p.Y, v.GridSize.Height))); };
            _commands[System.ComponentModel.Design.StandardCommands.AlignLeft] = delegate { AlignTo((p, first) => new Point(first.X, p.Y)); };
            _commands[System.ComponentModel.Design.StandardCommands.AlignTop] = delegate { AlignTo((p, first) => new Point(p.X, first.Y)); };

            Controls.Add(_canvas);
            Controls.Add(_viewPresenter);
            Controls.Add(_propertiesToolbar);
            Controls.Add(_extraContent);
        }

        /// <summary>Raised when the zoom changed.</summary>
        public event EventHandler<ZoomArgs> Zoomed;

        /// <summary>
        /// The studio's WPF key handlers. Kept for a WPF view of the process; this Windows Forms
        /// designer raises none of them: its own keys (Delete) run its commands.
        /// </summary>
        public new event System.Windows.Input.KeyEventHandler KeyDown
        {
            add { _wpfKeyDown = Delegate.Combine(_wpfKeyDown, value); }
            remove { _wpfKeyDown = Delegate.Remove(_wpfKeyDown, value); }
        }

        /// <summary>The zoom in percent.</summary>
        public double ZoomValue
        {
            get { return _zoom; }
        }

        /// <summary>The studio's main window, owner of the windows the designer opens.</summary>
        public IntPtr ParentHandle { get; private set; }

        public void ZoomTo(double percent)
        {
            _zoom = percent;
            _canvas.Invalidate();
            if (Zoomed != null)
                Zoomed(this, new ZoomArgs(percent));
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) != 0)
                ZoomTo(_zoom + (e.Delta > 0 ? 10 : -10));
        }

        public void HidePropertiesToolbar()
        {
            _propertiesToolbar.Visible = false;
        }

        public void HideViewPresenter()
        {
            _viewPresenter.Visible = false;
        }

        public void HideExtraContent()
        {
            _extraContent.Visible = false;
        }

        private ProcessView ProcessView
        {
            get { return _process == null ? null : _process.CurrentView as ProcessView; }
        }

        private IEnumerable<Activity> SelectedActivities
        {
            get
            {
                ISelectionService selection = GetService(typeof(ISelectionService)) as ISelectionService;
                return selection == null ? Enumerable.Empty<Activity>() : selection.GetSelectedComponents().OfType<Activity>();
            }
        }

        /// <summary>Draws the current view at the zoom: the grid when shown, the lines, then the activities.</summary>
        private void Draw(Graphics graphics)
        {
            ProcessView view = ProcessView;
            if (view == null)
                return;
            float scale = (float)(_zoom / 100);
            _canvas.AutoScrollMinSize = new Size((int)(view.CanvasSize.Width * scale), (int)(view.CanvasSize.Height * scale));
            graphics.TranslateTransform(_canvas.AutoScrollPosition.X, _canvas.AutoScrollPosition.Y);
            graphics.ScaleTransform(scale, scale);
            if (_showGrid && view.GridSize.Width > 0 && view.GridSize.Height > 0)
                for (int x = 0; x < view.CanvasSize.Width; x += view.GridSize.Width)
                    graphics.DrawLine(Pens.Gainsboro, x, 0, x, view.CanvasSize.Height);
            foreach (Line line in _process.Lines)
            {
                if (line.StartActivity == null || line.FinishActivity == null)
                    continue;
                Point from = view.ActivityLayoutData(line.StartActivity).Location;
                Point to = view.ActivityLayoutData(line.FinishActivity).Location;
                Color color = view.LineLayoutData(line).Color;
                using (Pen pen = new Pen(color.A == 0 ? Color.DarkOliveGreen : color, 2))
                    graphics.DrawLine(pen, from.X + ActivityWidth / 2, from.Y + ActivityHeight, to.X + ActivityWidth / 2, to.Y);
            }
            HashSet<Activity> selected = new HashSet<Activity>(SelectedActivities);
            foreach (Activity activity in _process.Activities)
            {
                ProcessViewActivityLayoutData layout = view.ActivityLayoutData(activity);
                Rectangle box = new Rectangle(layout.Location, new Size(ActivityWidth, ActivityHeight));
                using (Brush fill = new SolidBrush(layout.MainColor.A == 0 ? Color.LightSteelBlue : layout.MainColor))
                    graphics.FillRectangle(fill, box);
                graphics.DrawRectangle(selected.Contains(activity) ? Pens.OrangeRed : Pens.Gray, box);
                TextRenderer.DrawText(graphics, activity.Name, Font, box, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>The activity whose box holds the point of the canvas, or null.</summary>
        private Activity ActivityAt(Point point)
        {
            ProcessView view = ProcessView;
            if (view == null)
                return null;
            float scale = (float)(_zoom / 100);
            Point at = new Point((int)((point.X - _canvas.AutoScrollPosition.X) / scale), (int)((point.Y - _canvas.AutoScrollPosition.Y) / scale));
            return _process.Activities.LastOrDefault(a => new Rectangle(view.ActivityLayoutData(a).Location, new Size(ActivityWidth, ActivityHeight)).Contains(at));
        }

        private void Select(object item)
        {
            _canvas.Focus();
            ISelectionService selection = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selection != null)
                selection.SetSelectedComponents(item == null ? new object[0] : new[] { item }, SelectionTypes.Replace);
            QueryCommands();
        }

        /// <summary>The studio's services, offered by the content panel that shows the designer.</summary>
        private IServiceProvider StudioServices
        {
            get
            {
                SourceCode.MelneLin.Environment.ContentHolder holder = Parent as SourceCode.MelneLin.Environment.ContentHolder;
                return holder == null ? null : holder.ServiceProvider;
            }
        }

        private T StudioService<T>() where T : class
        {
            return StudioServices == null ? null : StudioServices.GetService(typeof(T)) as T;
        }

        /// <summary>
        /// A toolbox item dropped on an activity, or on the process (activity null): the studio's
        /// wizard service creates the wizard registered for the item's type, its registration
        /// with the item's settings, and runs it to add its event after the activity's events.
        /// True when the wizard finished; false when it did not, or the item is no registered wizard.
        /// </summary>
        public bool DropToolboxItem(IDataObject data, Activity activity)
        {
            IToolboxService toolbox = StudioService<IToolboxService>();
            IWizardService wizards = StudioService<IWizardService>();
            ToolboxItem item = toolbox == null ? null : toolbox.DeserializeToolboxItem(data);
            SourceCode.Configuration.WizardElement registered = item == null || wizards == null ? null
                : SourceCode.Configuration.ConfigurationManager.Wizards.FirstOrDefault(w => w.Type != null && w.Type.Split(',')[0].Trim() == item.TypeName);
            if (registered == null)
                return false;
            SourceCode.Workflow.WizardFramework.Wizard wizard = (SourceCode.Workflow.WizardFramework.Wizard)wizards.CreateWizard(registered.Name);
            ToolboxItemWizard toolboxWizard = item as ToolboxItemWizard;
            if (toolboxWizard != null && wizard.Definition != null)
                wizard.Definition.RegisteredItem = toolboxWizard.CreateRegisteredItem(registered);
            toolbox.SelectedToolboxItemUsed();
            object target = (object)activity ?? _process;
            return wizards.RunWizard(ParentHandle, wizard, new WizardInitializeArgs(target, true, activity == null ? 0 : activity.Events.Count), StudioServices, false, null);
        }

        #region Commands

        /// <summary>Removes the selected activities from the process, with the lines that start or end at them.</summary>
        private void DeleteSelection()
        {
            foreach (Activity activity in SelectedActivities.Where(a => !(a is StartActivity)).ToList())
            {
                foreach (Line line in _process.Lines.Where(l => l.StartActivity == activity || l.FinishActivity == activity).ToList())
                    _process.Lines.Remove(line);
                _process.Activities.Remove(activity);
            }
        }

        private static int Snap(int value, int step)
        {
            return step <= 0 ? value : (int)Math.Round((double)value / step) * step;
        }

        private void MoveSelected(Func<Point, ProcessView, Point> move)
        {
            ProcessView view = ProcessView;
            if (view == null)
                return;
            foreach (Activity activity in SelectedActivities)
            {
                ProcessViewActivityLayoutData layout = view.ActivityLayoutData(activity);
                layout.Location = move(layout.Location, view);
            }
        }

        /// <summary>Lines the selected activities up with the first one selected.</summary>
        private void AlignTo(Func<Point, Point, Point> align)
        {
            Activity first = SelectedActivities.FirstOrDefault();
            if (first != null && ProcessView != null)
            {
                Point to = ProcessView.ActivityLayoutData(first).Location;
                MoveSelected((p, v) => align(p, to));
            }
        }

        #endregion

        #region IDesignerHostView

        public bool ExecuteCommand(DesignerCommandId commandId, ExecuteCommandEventArgs e)
        {
            Action command = _commands.Where(c => c.Key.Equals(commandId)).Select(c => c.Value).FirstOrDefault();
            if (command == null || _process == null)
                return false;
            command();
            QueryCommands();
            e.Handled = true;
            return true;
        }

        /// <summary>Shows the process as it stands: its views, the selected item, its description and the canvas.</summary>
        public void QueryCommands()
        {
            if (_process == null)
                return;
            _viewPresenter.Items.Clear();
            foreach (WorkflowView view in _process.Views)
                _viewPresenter.Items.Add(view);
            _viewPresenter.SelectedItem = _process.CurrentView;
            Activity selected = SelectedActivities.FirstOrDefault();
            _selected.Text = selected == null ? _process.Name : selected.Name;
            _extraContent.Text = _process.Description;
            _canvas.Invalidate();
        }

        public void SetParentHandle(IntPtr parentHandle)
        {
            ParentHandle = parentHandle;
        }

        #endregion

        #region IRootDesigner

        public IComponent Component
        {
            get { return _process; }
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
            _process = (Process)component;
            QueryCommands();
        }

        public object GetView(ViewTechnology technology)
        {
            return this;
        }

        public void DoDefaultAction()
        {
        }

        /// <summary>The services of the designer the process is sited in.</summary>
        public new object GetService(Type serviceType)
        {
            return _process == null ? null : _process.GetService(serviceType);
        }

        #endregion

        private class DoubleBufferedPanel : Panel
        {
            public DoubleBufferedPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }
    }

    /// <summary>Designer of a view of a process, shown beside the process designer's canvas.</summary>
    public abstract class BaseDesigner : ComponentDesigner
    {
        /// <summary>What the designer shows.</summary>
        public abstract Control View { get; }
    }

    /// <summary>
    /// Designer of the process's document view: the process's description as a page, editable
    /// once the document is enabled; its size follows the page's.
    /// </summary>
    public class DocumentDesigner : BaseDesigner
    {
        private readonly TextBox _page = new TextBox { Multiline = true, Dock = DockStyle.Fill, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly CheckBox _enabled = new CheckBox { Text = "Document enabled", Dock = DockStyle.Top };
        private readonly Panel _view = new Panel();

        public DocumentDesigner()
        {
            _view.Controls.Add(_page);
            _view.Controls.Add(_enabled);
            _enabled.CheckedChanged += delegate
            {
                if (_enabled.Checked)
                    EnableDocument();
            };
            _page.TextChanged += delegate
            {
                Process process = Process;
                if (process != null && !_page.ReadOnly)
                    process.Description = _page.Text;
            };
            _view.SizeChanged += delegate
            {
                if (ContainerSizeChanged != null)
                    ContainerSizeChanged(this, EventArgs.Empty);
            };
        }

        /// <summary>Raised when the size of the page changed.</summary>
        public event EventHandler ContainerSizeChanged;

        public override Control View
        {
            get { return _view; }
        }

        public bool ShowDocumentEnabledCheckBox
        {
            get { return _enabled.Visible; }
            set { _enabled.Visible = value; }
        }

        public double Width
        {
            get { return _view.Width; }
        }

        public double Height
        {
            get { return _view.Height; }
        }

        private Process Process
        {
            get
            {
                WorkflowView view = Component as WorkflowView;
                return view == null ? null : view.Process;
            }
        }

        /// <summary>The page shows the process's description and can be edited.</summary>
        public void EnableDocument()
        {
            Process process = Process;
            _page.Text = process == null ? string.Empty : process.Description;
            _page.ReadOnly = false;
            _enabled.Checked = true;
        }

        public void UpdateSize(double width, double height)
        {
            _view.Size = new Size((int)width, (int)height);
        }
    }
}

// Namespaces the process templates import; what they use stands in the namespaces above.
namespace SourceCode.Workflow.Design.Controls
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.Workflow.Design.Controls.Diagram.Data
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.Workflow.Design.Controls.Diagram.Shapes
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.Workflow.Design.Designers
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.Workflow.Design.Forms
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.Framework.Authoring
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.Framework.Management
{
    internal static class NamespaceMarker { }
}

namespace SourceCode.Clients.Diagnostics
{
    internal static class NamespaceMarker { }
}

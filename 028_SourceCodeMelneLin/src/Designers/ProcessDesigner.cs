using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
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
    /// The process designer: its canvas draws the activities of the current process view (boxes
    /// at their layout positions, in their colours) and the lines between them, at a zoom (Ctrl
    /// and the mouse wheel, or ZoomTo). Above it the properties toolbar and the presenter of the
    /// process's views; below it the extra content (the process's description).
    /// </summary>
    public class KPREditor : UserControl, IRootDesigner, IDesignerHostView, IServiceProvider
    {
        private const double ActivityWidth = 120;
        private const double ActivityHeight = 40;
        private readonly Canvas _canvas = new Canvas { Background = Brushes.White };
        private readonly ScaleTransform _scale = new ScaleTransform(1, 1);
        private readonly ToolBar _propertiesToolbar = new ToolBar();
        private readonly ListBox _viewPresenter = new ListBox();
        private readonly TextBlock _extraContent = new TextBlock { Margin = new Thickness(4) };
        private readonly Dictionary<CommandID, Action> _commands = new Dictionary<CommandID, Action>();
        private Process _process;
        private bool _showGrid;

        public KPREditor()
        {
            _canvas.LayoutTransform = _scale;
            _viewPresenter.SelectionChanged += delegate
            {
                WorkflowView view = _viewPresenter.SelectedItem as WorkflowView;
                if (view != null && _process != null && !ReferenceEquals(view, _process.CurrentView))
                    _process.CurrentView = view;
                Draw();
            };
            PreviewMouseWheel += OnMouseWheel;
            _commands[System.ComponentModel.Design.StandardCommands.Delete] = DeleteSelection;
            _commands[System.ComponentModel.Design.StandardCommands.ShowGrid] = delegate { _showGrid = !_showGrid; };
            _commands[System.ComponentModel.Design.StandardCommands.AlignToGrid] = delegate { MoveSelected((p, v) => new System.Drawing.Point(Snap(p.X, v.GridSize.Width), Snap(p.Y, v.GridSize.Height))); };
            _commands[System.ComponentModel.Design.StandardCommands.AlignLeft] = delegate { AlignTo((p, first) => new System.Drawing.Point(first.X, p.Y)); };
            _commands[System.ComponentModel.Design.StandardCommands.AlignTop] = delegate { AlignTo((p, first) => new System.Drawing.Point(p.X, first.Y)); };

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(_propertiesToolbar, Dock.Top);
            DockPanel.SetDock(_viewPresenter, Dock.Top);
            DockPanel.SetDock(_extraContent, Dock.Bottom);
            panel.Children.Add(_propertiesToolbar);
            panel.Children.Add(_viewPresenter);
            panel.Children.Add(_extraContent);
            panel.Children.Add(new ScrollViewer { Content = _canvas, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto });
            Content = panel;
        }

        /// <summary>Raised when the zoom changed.</summary>
        public event EventHandler<ZoomArgs> Zoomed;

        /// <summary>The zoom in percent.</summary>
        public double ZoomValue
        {
            get { return _scale.ScaleX * 100; }
        }

        /// <summary>The studio's main window, owner of the windows the designer opens.</summary>
        public IntPtr ParentHandle { get; private set; }

        public void ZoomTo(double percent)
        {
            _scale.ScaleX = _scale.ScaleY = percent / 100;
            if (Zoomed != null)
                Zoomed(this, new ZoomArgs(percent));
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
                return;
            ZoomTo(ZoomValue + (e.Delta > 0 ? 10 : -10));
            e.Handled = true;
        }

        public void HidePropertiesToolbar()
        {
            _propertiesToolbar.Visibility = Visibility.Collapsed;
        }

        public void HideViewPresenter()
        {
            _viewPresenter.Visibility = Visibility.Collapsed;
        }

        public void HideExtraContent()
        {
            _extraContent.Visibility = Visibility.Collapsed;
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

        /// <summary>Draws the current view: the grid when shown, the lines, then the activities.</summary>
        private void Draw()
        {
            _canvas.Children.Clear();
            ProcessView view = ProcessView;
            if (view == null)
                return;
            _canvas.Width = view.CanvasSize.Width;
            _canvas.Height = view.CanvasSize.Height;
            if (_showGrid && view.GridSize.Width > 0 && view.GridSize.Height > 0)
                for (int x = 0; x < view.CanvasSize.Width; x += view.GridSize.Width)
                    _canvas.Children.Add(new System.Windows.Shapes.Line { X1 = x, X2 = x, Y2 = view.CanvasSize.Height, Stroke = Brushes.Gainsboro });
            foreach (Authoring.Line line in _process.Lines)
            {
                if (line.StartActivity == null || line.FinishActivity == null)
                    continue;
                System.Drawing.Point from = view.ActivityLayoutData(line.StartActivity).Location;
                System.Drawing.Point to = view.ActivityLayoutData(line.FinishActivity).Location;
                _canvas.Children.Add(new System.Windows.Shapes.Line
                {
                    X1 = from.X + ActivityWidth / 2, Y1 = from.Y + ActivityHeight,
                    X2 = to.X + ActivityWidth / 2, Y2 = to.Y,
                    Stroke = ToBrush(view.LineLayoutData(line).Color, Colors.DarkOliveGreen), StrokeThickness = 2, ToolTip = line.Name
                });
            }
            foreach (Activity activity in _process.Activities)
            {
                ProcessViewActivityLayoutData layout = view.ActivityLayoutData(activity);
                Border box = new Border
                {
                    Width = ActivityWidth, Height = ActivityHeight, BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray,
                    Background = ToBrush(layout.MainColor, Colors.LightSteelBlue), Tag = activity,
                    Child = new TextBlock { Text = activity.Name, TextAlignment = TextAlignment.Center, VerticalAlignment = VerticalAlignment.Center }
                };
                box.MouseLeftButtonDown += delegate { Select(activity); };
                Canvas.SetLeft(box, layout.Location.X);
                Canvas.SetTop(box, layout.Location.Y);
                _canvas.Children.Add(box);
            }
        }

        private static Brush ToBrush(System.Drawing.Color color, Color fallback)
        {
            return new SolidColorBrush(color.A == 0 ? fallback : Color.FromArgb(color.A, color.R, color.G, color.B));
        }

        private void Select(object item)
        {
            ISelectionService selection = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selection != null)
                selection.SetSelectedComponents(new[] { item }, SelectionTypes.Replace);
        }

        #region Commands

        /// <summary>Removes the selected activities from the process, with the lines that start or end at them.</summary>
        private void DeleteSelection()
        {
            foreach (Activity activity in SelectedActivities.Where(a => !(a is StartActivity)).ToList())
            {
                foreach (Authoring.Line line in _process.Lines.Where(l => l.StartActivity == activity || l.FinishActivity == activity).ToList())
                    _process.Lines.Remove(line);
                _process.Activities.Remove(activity);
            }
        }

        private static int Snap(int value, int step)
        {
            return step <= 0 ? value : (int)Math.Round((double)value / step) * step;
        }

        private void MoveSelected(Func<System.Drawing.Point, ProcessView, System.Drawing.Point> move)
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
        private void AlignTo(Func<System.Drawing.Point, System.Drawing.Point, System.Drawing.Point> align)
        {
            Activity first = SelectedActivities.FirstOrDefault();
            if (first != null && ProcessView != null)
            {
                System.Drawing.Point to = ProcessView.ActivityLayoutData(first).Location;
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

        /// <summary>Shows the process as it stands: its views, its description and the current view.</summary>
        public void QueryCommands()
        {
            if (_process == null)
                return;
            _viewPresenter.ItemsSource = null;
            _viewPresenter.ItemsSource = _process.Views.ToList();
            _viewPresenter.SelectedItem = _process.CurrentView;
            _extraContent.Text = _process.Description;
            Draw();
        }

        public void SetParentHandle(IntPtr parentHandle)
        {
            ParentHandle = parentHandle;
        }

        #endregion

        #region IRootDesigner

        public IComponent Component
        {
            get { return _process as IComponent; }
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
            _process = (Process)(object)component;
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

        public void Dispose()
        {
            _process = null;
        }

        #endregion
    }

    /// <summary>Designer of a view of a process, shown beside the process designer's canvas.</summary>
    public abstract class BaseDesigner : ComponentDesigner
    {
        /// <summary>What the designer shows.</summary>
        public abstract FrameworkElement View { get; }
    }

    /// <summary>
    /// Designer of the process's document view: the process's description as a page, editable
    /// once the document is enabled; its size follows the page's.
    /// </summary>
    public class DocumentDesigner : BaseDesigner
    {
        private readonly TextBox _page = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, IsReadOnly = true };
        private readonly CheckBox _enabled = new CheckBox { Content = "Document enabled" };
        private readonly DockPanel _view = new DockPanel();

        public DocumentDesigner()
        {
            DockPanel.SetDock(_enabled, Dock.Top);
            _view.Children.Add(_enabled);
            _view.Children.Add(_page);
            _enabled.Checked += delegate { EnableDocument(); };
            _page.TextChanged += delegate
            {
                Process process = Process;
                if (process != null && !_page.IsReadOnly)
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

        public override FrameworkElement View
        {
            get { return _view; }
        }

        public bool ShowDocumentEnabledCheckBox
        {
            get { return _enabled.Visibility == Visibility.Visible; }
            set { _enabled.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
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
            _page.IsReadOnly = false;
            _enabled.IsChecked = true;
        }

        public void UpdateSize(double width, double height)
        {
            _view.Width = width;
            _view.Height = height;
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

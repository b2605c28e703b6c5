using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages
{
    /// <summary>
    /// Draws the mapping lines between the nodes of a source tree and a destination tree over
    /// the page's grid. A line is made by dragging a source node onto a destination node; its
    /// middle handle selects it. The lines are saved as index paths of the two nodes
    /// ("0.1.2>0.3;..."), so they can be drawn again on the same trees.
    /// </summary>
    public class MappingAdorner : Adorner, IDisposable
    {
        private sealed class Line
        {
            public TreeViewItem Source;
            public TreeViewItem Destination;
            public Color Color;
        }

        private readonly List<Line> _lines = new List<Line>();
        private readonly List<TreeView> _sources = new List<TreeView>();
        private readonly List<TreeView> _destinations = new List<TreeView>();
        private readonly AdornerLayer _layer;
        private TreeViewItem _dragSource;

        public MappingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            LineThickness = 2;
            IsHitTestVisible = true;
            _layer = AdornerLayer.GetAdornerLayer(adornedElement);
            if (_layer != null)
                _layer.Add(this);
        }

        public event EventHandler<MappingEventArgs> MappingCreated;
        public event EventHandler<MappingEventArgs> MappingDeleted;
        public event EventHandler<MappingEventArgs> HandleClicked;

        /// <summary>Gives the colour of a new line from its source node.</summary>
        public IGetColorInformation ColorProvider { get; set; }

        public double LineThickness { get; set; }

        public bool IsDisposed { get; private set; }

        public int Count
        {
            get { return _lines.Count; }
        }

        /// <summary>Lines start at the nodes of a source tree and end at the nodes of a destination tree.</summary>
        public void AddTreeView(TreeView treeView, bool isSource, bool allowDrag)
        {
            (isSource ? _sources : _destinations).Add(treeView);
            if (isSource && allowDrag)
                treeView.PreviewMouseMove += Source_PreviewMouseMove;
            if (!isSource)
            {
                treeView.AllowDrop = true;
                treeView.Drop += Destination_Drop;
            }
            treeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler((s, e) => ForceUpdate()));
            treeView.AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler((s, e) => ForceUpdate()));
            treeView.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler((s, e) => ForceUpdate()));
        }

        /// <summary>Gives an existing line the colour, or adds the line in that colour.</summary>
        public bool AddMapping(TreeViewItem source, TreeViewItem destination, Color color)
        {
            Line line = _lines.FirstOrDefault(l => l.Source == source && l.Destination == destination);
            if (line == null && !AddMapping(source, destination))
                return false;
            (line ?? _lines[_lines.Count - 1]).Color = color;
            ForceUpdate();
            return true;
        }

        /// <summary>Adds a line unless a handler cancels it; false when cancelled or already there.</summary>
        public bool AddMapping(TreeViewItem source, TreeViewItem destination)
        {
            if (source == null || destination == null || _lines.Any(l => l.Source == source && l.Destination == destination))
                return false;
            MappingEventArgs args = Args(source, destination, null);
            MappingCreated?.Invoke(this, args);
            if (args.Cancel)
                return false;
            _lines.Add(new Line { Source = source, Destination = destination, Color = ColorProvider == null ? Colors.Black : ColorProvider.GetColor(source) });
            ForceUpdate();
            return true;
        }

        public void RemoveMapping(TreeViewItem source, TreeViewItem destination)
        {
            Line line = _lines.FirstOrDefault(l => l.Source == source && l.Destination == destination);
            if (line == null)
                return;
            _lines.Remove(line);
            MappingDeleted?.Invoke(this, Args(source, destination, null));
            ForceUpdate();
        }

        public Color GetColor(TreeViewItem source, TreeViewItem destination)
        {
            Line line = _lines.FirstOrDefault(l => l.Source == source && l.Destination == destination);
            return line == null ? Colors.Black : line.Color;
        }

        public void Clear()
        {
            foreach (Line line in _lines.ToList())
                RemoveMapping(line.Source, line.Destination);
        }

        /// <summary>The lines as index paths of their nodes.</summary>
        public string Save()
        {
            return string.Join(";", _lines.Select(l => PathOf(l.Source) + ">" + PathOf(l.Destination)));
        }

        /// <summary>Draws the saved lines again; paths that no longer lead to a node are skipped.</summary>
        public void Load(string indexCollection)
        {
            _lines.Clear();
            if (string.IsNullOrEmpty(indexCollection))
                return;
            foreach (string entry in indexCollection.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ends = entry.Split('>');
                if (ends.Length == 2)
                    AddMapping(Find(_sources, ends[0]), Find(_destinations, ends[1]));
            }
        }

        public void ForceUpdate()
        {
            if (!IsDisposed)
                InvalidateVisual();
        }

        /// <summary>"tree.index.index...": the tree's position among its kind, then the item positions down to the node.</summary>
        private string PathOf(TreeViewItem item)
        {
            List<string> path = new List<string>();
            ItemsControl parent = ItemsControl.ItemsControlFromItemContainer(item);
            DependencyObject current = item;
            while (parent != null)
            {
                path.Insert(0, parent.ItemContainerGenerator.IndexFromContainer(current).ToString(CultureInfo.InvariantCulture));
                if (parent is TreeView)
                {
                    List<TreeView> trees = _sources.Contains((TreeView)parent) ? _sources : _destinations;
                    path.Insert(0, trees.IndexOf((TreeView)parent).ToString(CultureInfo.InvariantCulture));
                    break;
                }
                current = parent;
                parent = ItemsControl.ItemsControlFromItemContainer(parent);
            }
            return string.Join(".", path);
        }

        private static TreeViewItem Find(List<TreeView> trees, string path)
        {
            int[] indexes = path.Split('.').Select(p => int.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            if (indexes.Length < 2 || indexes[0] >= trees.Count)
                return null;
            ItemsControl container = trees[indexes[0]];
            TreeViewItem item = null;
            for (int i = 1; i < indexes.Length && container != null; i++)
            {
                if (item != null && !item.IsExpanded)
                {
                    item.IsExpanded = true;
                    item.UpdateLayout();
                }
                item = container.ItemContainerGenerator.ContainerFromIndex(indexes[i]) as TreeViewItem;
                container = item;
            }
            return item;
        }

        private MappingEventArgs Args(TreeViewItem source, TreeViewItem destination, MouseEventArgs mouse)
        {
            return new MappingEventArgs
            {
                Source = source,
                Destination = destination,
                SourceTreeView = _sources.FirstOrDefault(t => IsIn(t, source)),
                DestinationTreeView = _destinations.FirstOrDefault(t => IsIn(t, destination)),
                MouseInformation = mouse
            };
        }

        private static bool IsIn(TreeView tree, DependencyObject item)
        {
            return item != null && tree.IsAncestorOf(item);
        }

        private static TreeViewItem ItemAt(object originalSource)
        {
            DependencyObject d = originalSource as DependencyObject;
            while (d != null && !(d is TreeViewItem))
                d = VisualTreeHelper.GetParent(d);
            return d as TreeViewItem;
        }

        private void Source_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            _dragSource = ItemAt(e.OriginalSource);
            if (_dragSource != null)
                DragDrop.DoDragDrop(_dragSource, _dragSource, DragDropEffects.Link);
        }

        private void Destination_Drop(object sender, DragEventArgs e)
        {
            TreeViewItem destination = ItemAt(e.OriginalSource);
            if (_dragSource != null && destination != null)
                AddMapping(_dragSource, destination);
            _dragSource = null;
        }

        /// <summary>The ends of a line: the right edge of the source node, the left edge of the destination node; null when one is not shown.</summary>
        private bool Ends(Line line, out Point start, out Point end)
        {
            start = end = new Point();
            if (!line.Source.IsVisible || !line.Destination.IsVisible)
                return false;
            start = line.Source.TransformToAncestor(AdornedElement).Transform(new Point(line.Source.ActualWidth, 10));
            end = line.Destination.TransformToAncestor(AdornedElement).Transform(new Point(0, 10));
            return true;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            foreach (Line line in _lines)
            {
                Point start, end;
                if (!Ends(line, out start, out end))
                    continue;
                Brush brush = new SolidColorBrush(line.Color);
                drawingContext.DrawLine(new Pen(brush, LineThickness), start, end);
                drawingContext.DrawEllipse(brush, null, new Point((start.X + end.X) / 2, (start.Y + end.Y) / 2), LineThickness + 2, LineThickness + 2);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Point at = e.GetPosition(this);
            foreach (Line line in _lines)
            {
                Point start, end;
                if (Ends(line, out start, out end) && (at - new Point((start.X + end.X) / 2, (start.Y + end.Y) / 2)).Length <= LineThickness + 4)
                {
                    HandleClicked?.Invoke(this, Args(line.Source, line.Destination, e));
                    e.Handled = true;
                    return;
                }
            }
            base.OnMouseLeftButtonDown(e);
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            if (_layer != null)
                _layer.Remove(this);
            foreach (TreeView tree in _sources)
                tree.PreviewMouseMove -= Source_PreviewMouseMove;
            foreach (TreeView tree in _destinations)
                tree.Drop -= Destination_Drop;
            _lines.Clear();
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.SmartWizards.Framework
{
    /// <summary>An on/off switch; while on, the controls and pages it toggles show.</summary>
    public class K2Toggle : ToggleButton
    {
    }

    /// <summary>A list of the process's item references (of the control's ReferenceType).</summary>
    public class K2ReferenceList : ComboBox
    {
    }

    /// <summary>A drop-down of the process's item references.</summary>
    public class K2ReferencesComboBox : ComboBox
    {
    }

    /// <summary>A grid of named values: one field box per row (FieldData), the name beside it, required rows marked.</summary>
    public class K2Grid : Grid
    {
        private IEnumerable _itemsSource;
        private readonly Dictionary<object, List<K2TextBox>> _boxes = new Dictionary<object, List<K2TextBox>>();

        public K2Grid()
        {
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition());
        }

        /// <summary>The rows (FieldData); setting them builds a row for each.</summary>
        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                Children.Clear();
                RowDefinitions.Clear();
                _boxes.Clear();
                if (value == null)
                    return;
                foreach (FieldData row in value)
                {
                    RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    TextBlock name = new TextBlock { Text = row.DisplayName + (row.Required ? " *" : string.Empty), Margin = new Thickness(0, 2, 6, 2) };
                    K2TextBox box = new K2TextBox { IsRequired = row.Required, Margin = new Thickness(0, 2, 0, 2) };
                    if (row.Value != null)
                        box.SolriVo = row.Value.Clone<SolriVo>();
                    SetRow(name, RowDefinitions.Count - 1);
                    SetRow(box, RowDefinitions.Count - 1);
                    SetColumn(box, 1);
                    Children.Add(name);
                    Children.Add(box);
                    _boxes[row] = new List<K2TextBox> { box };
                }
            }
        }

        /// <summary>The field boxes of a row.</summary>
        public List<K2TextBox> GetItemK2TextBoxes(object item)
        {
            List<K2TextBox> boxes;
            return item != null && _boxes.TryGetValue(item, out boxes) ? boxes : new List<K2TextBox>();
        }

        /// <summary>Each row takes the value of its field box.</summary>
        public void UpdateBindings()
        {
            foreach (KeyValuePair<object, List<K2TextBox>> row in _boxes)
                ((FieldData)row.Key).Value = row.Value[0].SolriVo.Clone<SolriVo>();
        }
    }

    /// <summary>An item of a bread crumb: a leaf the user picks, or a folder of items.</summary>
    public class BreadCrumbItem
    {
        public BreadCrumbItem(string id, string name)
        {
            Id = id;
            Name = name;
            Items = new List<BreadCrumbItem>();
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public List<BreadCrumbItem> Items { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Picks an item in a tree: the path of folders opened (the crumbs) above the items of the
    /// last one. Picking a folder opens it (it becomes SelectedCrumbId); picking a leaf selects it.
    /// </summary>
    public class BreadCrumb : DockPanel
    {
        private readonly WrapPanel _crumbs = new WrapPanel();
        private readonly ListBox _items = new ListBox();
        private readonly List<BreadCrumbItem> _path = new List<BreadCrumbItem>();
        private BreadCrumbItem _root;
        private bool _opening;

        public BreadCrumb()
        {
            SetDock(_crumbs, Dock.Top);
            Children.Add(_crumbs);
            Children.Add(_items);
            _items.SelectionChanged += Items_SelectionChanged;
        }

        /// <summary>Raised when the selected item changed.</summary>
        public event EventHandler SelectionChanged;

        public BreadCrumbItem SelectedItem { get; private set; }

        public string SelectedItemId
        {
            get { return SelectedItem == null ? null : SelectedItem.Id; }
        }

        /// <summary>The Id of the folder whose items show.</summary>
        public string SelectedCrumbId
        {
            get { return _path.Count == 0 ? null : _path[_path.Count - 1].Id; }
        }

        /// <summary>The top folder; setting it shows its items.</summary>
        public BreadCrumbItem Root
        {
            get { return _root; }
            set
            {
                _root = value;
                _path.Clear();
                if (value != null)
                    Open(value);
            }
        }

        /// <summary>Selects the item of that Id (opening the folders above it); none: no selection.</summary>
        public void Select(string id)
        {
            List<BreadCrumbItem> path = new List<BreadCrumbItem>();
            if (_root == null || !Find(_root, id, path))
            {
                SelectedItem = null;
                return;
            }
            _path.Clear();
            _path.AddRange(path.Take(path.Count - 1));
            Open(null);
            _items.SelectedItem = path[path.Count - 1];
        }

        private static bool Find(BreadCrumbItem folder, string id, List<BreadCrumbItem> path)
        {
            path.Add(folder);
            if (folder.Id == id && path.Count > 1)
                return true;
            foreach (BreadCrumbItem item in folder.Items)
                if (Find(item, id, path))
                    return true;
            path.RemoveAt(path.Count - 1);
            return false;
        }

        /// <summary>Opens the folder (null: the last of the path) and shows the crumbs and its items.</summary>
        private void Open(BreadCrumbItem folder)
        {
            if (folder != null)
                _path.Add(folder);
            _opening = true;
            _crumbs.Children.Clear();
            foreach (BreadCrumbItem crumb in _path)
            {
                Button button = new Button { Content = crumb.Name, Tag = crumb, Margin = new Thickness(0, 0, 4, 2) };
                button.Click += Crumb_Click;
                _crumbs.Children.Add(button);
            }
            _items.ItemsSource = _path[_path.Count - 1].Items;
            _opening = false;
        }

        private void Crumb_Click(object sender, RoutedEventArgs e)
        {
            BreadCrumbItem crumb = (BreadCrumbItem)((Button)sender).Tag;
            _path.RemoveRange(_path.IndexOf(crumb), _path.Count - _path.IndexOf(crumb));
            Open(crumb);
        }

        private void Items_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BreadCrumbItem item = _items.SelectedItem as BreadCrumbItem;
            if (_opening || item == null)
                return;
            SelectedItem = item;
            if (item.Items.Count > 0)
                Open(item);
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A field box whose value can also be picked from a list shown in a dialog.</summary>
    public class ModalDialog : DockPanel
    {
        private readonly Button _browse = new Button { Content = "...", Width = 24 };

        public ModalDialog()
        {
            TxtInput = new K2TextBox();
            SetDock(_browse, Dock.Right);
            Children.Add(_browse);
            Children.Add(TxtInput);
            Choices = new List<string>();
            _browse.Click += Browse_Click;
        }

        public K2TextBox TxtInput { get; private set; }

        /// <summary>The values the dialog offers.</summary>
        public List<string> Choices { get; private set; }

        /// <summary>While set, the choices are being loaded: the dialog cannot be opened.</summary>
        public bool ShowLoading
        {
            get { return !_browse.IsEnabled; }
            set { _browse.IsEnabled = !value; }
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            ListBox list = new ListBox { ItemsSource = Choices, SelectedItem = TxtInput.DesignTimeValue };
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 75, HorizontalAlignment = HorizontalAlignment.Right };
            DockPanel content = new DockPanel { Margin = new Thickness(8) };
            SetDock(ok, Dock.Bottom);
            content.Children.Add(ok);
            content.Children.Add(list);
            Window dialog = new Window { Content = content, Width = 300, Height = 300, Owner = Window.GetWindow(this), WindowStartupLocation = WindowStartupLocation.CenterOwner };
            ok.Click += delegate { dialog.DialogResult = true; };
            if (dialog.ShowDialog() == true && list.SelectedItem != null)
                TxtInput.SolriVo = new SolriVo(new ValueTypePart((string)list.SelectedItem));
        }
    }

    /// <summary>Shows an animated GIF: its frames in turn.</summary>
    public class GifImage : Image
    {
        private readonly List<BitmapSource> _frames = new List<BitmapSource>();
        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
        private int _frame;

        public GifImage()
        {
            _timer.Tick += Timer_Tick;
            Unloaded += GifImage_Unloaded;
        }

        public System.Drawing.Bitmap Bitmap
        {
            set
            {
                _timer.Stop();
                _frames.Clear();
                int count = value.FrameDimensionsList.Contains(FrameDimension.Time.Guid) ? value.GetFrameCount(FrameDimension.Time) : 1;
                for (int i = 0; i < count; i++)
                {
                    if (count > 1)
                        value.SelectActiveFrame(FrameDimension.Time, i);
                    using (MemoryStream stream = new MemoryStream())
                    {
                        value.Save(stream, ImageFormat.Png);
                        stream.Position = 0;
                        _frames.Add(BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad));
                    }
                }
                _frame = 0;
                Source = _frames.Count > 0 ? _frames[0] : null;
                if (_frames.Count > 1)
                    _timer.Start();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _frame = (_frame + 1) % _frames.Count;
            Source = _frames[_frame];
        }

        private void GifImage_Unloaded(object sender, RoutedEventArgs e)
        {
            _timer.Stop();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using SourceCode.Framework;
using SourceCode.Framework.Data;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.WizardFramework.Controls
{
    public delegate void FieldPartAddedHandler(object sender, SolriVoPart part);
    /// <summary>Asked before a part goes in; false keeps it out.</summary>
    public delegate bool AddingPartHandler(object sender, SolriVoPart part);

    /// <summary>
    /// The field text box of the wizard pages: it edits a SolriVo, shown as one run per part.
    /// Typed text becomes a value part; field parts come from the context browser or a drop and
    /// must be of a type the filters allow.
    /// </summary>
    public class K2TextBox : RichTextBox, IDisposable
    {
        public delegate void SolriVoChangedHandler(SolriVo field);

        private SolriVo _solriVo = new SolriVo();
        private readonly List<Type> _filters = new List<Type>();
        private bool _rendering;
        private Button _contextBrowserButton;

        public K2TextBox()
        {
            AllowUserInput = true;
            AllowDrop = true;
            Document.PageWidth = 10000;
        }

        public event FieldPartAddedHandler FieldPartAdded;
        public event AddingPartHandler AddingFieldPart;
        public event SolriVoChangedHandler SolriVoChanged;

        /// <summary>The value edited: the text box shows its parts.</summary>
        public SolriVo SolriVo
        {
            get { return _solriVo; }
            set
            {
                _solriVo = value ?? new SolriVo();
                Render();
                OnSolriVoChanged();
            }
        }

        /// <summary>The text box itself, for callers that work on the rich text box.</summary>
        public K2TextBox TextBoxBase
        {
            get { return this; }
        }

        /// <summary>While set, typing is not turned into parts (the caller edits the document itself).</summary>
        public bool SkipTextChanged { get; set; }

        /// <summary>Shows a required, empty box as such; true when the box is empty.</summary>
        public bool CheckIfEmpty()
        {
            bool empty = IsEmpty;
            if (IsRequired && empty)
                BorderBrush = Brushes.Red;
            else
                ClearValue(BorderBrushProperty);
            return empty;
        }

        public string DesignTimeValue
        {
            get { return _solriVo.DesignTimeValue; }
        }

        public bool IsEmpty
        {
            get { return _solriVo.Parts.Count == 0 || (_solriVo.Parts.Count == 1 && _solriVo.Parts[0] is ValueTypePart && string.IsNullOrEmpty(_solriVo.Parts[0].DesignTimeValue)); }
        }

        public int FieldPartCount
        {
            get { return _solriVo.Parts.Cast<SolriVoPart>().Count(p => !(p is ValueTypePart)); }
        }

        public bool AllowUserInput { get; set; }
        public bool SingleField { get; set; }
        public bool IsRequired { get; set; }
        public bool CollapseRequiredVisualSpace { get; set; }
        public bool EnableFormatting { get; set; }
        public bool OverrideInfoMessage { get; set; }
        public string InfoMessage { get; set; }

        /// <summary>The field part types the box accepts; empty accepts all.</summary>
        public Type[] FieldPartFilter
        {
            get { return _filters.ToArray(); }
            set { _filters.Clear(); if (value != null) _filters.AddRange(value); }
        }

        public DataTypes[] DataFieldTypeFilter { get; set; }
        /// <summary>The kind of list the box's browser offers (None: no list browsing).</summary>
        public ListType ListField { get; set; }

        /// <summary>The type of the environment field GetDefaultField puts in an empty box.</summary>
        public Type DefaultTypeToSelect { get; set; }

        /// <summary>The HTML body, for boxes with formatting: the same value.</summary>
        public SolriVo HTML
        {
            get { return SolriVo; }
            set { SolriVo = value; }
        }

        public Window ParentWindow { get; set; }
        public IntPtr ParentWindowHandle { get; set; }

        /// <summary>The object (process, activity, event) whose fields the context browser offers.</summary>
        public object PluginContext { get; set; }

        /// <summary>The host whose services the context browser uses.</summary>
        public IWizardHostService ContextService { get; private set; }

        /// <summary>The button that opens the context browser for this box.</summary>
        public Button ContextBrowserButton
        {
            get { return _contextBrowserButton; }
            set
            {
                if (_contextBrowserButton != null)
                    _contextBrowserButton.Click -= ContextBrowserButton_Click;
                _contextBrowserButton = value;
                if (_contextBrowserButton != null)
                    _contextBrowserButton.Click += ContextBrowserButton_Click;
            }
        }

        public void AddContextService(PropertyWizard baseWizard)
        {
            if (baseWizard != null)
                AddContextService(baseWizard.Host);
        }

        /// <summary>The environment field type an empty box takes by default, then the wizard's context.</summary>
        public void AddContextService(PropertyWizard baseWizard, Type environmentField)
        {
            DefaultTypeToSelect = environmentField;
            AddContextService(baseWizard);
        }

        /// <summary>
        /// The context the box browses: the activity of the event the host's wizard configures,
        /// or the host's services; the browser's owner is the host's window.
        /// </summary>
        public void AddContextService(IWizardHostService host)
        {
            ContextService = host;
            if (host == null)
                return;
            PluginContext = ContextOf(host) ?? (object)host.ServiceProvider;
            if (ParentWindow == null)
                ParentWindowHandle = host.WindowHandle;
        }

        internal static object ContextOf(IWizardHostService host)
        {
            Wizard wizard = host.CurrentWizard as Wizard;
            Event evt = wizard == null || wizard.Definition == null ? null : wizard.Definition.Container as Event;
            return evt == null ? null : evt.Activity;
        }

        public void AddFieldPartFilter(Type type)
        {
            if (!_filters.Contains(type))
                _filters.Add(type);
        }

        /// <summary>A field part type by its class name (SmartObjectFieldPart, DataFieldPart, ...).</summary>
        public void AddFieldPartFilter(string fieldPartTypeName)
        {
            AddFieldPartFilter(FieldPartTypes.ByName(fieldPartTypeName));
        }

        public void AddFieldPartFilters(params Type[] types)
        {
            foreach (Type type in types)
                AddFieldPartFilter(type);
        }

        /// <summary>The context browser button beside the box: the button named after it ("txtName" -> "btnNameContextBrowser").</summary>
        public Button FindContextButton(FrameworkElement container)
        {
            return FindButton(this, container);
        }

        internal static Button FindButton(FrameworkElement box, FrameworkElement container)
        {
            if (container == null || string.IsNullOrEmpty(box.Name))
                return null;
            return container.FindName(box.Name.Replace("txt", "btn") + "ContextBrowser") as Button
                ?? LogicalTreeHelper.FindLogicalNode(container, box.Name.Replace("txt", "btn") + "ContextBrowser") as Button;
        }

        /// <summary>Whether the box has a value; when it has none, the page it is on shows the message beside it.</summary>
        public bool IsNotEmpty(string message)
        {
            if (!IsEmpty)
                return true;
            ShowError(this, message);
            return false;
        }

        internal static void ShowError(FrameworkElement control, string message)
        {
            DependencyObject parent = control;
            while (parent != null && !(parent is WizardPage))
                parent = LogicalTreeHelper.GetParent(parent) ?? VisualTreeHelper.GetParent(parent);
            if (parent != null)
                ((WizardPage)parent).ShowK2Error(control, message);
        }

        /// <summary>Whether the part may go into this box: its type passes the filters.</summary>
        public bool Accepts(SolriVoPart part)
        {
            return part != null && (_filters.Count == 0 || part is ValueTypePart || _filters.Any(t => t.IsInstanceOfType(part)));
        }

        /// <summary>Adds a part at the end (or replaces the value when the box takes a single field).</summary>
        public bool AddFieldPart(SolriVoPart part)
        {
            return InsertFieldPart(part, _solriVo.Parts.Count);
        }

        public bool InsertFieldPart(SolriVoPart part, TextPointer position)
        {
            return InsertFieldPart(part, position, false);
        }

        public bool InsertFieldPart(SolriVoPart part, TextPointer position, bool replaceSelection)
        {
            if (replaceSelection && !Selection.IsEmpty)
                Selection.Text = string.Empty;
            return InsertFieldPart(part, IndexAt(position));
        }

        private bool InsertFieldPart(SolriVoPart part, int index)
        {
            if (!Accepts(part))
                return false;
            if (AddingFieldPart != null && !AddingFieldPart(this, part))
                return false;
            if (SingleField)
                _solriVo.Parts.Clear();
            _solriVo.Parts.Insert(Math.Max(0, Math.Min(index, _solriVo.Parts.Count)), part);
            Render();
            if (FieldPartAdded != null)
                FieldPartAdded(this, part);
            OnSolriVoChanged();
            return true;
        }

        public int GetPartIndex(SolriVoPart part)
        {
            return _solriVo.Parts.IndexOf(part);
        }

        /// <summary>Puts an environment field of DefaultTypeToSelect into the box when it is empty.</summary>
        public SolriVoPart GetDefaultField()
        {
            if (!IsEmpty || DefaultTypeToSelect == null || !typeof(SolriVoPart).IsAssignableFrom(DefaultTypeToSelect))
                return null;
            SolriVoPart part = (SolriVoPart)Activator.CreateInstance(DefaultTypeToSelect);
            _solriVo.Parts.Clear();
            return AddFieldPart(part) ? part : null;
        }

        public void Clear()
        {
            SolriVo = new SolriVo();
        }

        public void ClearHTMLFormatting()
        {
            Render();
        }

        private int IndexAt(TextPointer position)
        {
            if (position == null)
                return _solriVo.Parts.Count;
            int index = 0;
            foreach (Run run in Runs())
            {
                if (position.CompareTo(run.ContentEnd) <= 0)
                    return index;
                index++;
            }
            return index;
        }

        private IEnumerable<Run> Runs()
        {
            return Document.Blocks.OfType<Paragraph>().SelectMany(p => p.Inlines.OfType<Run>());
        }

        /// <summary>Shows each part as a run; field parts are shaded and take no typing.</summary>
        private void Render()
        {
            _rendering = true;
            try
            {
                Paragraph paragraph = new Paragraph();
                foreach (SolriVoPart part in _solriVo.Parts)
                {
                    Run run = new Run(part is ValueTypePart ? part.DesignTimeValue : part.Text) { Tag = part };
                    if (!(part is ValueTypePart))
                        run.Background = Brushes.LightSteelBlue;
                    paragraph.Inlines.Add(run);
                }
                Document.Blocks.Clear();
                Document.Blocks.Add(paragraph);
            }
            finally
            {
                _rendering = false;
            }
        }

        /// <summary>Typed text is kept as value parts between the field parts.</summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (_rendering || SkipTextChanged)
                return;
            if (!AllowUserInput)
            {
                Render();
                return;
            }
            List<SolriVoPart> parts = new List<SolriVoPart>();
            foreach (Run run in Runs())
            {
                SolriVoPart part = run.Tag as SolriVoPart;
                if (part != null && !(part is ValueTypePart))
                {
                    parts.Add(part);
                    continue;
                }
                if (run.Text.Length == 0)
                    continue;
                ValueTypePart last = parts.Count > 0 ? parts[parts.Count - 1] as ValueTypePart : null;
                if (last != null)
                    last.Value = last.DesignTimeValue + run.Text;
                else
                    parts.Add(new ValueTypePart(run.Text));
            }
            _solriVo.Parts.Clear();
            foreach (SolriVoPart part in parts)
                _solriVo.Parts.Add(part);
            OnSolriVoChanged();
        }

        /// <summary>
        /// A field part dropped from the object browser goes in where it is dropped. When it names
        /// a field-part wizard, the studio's wizard service runs that wizard on it first and the
        /// part the wizard gives back goes in (nothing when it was cancelled).
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            SolriVoPart part = WizardHelper.DroppedFieldPart(e.Data.GetData(SourceCode.Framework.Design.ClipBoardFormats.CF_PersistableObjectFormat));
            if (part == null)
            {
                base.OnDrop(e);
                return;
            }
            e.Handled = true;
            TextPointer position = GetPositionFromPoint(e.GetPosition(this), true);
            IServiceProvider services = ContextService == null ? null : ContextService.ServiceProvider;
            IWizardService wizards = services == null ? null : services.GetService(typeof(IWizardService)) as IWizardService;
            SolriVoPartWizard wizard = wizards == null ? null : WizardHelper.CreateFieldPartWizard(wizards, part, PluginContext);
            if (wizard != null)
            {
                wizard.InitializeFieldPart(part);
                wizards.RunWizard(ParentWindowHandle, wizard, new WizardInitializeArgs(PluginContext, true, 0), services, false, null);
                part = wizard.Cancelled ? null : wizard.FieldPart;
            }
            if (part != null)
                InsertFieldPart(part, position);
        }

        private void OnSolriVoChanged()
        {
            if (SolriVoChanged != null)
                SolriVoChanged(_solriVo);
        }

        private void ContextBrowserButton_Click(object sender, RoutedEventArgs e)
        {
            if (ContextService != null)
                ContextService.ShowObjectBrowser();
            Focus();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            ContextBrowserButton = null;
        }
    }

    /// <summary>The field part types the boxes can be limited to, by class name.</summary>
    internal static class FieldPartTypes
    {
        public static Type ByName(string name)
        {
            Type type = typeof(ValueTypePart).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(SolriVoPart).IsAssignableFrom(t));
            if (type == null)
                throw new ArgumentException("No field part is called " + name + ".", "name");
            return type;
        }
    }

    /// <summary>The field text box with the look of the newer pages.</summary>
    public class K2TextBoxEx : K2TextBox
    {
    }

    /// <summary>Kinds of list a text box browses for.</summary>
    public enum ListType
    {
        None,
        List
    }
}

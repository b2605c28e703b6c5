using System;
using System.Collections.ObjectModel;
using System.Linq;
using SourceCode.Framework;

namespace SourceCode.Workflow.WizardFramework
{
    /// <summary>The way the host moves to a page.</summary>
    public enum Direction
    {
        Forward,
        Next = Forward,
        Backward,
        Backwards = Backward,
        Back = Backward,
        Previous = Backward,
        NotAnimated
    }

    /// <summary>The pages of a wizard, in navigation order.</summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly PropertyWizard _wizard;

        public WizardPageCollection(PropertyWizard wizard)
        {
            _wizard = wizard;
        }

        /// <summary>The page of that name (its x:Name); null when none has it.</summary>
        public WizardPage this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            item.Wizard = _wizard;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, WizardPage item)
        {
            item.Wizard = _wizard;
            base.SetItem(index, item);
        }
    }

    /// <summary>
    /// A wizard run on an existing object: it holds its definition, its pages and the host that
    /// runs it. The host calls Initialize, then moves between the pages (NavigateTo), and
    /// Finish (validate, Complete, Execute) or Cancel.
    /// </summary>
    public class PropertyWizard : PersistableContainerObject, IPropertyWizard
    {
        private WizardDefinitionBase _definition;
        // Kept untyped: a field of a page type would make the runtime load WPF with the wizard,
        // and the wizard's non-visual work (initializing, finishing) must run without it.
        private object _pages;
        private object _startupPage;
        private WizardModes _wizardMode = WizardModes.Simple;
        private int _currentPageIndex = -1;

        /// <summary>Raised after SetWizardMode changed the mode.</summary>
        public event EventHandler WizardModeChanged;

        /// <summary>The state this wizard writes on the object it configures.</summary>
        public WizardDefinitionBase Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        /// <summary>How the wizard is being run.</summary>
        public WizardStatus Status { get; protected set; }

        /// <summary>The host running the wizard; set by Execute (and by the host before the pages show).</summary>
        public IWizardHostService Host { get; set; }

        /// <summary>The object the wizard was started on.</summary>
        public object Parent { get; private set; }

        /// <summary>The wizard the host runs (the one that chained this property wizard, or this one); null before a host is set.</summary>
        public Wizard Wizard
        {
            get { return Host == null ? null : Host.CurrentWizard as Wizard; }
        }

        /// <summary>The pages; created on first use.</summary>
        public WizardPageCollection Pages
        {
            get { return (WizardPageCollection)(_pages ?? (_pages = new WizardPageCollection(this))); }
        }

        /// <summary>The page the host shows first; the first enabled page when none is set.</summary>
        public WizardPage StartupPage
        {
            get { return (WizardPage)_startupPage; }
            set { _startupPage = value; }
        }

        /// <summary>The page shown; setting it moves there.</summary>
        public WizardPage CurrentPage
        {
            get { return _currentPageIndex >= 0 && _currentPageIndex < Pages.Count ? Pages[_currentPageIndex] : null; }
            set { NavigateTo(value); }
        }

        public int CurrentPageIndex
        {
            get { return _currentPageIndex; }
        }

        public WizardModes WizardMode
        {
            get { return _wizardMode; }
        }

        public void SetWizardMode(WizardModes mode)
        {
            if (_wizardMode == mode)
                return;
            _wizardMode = mode;
            OnWizardModeChanged();
        }

        protected virtual void OnWizardModeChanged()
        {
            EventHandler handler = WizardModeChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public virtual void Initialize(WizardInitializeArgs e)
        {
            Parent = e.Parent;
            Status = WizardStatus.Reconfigure;
        }

        public bool CanConfigureInstance(object parent)
        {
            return OnCanConfigureInstance(parent);
        }

        protected virtual bool OnCanConfigureInstance(object parent)
        {
            return true;
        }

        /// <summary>Called by the host when the wizard is shown; the startup page becomes current.</summary>
        public virtual void Execute(IWizardHostService host)
        {
            Host = host;
            OnActivated();
        }

        /// <summary>The wizard is shown: its startup page is activated.</summary>
        protected virtual void OnActivated()
        {
            WizardPage start = StartupPage ?? Pages.FirstOrDefault(p => p.Enabled);
            if (start != null)
                NavigateTo(start);
        }

        /// <summary>Moves to a page: the current page is deactivated (it may refuse), the new one activated.</summary>
        public bool NavigateTo(WizardPage page)
        {
            int target = Pages.IndexOf(page);
            Direction direction = target < _currentPageIndex ? Direction.Backward : Direction.Forward;
            return OnNavigateToPage(page, direction);
        }

        /// <summary>Moves to the page; false when the current page refuses to be left or the page refuses to show.</summary>
        protected virtual bool OnNavigateToPage(WizardPage destinationPage, Direction direction)
        {
            int target = Pages.IndexOf(destinationPage);
            if (target < 0)
                return false;
            WizardPage current = CurrentPage;
            if (current != null && current != destinationPage && !current.Deactivate())
                return false;
            _currentPageIndex = target;
            return destinationPage.Activate();
        }

        /// <summary>The work done when the wizard finishes, before Execute; true when it may finish.</summary>
        public virtual bool Complete()
        {
            return true;
        }

        /// <summary>Finishing: the wizard may refuse (OnFinish); then Complete runs.</summary>
        public bool Finish(IWizardHostService host)
        {
            Host = host;
            if (!OnFinish(host))
                return false;
            if (!Complete())
                return false;
            Status = WizardStatus.Complete;
            return true;
        }

        /// <summary>The current page must be valid and leave; the definition is marked modified.</summary>
        protected virtual bool OnFinish(IWizardHostService host)
        {
            WizardPage current = CurrentPage;
            if (current != null && (!current.VerifyComplete() || !current.Deactivate()))
                return false;
            if (_definition != null)
                _definition.SetModified();
            return true;
        }

        public bool Cancel(IWizardHostService host)
        {
            if (!OnCancel(host))
                return false;
            Status = WizardStatus.EndUserCanceled;
            return true;
        }

        protected virtual bool OnCancel(IWizardHostService host)
        {
            return true;
        }

        private void DisposePages()
        {
            foreach (WizardPage page in Pages)
                page.Dispose();
            Pages.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _pages != null)
                DisposePages();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A wizard dragged from the toolbox onto an item: it creates the object it configures
    /// (new execution), or is run again on it (re-execution); the delayed forms set the object
    /// up without showing the pages.
    /// </summary>
    public class Wizard : PropertyWizard, IWizard
    {
        /// <summary>The wizard's definition; the object it creates keeps it.</summary>
        public new WizardDefinition Definition
        {
            get { return base.Definition as WizardDefinition; }
            set { base.Definition = value; }
        }

        public override void Initialize(WizardInitializeArgs e)
        {
            InitializeForReExecution(e);
        }

        public virtual void InitializeForNewExecution(WizardInitializeArgs e)
        {
            Start(e, WizardStatus.NewExecution);
        }

        public virtual void InitializeForNewDelayedExecution(WizardInitializeArgs e)
        {
            Start(e, WizardStatus.NewDelayedExecution);
        }

        public virtual void InitializeForReExecution(WizardInitializeArgs e)
        {
            Start(e, WizardStatus.ReExecution);
        }

        public virtual void InitializeForDelayedExecution(WizardInitializeArgs e)
        {
            Start(e, WizardStatus.DelayedExecution);
        }

        private void Start(WizardInitializeArgs e, WizardStatus status)
        {
            base.Initialize(e);
            Status = status;
        }

        public bool WizardDroppedMustContinue(object parent, IWizardHostService host)
        {
            return OnWizardDroppedMustContinue(parent, host);
        }

        /// <summary>Whether the host goes on to show the pages after the wizard was dropped.</summary>
        protected virtual bool OnWizardDroppedMustContinue(object parent, IWizardHostService wizardHost)
        {
            return true;
        }
    }
}

namespace SourceCode.Workflow.WizardFramework
{
    using SourceCode.Workflow.Authoring;

    /// <summary>
    /// A wizard that configures a field part dropped into a field text box: the box gives it the
    /// part (InitializeFieldPart) and the object the box belongs to (ContainerObject), and takes
    /// FieldPart back when the wizard finished (Cancelled false).
    /// </summary>
    public class SolriVoPartWizard : Wizard
    {
        public SolriVoPart FieldPart { get; set; }
        public object ContainerObject { get; set; }
        public bool Cancelled { get; set; } = true;

        public virtual void InitializeFieldPart(SolriVoPart part)
        {
            FieldPart = part;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using SourceCode.Framework;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.VisualDesigners.WizardHost
{
    /// <summary>
    /// Runs wizards in the designer: each wizard is initialized on its object, then shown in a
    /// window with its page list and Back / Next / Finish / Cancel; Finish finishes every wizard
    /// run (OnFinish, Complete), Cancel cancels them.
    /// </summary>
    public class WizardHost : IWizardHostService
    {
        /// <summary>The message boxes and modal windows, also reached as WizardHost.ModalWindow.</summary>
        public class ModalWindow : global::SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow
        {
            private ModalWindow()
            {
            }
        }

        private readonly List<PropertyWizard> _wizards = new List<PropertyWizard>();
        private readonly IntPtr _owner;
        // The window and its page list, content and info bar. Kept untyped: a field of a WPF type
        // would make the runtime load WPF with the host, and starting the wizards (which adds
        // their objects) must run without it.
        private readonly object[] _ui = new object[4];
        private PropertyWizard _current;
        private bool _pagesHidden;

        public WizardHost(IntPtr owner, IServiceProvider serviceProvider)
        {
            _owner = owner;
            ServiceProvider = serviceProvider;
            AllowUserToShowHideWizardPages = true;
        }

        private Window _window { get { return (Window)_ui[0]; } set { _ui[0] = value; } }
        private ListBox _pageList { get { return (ListBox)_ui[1]; } set { _ui[1] = value; } }
        private ContentControl _content { get { return (ContentControl)_ui[2]; } set { _ui[2] = value; } }
        private TextBlock _infoBar { get { return (TextBlock)_ui[3]; } set { _ui[3] = value; } }

        public IntPtr WindowHandle
        {
            get { return _ui[0] == null ? _owner : HandleOf(_ui[0]); }
        }

        private static IntPtr HandleOf(object window)
        {
            return new WindowInteropHelper((Window)window).Handle;
        }

        public IServiceProvider ServiceProvider { get; private set; }

        public PropertyWizard CurrentWizard
        {
            get { return _current; }
        }

        public object AvalonWindowObject
        {
            get { return _ui[0]; }
        }

        public bool AllowUserToShowHideWizardPages { get; set; }
        public WizardHostFinishBehaviour FinishButtonBehaviour { get; set; }

        /// <summary>The wizards this host runs, in order.</summary>
        public IList<PropertyWizard> Wizards
        {
            get { return _wizards; }
        }

        /// <summary>Runs one wizard on its object; see the array form.</summary>
        public static bool RunWizard(IntPtr owner, IPropertyWizard wizard, WizardInitializeArgs args, object context, object project, WizardClosedHandler closed,
            bool showPageList, bool allowBack, bool allowNext, bool allowFinish, bool allowCancel, bool modal)
        {
            return RunWizard(owner, new[] { wizard }, new[] { args }, context, project, closed, showPageList, allowBack, allowNext, allowFinish, allowCancel, modal);
        }

        /// <summary>
        /// Initializes each wizard on its arguments (Start: new, delayed or re-execution for toolbox
        /// wizards, Initialize for property wizards), shows them and tells closed the outcome.
        /// Wizards set up for delayed execution are not shown; false when none is left to show.
        /// </summary>
        public static bool RunWizard(IntPtr owner, IPropertyWizard[] wizards, WizardInitializeArgs[] args, object context, object project, WizardClosedHandler closed,
            bool showPageList, bool allowBack, bool allowNext, bool allowFinish, bool allowCancel, bool modal)
        {
            IServiceProvider services = project as IServiceProvider ?? context as IServiceProvider;
            WizardHost host = new WizardHost(owner, services);
            for (int i = 0; i < wizards.Length; i++)
            {
                if (!wizards[i].CanConfigureInstance(args[i].Parent))
                    throw new InvalidOperationException(wizards[i].GetType().Name + " cannot configure " + args[i].Parent + ".");
                if (Start(wizards[i], args[i], host))
                    host.AddWizard(wizards[i], args[i].Parent);
            }
            if (host._wizards.Count == 0)
                return false;
            bool finished = host.Run(showPageList && allowBack && allowNext, allowFinish, allowCancel, modal);
            if (closed != null)
                closed(args, !finished);
            return finished;
        }

        /// <summary>
        /// Initializes a wizard by the way it is run: a toolbox wizard dropped on an item creates
        /// its object, as new execution when it goes on to its pages (WizardDroppedMustContinue),
        /// else as new delayed execution; one started otherwise runs as its arguments' execution
        /// mode says; a property wizard is initialized. False when the wizard is not to be shown.
        /// </summary>
        private static bool Start(IPropertyWizard wizard, WizardInitializeArgs args, IWizardHostService host)
        {
            IWizard toolboxWizard = wizard as IWizard;
            if (toolboxWizard == null)
            {
                wizard.Initialize(args);
                return true;
            }
            WizardExecutionModes mode = args.ExecutionMode;
            if (args.IsDropped)
                mode = toolboxWizard.WizardDroppedMustContinue(args.Parent, host) ? WizardExecutionModes.NewExecution : WizardExecutionModes.NewDelayedExecution;
            switch (mode)
            {
                case WizardExecutionModes.NewDelayedExecution:
                    toolboxWizard.InitializeForNewDelayedExecution(args);
                    return false;
                case WizardExecutionModes.DelayedExecution:
                    toolboxWizard.InitializeForDelayedExecution(args);
                    return false;
                case WizardExecutionModes.ReExecution:
                    toolboxWizard.InitializeForReExecution(args);
                    return true;
                default:
                    toolboxWizard.InitializeForNewExecution(args);
                    return true;
            }
        }

        public void AddWizard(IPropertyWizard wizard, object parent)
        {
            PropertyWizard w = wizard as PropertyWizard;
            if (w == null)
                throw new ArgumentException("Only wizards of the wizard framework can be hosted.", "wizard");
            w.Host = this;
            _wizards.Add(w);
        }

        /// <summary>Finishes the wizards (all, or the current one as FinishButtonBehaviour says); false when one refuses.</summary>
        public bool FinishAll()
        {
            IEnumerable<PropertyWizard> wizards = FinishButtonBehaviour == WizardHostFinishBehaviour.SaveAll || _current == null ? _wizards : new List<PropertyWizard> { _current };
            foreach (PropertyWizard wizard in wizards)
            {
                _current = wizard;
                if (!wizard.Finish(this))
                    return false;
            }
            return true;
        }

        public void CancelAll()
        {
            foreach (PropertyWizard wizard in _wizards)
                wizard.Cancel(this);
        }

        private bool Run(bool showPageList, bool allowFinish, bool allowCancel, bool modal)
        {
            if (_wizards.Count == 0)
                return false;
            bool finished = false;
            _window = new Window { Width = 720, Height = 520, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            if (_owner != IntPtr.Zero)
                new WindowInteropHelper(_window).Owner = _owner;
            DockPanel root = new DockPanel();
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            root.Children.Add(buttons);
            _infoBar = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) };
            DockPanel.SetDock(_infoBar, Dock.Top);
            root.Children.Add(_infoBar);
            _pageList = new ListBox { Width = 160, Visibility = showPageList ? Visibility.Visible : Visibility.Collapsed };
            DockPanel.SetDock(_pageList, Dock.Left);
            _pageList.SelectionChanged += (s, e) =>
            {
                WizardPage page = _pageList.SelectedItem as WizardPage;
                if (page != null && page != _current.CurrentPage)
                    Show(page);
            };
            root.Children.Add(_pageList);
            // Pages find the designer framework's host among their parents (window handle, services).
            _content = new global::SourceCode.Workflow.DesignerFramework.WizardHost(WindowHandle, ServiceProvider);
            root.Children.Add(_content);
            Button back = Add(buttons, "< Back", ShowPreviousPage);
            Button next = Add(buttons, "Next >", ShowNextPage);
            Button finish = Add(buttons, "Finish", () => { if (FinishAll()) { finished = true; _window.Close(); } });
            finish.IsEnabled = allowFinish;
            Button cancel = Add(buttons, "Cancel", CancelWizard);
            cancel.IsEnabled = allowCancel;
            _window.Content = root;

            _current = _wizards[0];
            foreach (PropertyWizard wizard in _wizards)
                wizard.Execute(this);
            _current = _wizards[0];
            Show(_current.CurrentPage ?? _current.Pages.FirstOrDefault(p => p.Enabled));
            if (modal)
                _window.ShowDialog();
            else
                _window.Show();
            if (!finished)
                CancelAll();
            return finished;
        }

        private static Button Add(Panel panel, string text, Action click)
        {
            Button button = new Button { Content = text, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            button.Click += (s, e) => click();
            panel.Children.Add(button);
            return button;
        }

        private void Show(WizardPage page)
        {
            if (page == null || !_current.NavigateTo(page))
                return;
            _content.Content = page;
            _infoBar.Text = page.IsInfoBarVisible ? page.InfoBarContent : null;
            _window.Title = page.TitleBarContent;
            _pageList.ItemsSource = _pagesHidden ? null : _current.Pages.Where(p => p.Visible).ToList();
            _pageList.SelectedItem = page;
        }

        /// <summary>The next enabled, visible page of the current wizard.</summary>
        public void ShowNextPage()
        {
            if (_current == null)
                return;
            WizardPage current = _current.CurrentPage;
            if (current != null && !current.Validate())
                return;
            Show(_current.Pages.Skip(_current.CurrentPageIndex + 1).FirstOrDefault(p => p.Enabled && p.Visible));
        }

        public void ShowPreviousPage()
        {
            if (_current == null)
                return;
            Show(_current.Pages.Take(Math.Max(0, _current.CurrentPageIndex)).LastOrDefault(p => p.Enabled && p.Visible));
        }

        public void HideWizardPages()
        {
            _pagesHidden = true;
            if (_pageList != null)
                _pageList.Visibility = Visibility.Collapsed;
        }

        public void ChangeMouseCursorToWaiting()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void ResetMouseCursor()
        {
            Mouse.OverrideCursor = null;
        }

        public void CancelWizard()
        {
            if (_window != null)
                _window.Close();
        }

        public void Close()
        {
            if (_window != null)
                _window.Close();
        }

        public IModalWindow ShowModalWindow(IWizardPage[] pages, System.Drawing.Size size, bool topMost)
        {
            return global::SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(WindowHandle, pages, size, topMost);
        }

        public void ShowK2Error(object control, string message)
        {
            WizardPage page = _current == null ? null : _current.CurrentPage;
            if (page != null)
                page.ShowK2Error(control as FrameworkElement, message);
        }

        /// <summary>Points the designer's context browser at the object the current wizard works on.</summary>
        public void ShowObjectBrowser()
        {
            IContextBrowserService browser = ServiceProvider == null ? null : ServiceProvider.GetService(typeof(IContextBrowserService)) as IContextBrowserService;
            if (browser != null && _current != null)
                browser.Context = _current.Parent;
        }

        public IDisposable CreateTransaction(string name)
        {
            return new Transaction();
        }

        private sealed class Transaction : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}

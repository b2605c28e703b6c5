using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.VisualDesigners.WizardHost
{
    /// <summary>The content of a modal window: the shown page sits on a canvas above the button area.</summary>
    public class ModalWindowCanvas : DockPanel, IModalWindowCanvas
    {
        internal ModalWindowCanvas(ModalWindow window)
        {
            ModalWindow = window;
            Buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            SetDock(Buttons, Dock.Bottom);
            Children.Add(Buttons);
            Host = new Canvas();
            Children.Add(Host);
        }

        public IModalWindow ModalWindow { get; private set; }
        internal StackPanel Buttons { get; private set; }
        internal Canvas Host { get; private set; }
    }

    /// <summary>
    /// A dialog over the owner window that shows pages (or one canvas) with the buttons the
    /// caller turns on; OK and Finish validate the shown page, Next and Back move between pages.
    /// Also the message boxes of the wizards.
    /// </summary>
    public class ModalWindow : IModalWindow
    {
        private readonly Window _window;
        private readonly ModalWindowCanvas _canvas;
        private readonly List<UIElement> _pages;
        private readonly Dictionary<ModalWindowButtonTypes, Button> _buttons = new Dictionary<ModalWindowButtonTypes, Button>();
        private int _index;

        protected ModalWindow()
        {
        }

        private ModalWindow(IntPtr owner, IEnumerable<UIElement> pages, Size size, bool topMost)
        {
            _pages = pages.ToList();
            _canvas = new ModalWindowCanvas(this);
            _window = new Window { Width = size.Width, Height = size.Height + 60, Topmost = topMost, Content = _canvas, WindowStartupLocation = WindowStartupLocation.CenterOwner, ResizeMode = ResizeMode.NoResize, ShowInTaskbar = false };
            if (owner != IntPtr.Zero)
                new WindowInteropHelper(_window).Owner = owner;
            _window.Closed += (s, e) => WindowClosed?.Invoke(this, EventArgs.Empty);
            foreach (ModalWindowButtonTypes type in new[] { ModalWindowButtonTypes.Back, ModalWindowButtonTypes.Next, ModalWindowButtonTypes.Reset, ModalWindowButtonTypes.OK, ModalWindowButtonTypes.Finish, ModalWindowButtonTypes.Cancel })
            {
                ModalWindowButtonTypes t = type;
                Button button = new Button { Content = t.ToString(), MinWidth = 75, Margin = new Thickness(4, 0, 0, 0), Visibility = Visibility.Collapsed };
                button.Click += (s, e) => OnButton(t);
                _buttons[t] = button;
                _canvas.Buttons.Children.Add(button);
            }
            _buttons[ModalWindowButtonTypes.OK].Visibility = Visibility.Visible;
            _buttons[ModalWindowButtonTypes.Cancel].Visibility = Visibility.Visible;
            ShowPage(0);
        }

        public event EventHandler<ModalWindowButtonClickEventArgs> OKClicked;
        public event EventHandler<ModalWindowButtonClickEventArgs> CancelClicked;
        public event EventHandler<ModalWindowButtonClickEventArgs> FinishClicked;
        public event EventHandler<ModalWindowButtonClickEventArgs> ResetClicked;
        public event EventHandler<ModalWindowButtonClickEventArgs> BackClicked;
        public event EventHandler<ModalWindowButtonClickEventArgs> NextClicked;
        public event EventHandler WindowClosed;

        public object AvalonWindowObject
        {
            get { return _window; }
        }

        public IWizardPage CurrentPage
        {
            get { return _index < _pages.Count ? _pages[_index] as IWizardPage : null; }
        }

        public ModalWindowButtonTypes MostRecentButtonClicked { get; private set; }

        /// <summary>When on, Next/Back move between the pages and OK/Finish validate before closing.</summary>
        public bool IsDefaultButtonBehaviourEnabled { get; set; } = true;

        public static IModalWindow ShowModalWindow(IntPtr owner, IWizardPage[] pages, System.Drawing.Size size, bool topMost)
        {
            return new ModalWindow(owner, pages.OfType<UIElement>(), new Size(size.Width, size.Height), topMost);
        }

        public static IModalWindow ShowModalWindow(IntPtr owner, IWizardPage[] pages, Size size, bool topMost)
        {
            return new ModalWindow(owner, pages.OfType<UIElement>(), size, topMost);
        }

        public static IModalWindow ShowModalWindow(IntPtr owner, IWizardPage[] pages, Size size, bool topMost, IHelpService helpService)
        {
            return ShowModalWindow(owner, pages, size, topMost);
        }

        public static IModalWindow ShowModalWindow(IntPtr owner, UIElement content, Size size, bool topMost)
        {
            return new ModalWindow(owner, new[] { content }, size, topMost);
        }

        public static ModalWindowButtonTypes ShowMessage(string title, string message, params ModalWindowButtonTypes[] buttons)
        {
            return ShowMessage(IntPtr.Zero, ModalWindowIconTypes.Information, title, message, buttons);
        }

        public static ModalWindowButtonTypes ShowMessage(IntPtr owner, string title, string message, params ModalWindowButtonTypes[] buttons)
        {
            return ShowMessage(owner, ModalWindowIconTypes.Information, title, message, buttons);
        }

        public static ModalWindowButtonTypes ShowMessage(ModalWindowIconTypes icon, string title, string message, params ModalWindowButtonTypes[] buttons)
        {
            return ShowMessage(IntPtr.Zero, icon, title, message, buttons);
        }

        public static ModalWindowButtonTypes ShowMessage(IntPtr owner, ModalWindowIconTypes icon, string title, string message, string details, params ModalWindowButtonTypes[] buttons)
        {
            return ShowMessage(owner, icon, title, string.IsNullOrEmpty(details) ? message : message + Environment.NewLine + Environment.NewLine + details, buttons);
        }

        /// <summary>A message box with the buttons asked for; gives back the one clicked.</summary>
        public static ModalWindowButtonTypes ShowMessage(IntPtr owner, ModalWindowIconTypes icon, string title, string message, params ModalWindowButtonTypes[] buttons)
        {
            MessageBoxButton kind = MessageBoxButtonsFor(buttons);
            MessageBoxImage image = icon == ModalWindowIconTypes.Question ? MessageBoxImage.Question
                : icon == ModalWindowIconTypes.Warning ? MessageBoxImage.Warning
                : icon == ModalWindowIconTypes.Information || icon == ModalWindowIconTypes.None ? MessageBoxImage.Information
                : MessageBoxImage.Error;
            switch (MessageBox.Show(message, title, kind, image))
            {
                case MessageBoxResult.Yes: return ModalWindowButtonTypes.Yes;
                case MessageBoxResult.No: return ModalWindowButtonTypes.No;
                case MessageBoxResult.Cancel: return ModalWindowButtonTypes.Cancel;
                default: return buttons != null && buttons.Length > 0 ? buttons[0] : ModalWindowButtonTypes.OK;
            }
        }

        /// <summary>The message box buttons that carry the asked buttons.</summary>
        public static MessageBoxButton MessageBoxButtonsFor(ModalWindowButtonTypes[] buttons)
        {
            buttons = buttons ?? new ModalWindowButtonTypes[0];
            bool yes = buttons.Contains(ModalWindowButtonTypes.Yes), no = buttons.Contains(ModalWindowButtonTypes.No), cancel = buttons.Contains(ModalWindowButtonTypes.Cancel);
            if (yes && no)
                return cancel ? MessageBoxButton.YesNoCancel : MessageBoxButton.YesNo;
            return cancel ? MessageBoxButton.OKCancel : MessageBoxButton.OK;
        }

        public void Show()
        {
            _window.ShowDialog();
        }

        public void Close()
        {
            _window.Close();
        }

        public void Dispose()
        {
            if (_window.IsVisible)
                _window.Close();
        }

        public void SetTitle(string title)
        {
            _window.Title = title;
        }

        public void ShowButton(ModalWindowButtonTypes button)
        {
            Button b;
            if (_buttons.TryGetValue(button, out b))
                b.Visibility = Visibility.Visible;
        }

        public void HideButton(ModalWindowButtonTypes button)
        {
            Button b;
            if (_buttons.TryGetValue(button, out b))
                b.Visibility = Visibility.Collapsed;
        }

        public void EnableButton(ModalWindowButtonTypes button)
        {
            Button b;
            if (_buttons.TryGetValue(button, out b))
                b.IsEnabled = true;
        }

        public void DisableButton(ModalWindowButtonTypes button)
        {
            Button b;
            if (_buttons.TryGetValue(button, out b))
                b.IsEnabled = false;
        }

        public void CreateButtonArea(bool show)
        {
            _canvas.Buttons.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            if (show)
                foreach (Button b in _buttons.Values)
                    b.Visibility = Visibility.Collapsed;
        }

        /// <summary>Back/Next/Finish/Cancel, as in a wizard.</summary>
        public void EnableStandardWizardBehaviour()
        {
            IsDefaultButtonBehaviourEnabled = true;
            HideButton(ModalWindowButtonTypes.OK);
            ShowButton(ModalWindowButtonTypes.Back);
            ShowButton(ModalWindowButtonTypes.Next);
            ShowButton(ModalWindowButtonTypes.Finish);
            ShowButton(ModalWindowButtonTypes.Cancel);
            ShowPage(_index);
        }

        /// <summary>Changes made while the window is open belong to the given object's undo transaction (none kept here).</summary>
        public void EnabledUndoTransaction(object transactionContext)
        {
        }

        public void ShowK2Error(object control, string message)
        {
            WizardPage page = CurrentPage as WizardPage;
            if (page != null)
                page.ShowK2Error(control as FrameworkElement, message);
            else
                MessageBox.Show(_window, message, _window.Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>What the object browser beside the window shows (set by ShowObjectBrowser).</summary>
        public object ObjectBrowserContext { get; private set; }

        public void ShowObjectBrowser(object context, object pluginContext)
        {
            ObjectBrowserContext = pluginContext ?? context;
        }

        private void ShowPage(int index)
        {
            if (_pages.Count == 0)
                return;
            _index = Math.Max(0, Math.Min(index, _pages.Count - 1));
            _canvas.Host.Children.Clear();
            _canvas.Host.Children.Add(_pages[_index]);
            WizardPage page = _pages[_index] as WizardPage;
            if (page != null)
            {
                page.Activate();
                if (!string.IsNullOrEmpty(page.TitleBarContent))
                    _window.Title = page.TitleBarContent;
            }
            _buttons[ModalWindowButtonTypes.Back].IsEnabled = _index > 0;
            _buttons[ModalWindowButtonTypes.Next].IsEnabled = _index < _pages.Count - 1;
        }

        private bool PageAccepts()
        {
            WizardPage page = CurrentPage as WizardPage;
            return page == null || (page.Validate() && page.Deactivate());
        }

        private void OnButton(ModalWindowButtonTypes button)
        {
            MostRecentButtonClicked = button;
            ModalWindowButtonClickEventArgs args = new ModalWindowButtonClickEventArgs(button);
            EventHandler<ModalWindowButtonClickEventArgs> handler =
                button == ModalWindowButtonTypes.OK ? OKClicked
                : button == ModalWindowButtonTypes.Cancel ? CancelClicked
                : button == ModalWindowButtonTypes.Finish ? FinishClicked
                : button == ModalWindowButtonTypes.Reset ? ResetClicked
                : button == ModalWindowButtonTypes.Back ? BackClicked : NextClicked;
            if (handler != null)
                handler(this, args);
            if (args.Cancelled || !IsDefaultButtonBehaviourEnabled)
                return;
            switch (button)
            {
                case ModalWindowButtonTypes.Next:
                    if (PageAccepts())
                        ShowPage(_index + 1);
                    break;
                case ModalWindowButtonTypes.Back:
                    ShowPage(_index - 1);
                    break;
                case ModalWindowButtonTypes.OK:
                case ModalWindowButtonTypes.Finish:
                    if (PageAccepts())
                    {
                        _window.DialogResult = true;
                        _window.Close();
                    }
                    break;
                case ModalWindowButtonTypes.Cancel:
                    _window.Close();
                    break;
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Notification
{
    /// <summary>
    /// The formatting bar over a mail body box: bold, italic, underline and lists act on the
    /// box's selection; the template buttons let the page load, clear and preview an HTML body.
    /// </summary>
    public class FormattingToolbar : ToolBar, IDisposable
    {
        private readonly K2TextBox _textBox;
        private readonly Button[] _formatting;
        private readonly Button _select, _clear, _preview;

        public FormattingToolbar(K2TextBox textBox)
        {
            _textBox = textBox;
            _formatting = new[]
            {
                Command("B", EditingCommands.ToggleBold), Command("I", EditingCommands.ToggleItalic), Command("U", EditingCommands.ToggleUnderline),
                Command("•", EditingCommands.ToggleBullets), Command("1.", EditingCommands.ToggleNumbering)
            };
            _select = Raise("Template...", () => SelectHtmlTemplateClick);
            _clear = Raise("Clear template", () => ClearHtmlTemplateClick);
            _preview = Raise("Preview", () => PreviewHtmlClick);
        }

        public event EventHandler<RoutedEventArgs> SelectHtmlTemplateClick;
        public event EventHandler<RoutedEventArgs> ClearHtmlTemplateClick;
        public event EventHandler<RoutedEventArgs> PreviewHtmlClick;

        /// <summary>The height of the buttons.</summary>
        public double SelectionControlsHeight
        {
            get { return _select.Height; }
            set { foreach (object item in Items) ((Button)item).Height = value; }
        }

        private Button Command(string text, RoutedUICommand command)
        {
            Button button = new Button { Content = text, Command = command, CommandTarget = _textBox, ToolTip = command.Text };
            Items.Add(button);
            return button;
        }

        private Button Raise(string text, Func<EventHandler<RoutedEventArgs>> handler)
        {
            Button button = new Button { Content = text };
            button.Click += (s, e) => handler()?.Invoke(this, e);
            Items.Add(button);
            return button;
        }

        /// <summary>The formatting buttons work only on a body that is not an HTML template.</summary>
        public void SetFormattingControlsState(bool enabled)
        {
            foreach (Button button in _formatting)
                button.IsEnabled = enabled;
            _select.IsEnabled = enabled || _clear.IsEnabled;
        }

        /// <summary>Clearing and previewing apply to a loaded HTML template.</summary>
        public void SetHtmlTemplateControlsState(bool enabled)
        {
            _clear.IsEnabled = _preview.IsEnabled = enabled;
        }

        /// <summary>Re-reads the command states after the box changed.</summary>
        public void Refresh()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        public void Dispose()
        {
            Items.Clear();
        }
    }

    /// <summary>A window that shows a mail body as the recipient will see it (its design-time value, rendered as HTML).</summary>
    public class PreviewMessage : IDisposable
    {
        private readonly Window _window;

        public PreviewMessage(SolriVo body)
        {
            WebBrowser browser = new WebBrowser();
            string html = body == null ? string.Empty : body.DesignTimeValue;
            browser.NavigateToString(string.IsNullOrEmpty(html) ? "<html></html>" : html);
            _window = new Window { Title = "Preview", Width = 640, Height = 480, Content = browser, WindowStartupLocation = WindowStartupLocation.CenterScreen };
        }

        public bool? ShowDialog()
        {
            return _window.ShowDialog();
        }

        public void Dispose()
        {
            if (_window.IsVisible)
                _window.Close();
        }
    }
}

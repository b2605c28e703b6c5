/*
 * A grid of operator buttons that turns a click into an OperatorType and raises OperatorClicked.
 * The constructor gives each button a tooltip looked up in the resource strings by the button's
 * Tag. Button_Click maps that same Tag to the enum, and Dispose drops the panel and the
 * subscribers only once.
 */
namespace SourceCode.Workflow.Expressions.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using SourceCode.Workflow.Functions.Wizard.Properties;

    /// <summary>
    /// Interaction logic for OperatorButtons.xaml
    /// </summary>
    public partial class OperatorButtons : Grid, IDisposable
    {
        #region Events (1)

        public event OperatorClickedHandler OperatorClicked;

        #endregion Events

        #region Constructors (1)

        bool _isDisposed = false;

        public OperatorButtons()
        {
            InitializeComponent();

            // Every child of ButtonPanel must be a Button with a non-null Tag, or the cast or
            // ToString call throws here.
            foreach (Button b in this.ButtonPanel.Children)
            {
                var s = SourceCode.Workflow.Functions.Wizard.Properties.Resources.ResourceManager.GetString(b.Tag.ToString());
                b.ToolTip = s;
            }
        }

        #endregion Constructors

        #region Methods (2)

        // Private Methods (1)

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OperatorType type = OperatorType.None;
            var tag = ((Button)sender).Tag.ToString();

            // The tag "EEquals" is mapped by hand to Equals; every other tag must match an
            // OperatorType name exactly.
            if (tag.Equals("EEquals"))
            {
                type = OperatorType.Equals;
            }
            else 
            {
                try
                {
                    // Enum.Parse is case-sensitive and throws on unknown names, so an unrecognised
                    // tag raises the event with None instead of failing.
                    type = (OperatorType)Enum.Parse(typeof(OperatorType), tag);
                }
                catch
                {
                    type = OperatorType.None;
                }
            }

            if (this.OperatorClicked != null)
                this.OperatorClicked(type);
        }

        ~OperatorButtons()
        {
            // The finalizer path passes false, so only the event subscribers are cleared;
            // ButtonPanel is left alone.
            Dispose(false);
            _isDisposed = true;
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing.
            if (_isDisposed)
                return;

            Dispose(true);
            GC.SuppressFinalize(this);
            _isDisposed = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ButtonPanel = null;
            }
            OperatorClicked = null;
        }


        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion Methods

        #region Delegates and Events (1)

        public delegate void OperatorClickedHandler(OperatorType type);

        #endregion Delegates and Events
    }
}

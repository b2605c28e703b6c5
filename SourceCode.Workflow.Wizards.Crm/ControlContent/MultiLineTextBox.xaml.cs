/*
 * Edits a multi-line field value in a K2TextBox created in code, with formatting off and the
 * Return key accepted. The constructor loads the box with multiLineValue.Clone, and OnInitialized
 * places the box and its browser button in the grid. The Loaded handler connects host services and
 * a parent window. OnValidate only checks the value and nothing here writes to multiLineValue, so
 * callers read the edited field through ReturnValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Design;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Authoring;
using SolriVoAssist = SourceCode.Workflow.Wizards.Crm.Common.SolriVoAssist;
using SourceCode.Workflow.Wizards.Crm.Controls.Resources;
using SourceCode.Workflow.Wizards.Crm;

namespace SourceCode.Workflow.Wizards.Crm.ControlContent
{
    /// <summary>
    /// Interaction logic for MultiLineTextBox.xaml
    /// </summary>
    public partial class MultiLineTextBox : WizardPage
    {
        private SourceCode.Framework.IWizardHostService _wizardHost;
        private SourceCode.Workflow.WizardFramework.Controls.K2TextBox _k2txtMultiLineValue = new SourceCode.Workflow.WizardFramework.Controls.K2TextBox();
        private Button _btnMultiLineValue = new Button();
        /// <summary>
        /// When this is null and a host exists, Loaded parents the text box by the host's window
        /// handle instead.
        /// </summary>
        private System.Windows.Window _controlParentWindow;
        
        /// <summary>
        /// Returns the text box's current field, not the object passed to the constructor.
        /// </summary>
        public SourceCode.Workflow.Authoring.SolriVo ReturnValue
        {
            get
            {
                return _k2txtMultiLineValue.SolriVo;
            }
        }

        public System.Windows.Window ControlParentWindow
        {
            get
            {
                return _controlParentWindow;
            }
            set
            {
                _controlParentWindow = value;
            }
        }

        public MultiLineTextBox(SourceCode.Framework.IWizardHostService wizardHost, SourceCode.Workflow.Authoring.SolriVo multiLineValue, string textBoxHeading)
        {
            _wizardHost = wizardHost;

            InitializeComponent();

            txbHeading.Text = textBoxHeading;

            _k2txtMultiLineValue.EnableFormatting = false;
            // A fixed height of 70 gives the box space for more than one line, which AcceptsReturn
            // allows the user to enter.
            _k2txtMultiLineValue.Height = 70;
            _k2txtMultiLineValue.AcceptsReturn = true;
            _k2txtMultiLineValue.SolriVo = multiLineValue.Clone<SolriVo>();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            Grid.SetRow(_k2txtMultiLineValue, 2);
            grdMain.Children.Add(_k2txtMultiLineValue);
            Grid.SetColumn(_btnMultiLineValue, 2);
            Grid.SetRow(_btnMultiLineValue, 2);
            grdMain.Children.Add(_btnMultiLineValue);
            _btnMultiLineValue.Style = (Style)FindResource("K2ContextBrowserButtonStyle");
            // Top alignment keeps the button beside the top of the taller box instead of
            // stretching over the row.
            _btnMultiLineValue.VerticalAlignment = VerticalAlignment.Top;
            _k2txtMultiLineValue.ContextBrowserButton = _btnMultiLineValue;

            Loaded += new RoutedEventHandler(MultiLineTextBox_Loaded);
        }

        protected override bool OnValidate()
        {
            // Fails when the field has no parts, or when its first part is a plain value and the
            // field's design-time value is empty.
            if (_k2txtMultiLineValue.SolriVo.Parts.Count.Equals(0) || (SolriVoAssist.IsValueTypePart(_k2txtMultiLineValue.SolriVo.Parts[0]) && _k2txtMultiLineValue.SolriVo.DesignTimeValue.Equals("")))
            {
                base.ShowK2Error(_k2txtMultiLineValue, Resource.errorInvalidValue);
                return false;
            }

            // The content must then pass StandardValidation.IsValidCharCount with a limit of 1023;
            // length is checked only after the emptiness test passes.
            if (!SourceCode.Workflow.Wizards.Validation.StandardValidation.IsValidCharCount(_k2txtMultiLineValue, 1023))
            {
                base.ShowK2Error(_k2txtMultiLineValue, CrmSharedResources.errorInvalidCharCount);
                return false;
            }

            base.HideK2Error(_k2txtMultiLineValue);      
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The host is dropped on every call; the text box is disposed and nulled only when
            // disposing is true, so a second call skips it.
            _wizardHost = null;

            if (disposing)
            {
                Loaded -= new RoutedEventHandler(MultiLineTextBox_Loaded);

                if (_k2txtMultiLineValue != null)
                {
                    _k2txtMultiLineValue.Dispose();
                    _k2txtMultiLineValue = null;
                }
            }

            base.Dispose(disposing);
        }

        private void MultiLineTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (_wizardHost != null)
            {
                if (_wizardHost.ServiceProvider != null)
                {
                    _k2txtMultiLineValue.PluginContext = _wizardHost.ServiceProvider;
                    // The box is marked required only together with the plugin context, that is,
                    // when the host and its ServiceProvider both exist.
                    _k2txtMultiLineValue.IsRequired = true;
                }
            }

            // The host's window handle is used only when no ControlParentWindow was set and a host
            // exists; otherwise the box takes ControlParentWindow as its parent window.
            if (ControlParentWindow == null && _wizardHost != null)
            {
                IntPtr parentWindow = _wizardHost.WindowHandle;

                _k2txtMultiLineValue.ParentWindowHandle = _wizardHost.WindowHandle;
            }
            else
            {
                _k2txtMultiLineValue.ParentWindow = ControlParentWindow;
            }

            base.PageHelpIndex = "0";

            _k2txtMultiLineValue.Focus();

        }
    }
}

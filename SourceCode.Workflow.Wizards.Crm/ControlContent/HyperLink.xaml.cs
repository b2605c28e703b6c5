/*
 * Edits a hyperlink held as one SolriVo: the URL parts, a separator ValueTypePart of comma and
 * space, then the description parts. The constructor splits an existing value at the first
 * separator into two K2TextBox controls built in code. OnInitialized places them and their browser
 * buttons in the grid, and the Loaded handler connects them to host services and a parent window.
 * OnValidate checks the URL, then rebuilds the caller's SolriVo in place in the same layout, and
 * ReturnValue returns that instance.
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

namespace SourceCode.Workflow.Wizards.Crm.ControlContent
{
    /// <summary>
    /// Interaction logic for HyperLink.xaml
    /// </summary>
    public partial class HyperLink : WizardPage
    {
        private SourceCode.Framework.IWizardHostService _wizardHost;
        /// <summary>
        /// The caller's field, rewritten in place by OnValidate.
        /// </summary>
        private SourceCode.Workflow.Authoring.SolriVo _singleValue;
        private SourceCode.Workflow.WizardFramework.Controls.K2TextBox _k2txtURLValue = new SourceCode.Workflow.WizardFramework.Controls.K2TextBox();
        private SourceCode.Workflow.WizardFramework.Controls.K2TextBox _k2txtDescValue = new SourceCode.Workflow.WizardFramework.Controls.K2TextBox();
        private Button _btnURLValue = new Button();
        private Button _btnDescValue = new Button();

        /// <summary>
        /// Holds the default URL prefix used for an empty field; kept in a field so Dispose can
        /// release it.
        /// </summary>
        private SourceCode.Workflow.Authoring.SolriVo _tmpSolriVo;
        /// <summary>
        /// When this is null and a host exists, Loaded parents the text boxes by the host's window
        /// handle instead.
        /// </summary>
        private System.Windows.Window _controlParentWindow;
        
        public SourceCode.Workflow.Authoring.SolriVo ReturnValue
        {
            get { return _singleValue; }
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

        public HyperLink(SourceCode.Framework.IWizardHostService wizardHost, SourceCode.Workflow.Authoring.SolriVo singleValue, string textBoxHeading)
        {
            _wizardHost = wizardHost;
            _singleValue = singleValue;
            // Created with the same Parent as the incoming value, as is every field this page
            // builds.
            _tmpSolriVo = new SolriVo(_singleValue.Parent);

            InitializeComponent();
            
            txbHeading.Text = textBoxHeading;

            txbDesc.Text = CrmSharedResources.txbDesc;

            int count = _singleValue.Parts.Count;
            // An empty value starts the URL box with a scheme prefix and the description empty,
            // and returns before the split below.
            if (count.Equals(0))
            {
                _tmpSolriVo.Parts.Add(new ValueTypePart("http://"));
                _k2txtURLValue.SolriVo = _tmpSolriVo;
                _k2txtDescValue.SolriVo = new SolriVo(_singleValue.Parent);
                return;
            }

            // Parts before the first part whose design-time value is a comma and space go to the
            // URL. That separator is dropped, and every later part, including further separators,
            // goes to the description. For example [U1, sep, D1] gives URL [U1] and description
            // [D1]; with no separator all parts become the URL.
            bool isDescPart = false;
            _k2txtURLValue.Clear();
            _k2txtDescValue.Clear();
            SolriVo tmpLinkField = new SolriVo(_singleValue.Parent);
            SolriVo tmpNameField = new SolriVo(_singleValue.Parent);
            foreach (SolriVoPart fieldpart in _singleValue.Parts)
            {
                if (!isDescPart)
                {
                    if (fieldpart.DesignTimeValue.Equals(", "))
                    {
                        isDescPart = true;
                    }
                    else
                    {
                        tmpLinkField.Parts.Add(fieldpart.Clone<SolriVoPart>());
                    }
                }
                else
                {
                    tmpNameField.Parts.Add(fieldpart.Clone<SolriVoPart>());
                }
            }

            _k2txtURLValue.SolriVo = tmpLinkField;
            _k2txtDescValue.SolriVo = tmpNameField;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The URL box goes in row 2 and the description box in row 6 of grdMain, each with its
            // browser button in column 2.
            Grid.SetRow(_k2txtURLValue, 2);
            grdMain.Children.Add(_k2txtURLValue);
            Grid.SetColumn(_btnURLValue, 2);
            Grid.SetRow(_btnURLValue, 2);
            grdMain.Children.Add(_btnURLValue);
            _btnURLValue.Style = (Style)FindResource("K2ContextBrowserButtonStyle");
            _k2txtURLValue.ContextBrowserButton = _btnURLValue;
            
            Grid.SetRow(_k2txtDescValue, 6);
            grdMain.Children.Add(_k2txtDescValue);
            Grid.SetColumn(_btnDescValue, 2);
            Grid.SetRow(_btnDescValue, 6);
            grdMain.Children.Add(_btnDescValue);
            _btnDescValue.Style = (Style)FindResource("K2ContextBrowserButtonStyle");
            _k2txtDescValue.ContextBrowserButton = _btnDescValue;
            Loaded += new RoutedEventHandler(SingleTextBox_Loaded);
        }

        protected override bool OnValidate()
        {
            // Checks run in order and stop at the first failure: the URL needs a part, a leading
            // plain value must not be empty, and a leading XmlFieldPart needs an XPath longer than
            // one character.
            if (_k2txtURLValue.SolriVo.Parts.Count.Equals(0))
            {
                base.ShowK2Error(_k2txtURLValue, Resource.errorInvalidValue);
                return false;
            }
            if (SolriVoAssist.IsValueTypePart(_k2txtURLValue.SolriVo.Parts[0]) && _k2txtURLValue.SolriVo.DesignTimeValue.Equals(""))
            {
                base.ShowK2Error(_k2txtURLValue, Resource.errorInvalidValue);
                return false;
            }
            // GetType equality matches XmlFieldPart exactly, so a part of a type derived from it
            // skips this check.
            if ((_k2txtURLValue.SolriVo.Parts[0].GetType().Equals(typeof(XmlFieldPart))) && ((_k2txtURLValue.SolriVo.Parts[0]) as XmlFieldPart).XPath.Length <= 1)
            {
                base.ShowK2Error(_k2txtURLValue, Resource.errorXmlField);
                return false;
            }

            // With URL [U1] and description [D1, D2] the result is [U1, separator, D1, D2]. An
            // empty description adds no separator, so the constructor later reads the whole value
            // back as the URL.
            _singleValue.Parts.Clear();
            _singleValue.Parts.AddRange(_k2txtURLValue.SolriVo.Parts.ToArray());
            if (_k2txtDescValue.SolriVo.Parts.Count > 0)
            {
                _singleValue.Parts.Add(new ValueTypePart(", "));
                _singleValue.Parts.AddRange(_k2txtDescValue.SolriVo.Parts.ToArray());
            }

            base.HideK2Error(_k2txtURLValue);      
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The host is dropped on every call. The text boxes and the temporary field are
            // disposed only when disposing is true, and they are nulled so a second call skips
            // them.
            _wizardHost = null;

            if (disposing)
            {
                Loaded -= new RoutedEventHandler(SingleTextBox_Loaded);

                if (_k2txtDescValue != null)
                {
                    _k2txtDescValue.Dispose();
                    _k2txtDescValue = null;
                }
                if (_k2txtURLValue != null)
                {
                    _k2txtURLValue.Dispose();
                    _k2txtURLValue = null;
                }

                if (_tmpSolriVo != null)
                {
                    _tmpSolriVo.Dispose();
                    _tmpSolriVo = null;
                }
            }

            base.Dispose(disposing);
        }

        private void SingleTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (_wizardHost != null)
            {
                if (_wizardHost.ServiceProvider != null)
                {
                    _k2txtURLValue.PluginContext = _wizardHost.ServiceProvider;
                    // Only the URL box is marked required; the description may stay empty.
                    _k2txtURLValue.IsRequired = true;

                    _k2txtDescValue.PluginContext = _wizardHost.ServiceProvider;
                }
            }

            // The host's window handle is used only when no ControlParentWindow was set and a host
            // exists; otherwise both boxes take ControlParentWindow as their parent window.
            if (ControlParentWindow == null && _wizardHost != null)
            {
                IntPtr parentWindow = _wizardHost.WindowHandle;

                _k2txtURLValue.ParentWindowHandle = _wizardHost.WindowHandle;
                _k2txtDescValue.ParentWindowHandle = _wizardHost.WindowHandle;
            }
            else
            {
                _k2txtURLValue.ParentWindow = ControlParentWindow;
                _k2txtDescValue.ParentWindow = ControlParentWindow;
            }

            base.PageHelpIndex = "0";

            _k2txtURLValue.Focus();

        }
    }
}

/*
 * Hosts one K2TextBox on a wizard page so the user can build a single SolriVo value under a
 * heading, with an optional context browser button. The constructor configures the text box and
 * gives it a clone of the supplied value; OnInitialized puts it into row 2 of grdMain and hooks
 * Loaded, which wires the host's service provider, the required flag, the button and the parent
 * window. OnValidate runs its checks in a fixed order, shows the first failure on the text box and
 * returns false, and clears the error only when all pass. Dispose unhooks Loaded and disposes the
 * text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Markup;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Framework;
using SourceCode.SharePoint;
using SourceCode.Workflow.Wizards.Crm.Controls.Resources;
using SolriVoAssist = SourceCode.Workflow.Wizards.Crm.Common.SolriVoAssist;
using StandardValidation = SourceCode.Workflow.Wizards.Validation.StandardValidation;

namespace SourceCode.Workflow.Wizards.Crm.ControlContent
{
    public partial class SingleTextBox : WizardPage
    {
        #region Members

        /// <summary>
        /// Kept for Loaded, which reads its service provider and window handle; Dispose sets it to
        /// null.
        /// </summary>
        IWizardHostService _wizardHost;
        /// <summary>
        /// Created with the page, so the constructor can configure it before InitializeComponent
        /// and OnInitialized can add it to the grid.
        /// </summary>
        K2TextBox _k2txtSingleValue = new K2TextBox();
        Button _btnSingleValue = new Button();
        /// <summary>
        /// Decides which XPath rule OnValidate applies when the first part is an XmlFieldPart.
        /// </summary>
        bool _allowXMLFields;
        /// <summary>
        /// Starts true, so the constructor always sets FieldPartFilter; a later change only affects
        /// whether Loaded adds the context button.
        /// </summary>
        bool _showContextButton = true;
        /// <summary>
        /// Stays empty when the constructor gets null, so ToUpper in OnValidate never meets null
        /// and no type case matches.
        /// </summary>
        string _spType = "";
        /// <summary>
        /// The combined default turns the scope check in OnValidate off; any other value must equal
        /// the parsed scope of the first part.
        /// </summary>
        SolriVoScopeTypes _validFieldScopeType = SolriVoScopeTypes.Process | SolriVoScopeTypes.Activity;
        /// <summary>
        /// When set, OnValidate rejects text that names an existing XML field of this process.
        /// </summary>
        Process _currentProcessForProcessFieldNameValidation;
        /// <summary>
        /// As with the process, a non-null activity makes OnValidate reject names already among its
        /// XML fields.
        /// </summary>
        Activity _currentActivityForActivityFieldNameValidation;
        Window _controlParentWindow;

        #endregion

        #region Properties

        public K2TextBox K2TextBox
        {
            get { return _k2txtSingleValue; }
        }

        /// <summary>
        /// Reads the text box's current SolriVo each time, so it reflects the user's edits rather
        /// than the value passed to the constructor.
        /// </summary>
        public SolriVo ReturnValue
        {
            get { return _k2txtSingleValue.SolriVo; }
        }

        public bool ShowContextButton
        {
            get { return _showContextButton; }
            set { _showContextButton = value; }
        }

        public SolriVoScopeTypes ValidFieldScopeType
        {
            get { return _validFieldScopeType; }
            set { _validFieldScopeType = value; }
        }

        public Process CurrentProcessForProcessFieldNameValidation
        {
            get { return _currentProcessForProcessFieldNameValidation; }
            set { _currentProcessForProcessFieldNameValidation = value; }
        }

        public Activity CurrentActivityForActivityFieldNameValidation
        {
            get { return _currentActivityForActivityFieldNameValidation; }
            set { _currentActivityForActivityFieldNameValidation = value; }
        }

        /// <summary>
        /// Read once by Loaded, so it must be set before the page loads to take effect.
        /// </summary>
        public Window ControlParentWindow
        {
            get { return _controlParentWindow; }
            set { _controlParentWindow = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// singleField, allowUserInput and fieldPartFilter go straight to the text box; spType
        /// selects the number or currency checks in OnValidate and allowXMLFields the XPath rule.
        /// </summary>
        public SingleTextBox(IWizardHostService wizardHost, SolriVo singleValue, string textBoxHeading, bool singleField, bool allowUserInput, bool allowXMLFields, Type[] fieldPartFilter, string spType)
        {
            _wizardHost = wizardHost;
            if (spType != null)
            {
                _spType = spType;
            }

            _allowXMLFields = allowXMLFields;

            // The help topics of the SharePoint wizards (list items, documents, lists and libraries,
            // search, sites, workflow integration, records management, people and groups,
            // publishing) that share this page are left out with those wizards; others take the default.
            PageHelpIndex = "58001";

            // Must run before txbHeading is used, since that element comes from the XAML markup.
            InitializeComponent();

            txbHeading.Text = textBoxHeading;
            _k2txtSingleValue.SingleField = singleField;

            if (ShowContextButton)
            {
                _k2txtSingleValue.FieldPartFilter = fieldPartFilter;
            }

            _k2txtSingleValue.AllowUserInput = allowUserInput;
            // Holds the result of Clone<SolriVo> rather than singleValue itself, and ReturnValue
            // reads it back.
            _k2txtSingleValue.SolriVo = singleValue.Clone<SolriVo>();
        }

        #endregion

        #region Protected Methods

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            //Setup the text box
            Grid.SetRow(_k2txtSingleValue, 2);
            // Row 2 is shared with the context button, which Loaded puts in column 2 of the same
            // row.
            grdMain.Children.Add(_k2txtSingleValue);

            //Hook up the loaded event
            Loaded += new RoutedEventHandler(SingleTextBox_Loaded);
        }

        protected override bool OnValidate()
        {
            // An empty value fails here, which also keeps every later Parts[0] access in range.
            int iPartCount = _k2txtSingleValue.SolriVo.Parts.Count;
            if (iPartCount.Equals(0))
            {
                ShowK2Error(_k2txtSingleValue, Resource.errorInvalidValue);
                return false;
            }

            if (SolriVoAssist.IsValueTypePart(_k2txtSingleValue.SolriVo.Parts[0]))
            {
                // A value-type first part is read by casting the whole field, which relies on
                // SolriVo deriving from SolriVoPart.
                if (_k2txtSingleValue.SolriVo.DesignTimeValue.Equals(""))
                {
                    ShowK2Error(_k2txtSingleValue, Resource.errorInvalidValue);
                    return false;
                }
            }

            // With XML fields allowed, an XmlFieldPart passes only if its XPath is at most one
            // character, so a path such as "/a" fails with errorXmlFieldNode; without them it
            // passes only if longer, so a path of at most one character fails with errorXmlField.
            if (_allowXMLFields)
            {
                if (_k2txtSingleValue.SolriVo.Parts[0].GetType().Equals(typeof(XmlFieldPart)))
                {
                    if ((_k2txtSingleValue.SolriVo.Parts[0] as XmlFieldPart).XPath.Length > 1)
                    {
                        ShowK2Error(_k2txtSingleValue, Resource.errorXmlFieldNode);
                        return false;
                    }
                }
            }
            else
            {
                if (_k2txtSingleValue.SolriVo.Parts[0].GetType().Equals(typeof(XmlFieldPart)))
                {
                    if ((_k2txtSingleValue.SolriVo.Parts[0] as XmlFieldPart).XPath.Length <= 1)
                    {
                        ShowK2Error(_k2txtSingleValue, Resource.errorXmlField);
                        return false;
                    }
                }
            }

            // Only NUMBER and CURRENCY, matched case-insensitively, get type checks, and these
            // look at every part rather than just the first; any other _spType skips the switch.
            switch (_spType.ToUpper())
            {
                case "NUMBER":
                    foreach (SolriVoPart part in _k2txtSingleValue.SolriVo.Parts)
                    {
                        if (part.GetType().Equals(typeof(SourceCode.Workflow.Design.SmartObjectFieldPart)))
                        {
                            // More than one selected return fails; otherwise the first return's
                            // type name must be Number or AutoNumber, compared after ToUpper.
                            List<Return> returns = ((SmartObjectFieldPart)part).GetSelectedReturn;

                            if (returns.Count > 1)
                            {
                                ShowK2Error(_k2txtSingleValue, CrmSharedResources.errorInvalidSOPropCount);
                                return false;
                            }

                            if (!(returns[0].Type.ToUpper().Equals("NUMBER") || returns[0].Type.ToUpper().Equals("AUTONUMBER")))
                            {
                                ShowK2Error(_k2txtSingleValue, CrmSharedResources.errorInvalidSOPropNumericType);
                                return false;
                            }
                        }
                        else
                        {
                            bool isValid = true;
                            // A part with a known type other than object must be one of the listed
                            // .NET numeric types; an untyped part is judged by its literal text,
                            // which passes when empty and otherwise must satisfy
                            // StandardValidation.IsNumber. For example, a string-typed part fails
                            // even if its text is "5".
                            if (part.ValueType != null && part.ValueType != typeof(object))
                            {
                                switch (part.ValueType.ToString())
                                {
                                    case "System.Byte":
                                    case "System.Decimal":
                                    case "System.Double":
                                    case "System.Int16":
                                    case "System.Int32":
                                    case "System.Int64":
                                    case "System.SByte":
                                    case "System.Single":
                                    case "System.UInt16":
                                    case "System.UInt32":
                                    case "System.UInt64":
                                        isValid = true;
                                        break;
                                    default:
                                        isValid = false;
                                        break;
                                }
                            }
                            else
                            {
                                if (!part.DesignTimeValue.Equals(""))
                                {
                                    if (!(StandardValidation.IsNumber(part.DesignTimeValue)))
                                    {
                                        isValid = false;
                                    }
                                }
                            }

                            if (!isValid)
                            {
                                ShowK2Error(_k2txtSingleValue, CrmSharedResources.errorSupplyNumericValue);
                                return false;
                            }
                        }
                    }
                    break;
                case "CURRENCY":
                    foreach (SolriVoPart part in _k2txtSingleValue.SolriVo.Parts)
                    {
                        if (part.GetType().Equals(typeof(SourceCode.Workflow.Design.SmartObjectFieldPart)))
                        {
                            List<Return> returns = ((SmartObjectFieldPart)part).GetSelectedReturn;

                            if (returns.Count > 1)
                            {
                                ShowK2Error(_k2txtSingleValue, CrmSharedResources.errorInvalidSOPropCount);
                                return false;
                            }

                            // Currency also accepts a Decimal return type, beyond the Number and
                            // AutoNumber accepted for NUMBER.
                            if (!(returns[0].Type.ToUpper().Equals("NUMBER") || returns[0].Type.ToUpper().Equals("AUTONUMBER") || returns[0].Type.ToUpper().Equals("DECIMAL")))
                            {
                                ShowK2Error(_k2txtSingleValue, CrmSharedResources.errorInvalidSOPropCurrencyType);
                                return false;
                            }
                        }
                        else
                        {
                            bool isValid = true;
                            if (part.ValueType != null && part.ValueType != typeof(object))
                            {
                                // The same list as for NUMBER except System.Byte, so a byte-typed
                                // part passes a number field but fails here.
                                switch (part.ValueType.ToString())
                                {
                                    case "System.Decimal":
                                    case "System.Double":
                                    case "System.Int16":
                                    case "System.Int32":
                                    case "System.Int64":
                                    case "System.SByte":
                                    case "System.Single":
                                    case "System.UInt16":
                                    case "System.UInt32":
                                    case "System.UInt64":
                                        isValid = true;
                                        break;
                                    default:
                                        isValid = false;
                                        break;
                                }
                            }
                            else
                            {
                                if (!part.DesignTimeValue.Equals(""))
                                {
                                    if (!(StandardValidation.IsNumber(part.DesignTimeValue)))
                                    {
                                        isValid = false;
                                    }
                                }
                            }
                            if (!isValid)
                            {
                                ShowK2Error(_k2txtSingleValue, CrmSharedResources.errorSupplyNumericValue);
                                return false;
                            }
                        }
                    }
                    break;
            }

            // Enum.Parse throws if Scope is not a SolriVoScopeTypes name, and a combined scope
            // value cannot equal a single required scope.
            if (!ValidFieldScopeType.Equals(SolriVoScopeTypes.Process | SolriVoScopeTypes.Activity))
            {
                // Only the first part's scope is checked, and only when it is exactly a
                // DataFieldPart or XmlFieldPart; other part types pass.
                if (_k2txtSingleValue.SolriVo.Parts[0].GetType().Equals(typeof(DataFieldPart)))
                {
                    if (!((SolriVoScopeTypes)Enum.Parse(typeof(SolriVoScopeTypes), (_k2txtSingleValue.SolriVo.Parts[0] as DataFieldPart).Scope, true)).Equals(ValidFieldScopeType))
                    {
                        ShowK2Error(_k2txtSingleValue, Resource.errorInvalidScope);
                        return false;
                    }
                }
                else if (_k2txtSingleValue.SolriVo.Parts[0].GetType().Equals(typeof(XmlFieldPart)))
                {
                    if (!((SolriVoScopeTypes)Enum.Parse(typeof(SolriVoScopeTypes), (_k2txtSingleValue.SolriVo.Parts[0] as XmlFieldPart).Scope, true)).Equals(ValidFieldScopeType))
                    {
                        ShowK2Error(_k2txtSingleValue, Resource.errorInvalidScope);
                        return false;
                    }
                }
            }

            if (CurrentProcessForProcessFieldNameValidation != null)
            {
                //Verify that the name is not a duplicate
                if (CurrentProcessForProcessFieldNameValidation.XmlFields.Contains(_k2txtSingleValue.DesignTimeValue))
                {
                    ShowK2Error(_k2txtSingleValue, Resource.errorExistingProcessField);
                    return false;
                }
            }

            if (CurrentActivityForActivityFieldNameValidation != null)
            {
                //Verify that the name is not a duplicate
                if (CurrentActivityForActivityFieldNameValidation.XmlFields.Contains(_k2txtSingleValue.DesignTimeValue))
                {
                    ShowK2Error(_k2txtSingleValue, Resource.errorExistingProcessField);
                    return false;
                }
            }

            // Reached only when every check passed; clears any error left from an earlier failed
            // attempt.
            HideK2Error(_k2txtSingleValue);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Cleared on both dispose paths; the text box itself is disposed only when disposing
            // is true.
            _wizardHost = null;

            if (disposing)
            {
                Loaded -= this.SingleTextBox_Loaded;

                if (_k2txtSingleValue != null)
                {
                    _k2txtSingleValue.Dispose();
                    // Nulling the field lets the null check skip it if Dispose runs again.
                    _k2txtSingleValue = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void SingleTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a host service provider the text box gets no plugin context, no required
            // flag and no context button, but the parent window and focus are still set.
            if (_wizardHost != null && _wizardHost.ServiceProvider != null)
            {
                _k2txtSingleValue.PluginContext = _wizardHost.ServiceProvider;

                _k2txtSingleValue.IsRequired = true;

                if (ShowContextButton)
                {
                    Grid.SetColumn(_btnSingleValue, 2);
                    Grid.SetRow(_btnSingleValue, 2);
                    // Loaded can fire more than once for the same page, so the button is added
                    // only if absent; its style and hookup are reapplied each time.
                    if (!grdMain.Children.Contains(_btnSingleValue))
                    {
                        grdMain.Children.Add(_btnSingleValue);
                    }
                    // FindResource throws if the style key cannot be resolved from this element's
                    // resource scope.
                    _btnSingleValue.Style = (Style)FindResource("K2ContextBrowserButtonStyle");
                    _k2txtSingleValue.ContextBrowserButton = _btnSingleValue;
                }
            }

            // Uses the host's window handle when no parent window is set; otherwise the parent
            // window itself is assigned.
            if (ControlParentWindow == null)
            {
                _k2txtSingleValue.ParentWindowHandle = _wizardHost.WindowHandle;
            }
            else
            {
                _k2txtSingleValue.ParentWindow = ControlParentWindow;
            }

            // Focus is requested last, after the text box has its context and parent window.
            _k2txtSingleValue.Focus();
        }
        #endregion
    }
}

/*
 * Hosts the wizard page where an expression is built and named, then checked and optionally stored
 * when the user moves on. The constructor loads an existing ExpressionFieldPart into ExpressionBox
 * and fills txtName. OnActivate connects the editor to the wizard's context and window.
 * OnValidate, also reached through Validate, compiles a copy of the expression, records its result
 * type in ExpressionType, asks about data-field overwrites and, when chkSave is ticked, saves the
 * part to the environment store. The two text-change handlers share the _updatingFromCode flag so
 * that names written by code never count as a name the user chose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using SourceCode.Expressions;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Expressions.Controls;
using SourceCode.Workflow.Expressions.Design;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Functions.Wizard;
using SourceCode.Workflow.Functions.Wizard.Properties;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.WizardFramework;

using DS = SourceCode.Workflow.Design;
using WF = SourceCode.Workflow.Authoring;
using Properties = SourceCode.Workflow.Functions.Wizard.Properties;

namespace SourceCode.Workflow.Expressions.Wizard
{
    /// <summary>
    /// Interaction logic for ConfigurePage.xaml
    /// </summary>
    public partial class ConfigurePage : WizardPage
    {
        private delegate void InvokeMethod();

        #region Fields
        /// <summary>
        /// Set while code writes to txtName, so txtName_TextChanged can tell those writes apart
        /// from typing and leave CustomName untouched.
        /// </summary>
        bool _updatingFromCode;
        /// <summary>
        /// The part passed to the constructor; OnValidate copies its WizardDefinition instead of
        /// changing it. It stays null when the parameterless constructor is used.
        /// </summary>
        ExpressionFieldPart _part;
        #endregion

        #region Properties
        /// <summary>
        /// Name typed by the user; when null or empty, txtName shows a name generated from the
        /// expression instead.
        /// </summary>
        internal string CustomName { get; private set; }

        /// <summary>
        /// Returns true if the data should be saved to a data field.
        /// </summary>
        public bool SaveToDataField
        {
            // An unchecked box and an indeterminate one (IsChecked null) both read as false.
            get { return chkDataField.IsChecked.GetValueOrDefault(); }
        }

        #endregion

        #region Constructors


        /// <summary>
        /// Constructor for ConfigurePage
        /// </summary>
        public ConfigurePage()
        {
            InitializeComponent();
            PageHelpIndex = "60001";

            this.TitleBarContent = Properties.Resources.ExpressionConfigurePageTitle;
            this.InfoBarContent = Properties.Resources.ExpressionConfigurePageInfoMessage;
          
        }

        /// <summary>
        /// Constructor for ConfigurePage
        /// </summary>
        /// <param name="part">Current ExpressionFieldPart</param>
        public ConfigurePage(ExpressionFieldPart part)
            : this()
        {

            _part = part;
            CustomName = part.CustomName;

            // The existing expression is loaded before txtName is filled, because the generated
            // name is built from ExpressionBox's parts.
            ExpressionBox.SolriVo = part.Expression;

            // set the text box to the default name, if the title is empty
            _updatingFromCode = true; // make sure to not set the CustomName
            if (string.IsNullOrEmpty(CustomName))
                txtName.Text = ExpressionFieldPart.BuildShortText(ExpressionBox.SolriVo.Parts);
            else
                txtName.Text = CustomName;

            // Cleared before Loaded is hooked, so later edits to txtName are again treated as the
            // user's own name.
            _updatingFromCode = false;

            this.Loaded += new RoutedEventHandler(ConfigurePage_Loaded);
        }

        void ConfigurePage_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is requested once the page is loaded, so the user can start typing the
            // expression straight away.
            ExpressionBox.Focus();
        }
        #endregion

        #region Page overrides

        /// <summary>
        /// Called when the page becomes the active page.
        /// </summary>
        /// <returns>True if activating is allowed, false if not</returns>
        protected override bool OnActivate()
        {
            // Records whether the expression wizard supplied a context, so the host's service
            // provider is used only as a fallback.
            bool setContext = false;
            if ((ExpressionWizard != null) && (ExpressionWizard.Context != null))
            {
                ExpressionBox.PluginContext = ExpressionWizard.Context;
                setContext = true;
            }

            if ((Wizard != null) && (Wizard.Host != null))
            {
                if (!setContext)
                    ExpressionBox.PluginContext = Wizard.Host.ServiceProvider;
                
                // The parent window needs to be set
                ExpressionBox.ParentWindow = Wizard.Host.AvalonWindowObject as Window;
            }

            // move caret to end of field
            if (ExpressionBox.SolriVo.Parts.Count > 0)
                ExpressionBox.MoveToEnd();


            // Whether activation is allowed is decided by the base page; the steps above only
            // prepare the editor.
            return base.OnActivate();
        }

        /// <summary>
        /// Called when the user wants to leave the page.
        /// </summary>
        /// <returns>True if it's ok to leave the page, false if it should stay</returns>
        protected override bool OnValidate()
        {
            bool valid = true;
            // Clears any earlier error on the editor, so only problems found in this pass are
            // shown.
            HideK2Error(ExpressionBox);

            // An empty expression is rejected without compiling.
            if (ExpressionBox.SolriVo.Parts.Count == 0)
            {
                ShowK2Error(ExpressionBox, Properties.Resources.ValidateMessage1);
                valid = false;
            }
            else if (ExpressionBox.SolriVo.Parts.Count > 0)
            {

                // Create a compiling ExpressionFieldPart
                // Set the expression, but make sure all the SolriVos are unique clones
                ExpressionFieldPart part = new ExpressionFieldPart();
                part.Expression = ExpressionBox.SolriVo;
                // The definition is cloned, so compiling this part leaves the WizardDefinition of
                // _part as it was.
                part.WizardDefinition= ((PersistableObject)_part.WizardDefinition).Clone<WizardDefinition>();
                part.CustomName = CustomName;

                ExpressionCompilerResults result = part.Compile();

                // ExpressionType is taken from the compiled part even when compilation reports
                // errors.
                ExpressionType = part.ValueType;

                if (result.Errors.Count > 0)
                {
                    // Only the first compiler error is shown, appended to the resource message.
                    ShowK2Error(ExpressionBox, Properties.Resources.ValidateMessage2 + result.Errors[0].DefaultMessage);
                    valid = false;
                }
                                
                // See if a Field already exists as a Field
                HideK2Error(chkDataField);

                // The data-field check runs whether or not compilation succeeded.
                WF.Process process = ExpressionWizard.Process;


                // Gather field names
                if (SaveToDataField)
                {
                    bool exists;
                    // When DataFieldExists returns true the user must confirm, and exists chooses
                    // between the overwrite message and the recreate message. Any answer but Yes
                    // keeps the page open at once and skips the environment save below.
                    if (FunctionFieldPartWizard.DataFieldExists(process, part, out exists))
                    {
                        string message;
                        
                        if (exists)
                            message = string.Format(Properties.Resources.ErrOverwriteDataField, txtName.Text);
                        else
                            message = string.Format(Properties.Resources.ErrRemakeDataField, txtName.Text);
                       
                        // Ask the user 
                        if (ModalWindow.ShowMessage(ModalWindowIconTypes.Question, Properties.Resources.Overwrite,
                             message, ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No) != ModalWindowButtonTypes.Yes)
                            return false;
                    
                    }

                }

               
                // The environment store is written only for an expression that passed the checks
                // above.
                if (valid)
                {
                    if (chkSave.IsChecked.GetValueOrDefault())
                    {
                        // If a field part with this name is already stored, the user must answer
                        // Yes to overwrite it, or the page stays open and nothing is saved. When
                        // there is no such entry, the save goes ahead without asking.
                        if (EnvironmentStore.FieldPartExists((IEnvironmentLibraryService)Wizard.Host.ServiceProvider.GetService(typeof(IEnvironmentLibraryService)),
                          txtName.Text)
                          &&
                          ModalWindow.ShowMessage
                          (
                          ModalWindowIconTypes.Question, Properties.Resources.Exists,
                          string.Format(Properties.Resources.MetadataWarning, Properties.Resources.ExpressionText),
                          ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No)
                          != ModalWindowButtonTypes.Yes)
                        {
                            return false;
                        }

                        // Stored under the text in txtName, which holds either the user's name or
                        // the generated short text.
                        EnvironmentStore.SaveFieldPart((IEnvironmentLibraryService)Wizard.Host.ServiceProvider.GetService(typeof(IEnvironmentLibraryService)),
                            new FieldPartMetadata(txtName.Text, part));
                        // Refreshes the object browser so it can list the newly saved part.
                        Functions.Wizard.ConfigurePage.RefreshObjectBrowser(Wizard);
                    }
                }
            }

            // False for an empty expression or a compile error; the confirmation prompts return
            // false earlier on their own.
            return valid;
        }

        

        /// <summary>
        /// Allow the wizard to check.
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Exposes the protected check to the wizard with the same side effects, including the
            // prompts and the save.
            return OnValidate();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Turns an operator button into a token inserted at the caret. For example, Power inserts
        /// a ValueTypePart holding "pow" and NotEquals inserts one holding "&lt;&gt;".
        /// </summary>
        private void Operator_Clicked(OperatorType op)
        {
            string v = string.Empty;
            switch (op)
            {
                case OperatorType.Ampersand:
                    v = "&";
                    break;
                case OperatorType.Plus:
                    v = "+";
                    break;
                case OperatorType.Minus:
                    v = "-";
                    break;
                case OperatorType.Divide:
                    v = "/";
                    break;
                case OperatorType.Multiply:
                    v = "*";
                    break;
                case OperatorType.Power:
                    v = "pow";
                    break;
                case OperatorType.Mod:
                    v = "mod";
                    break;
                case OperatorType.Equals:
                    v = "=";
                    break;
                case OperatorType.NotEquals:
                    v = "<>";
                    break;
                case OperatorType.GreaterThan:
                    v = ">";
                    break;
                case OperatorType.SmallerThan:
                    v = "<";
                    break;
                case OperatorType.GreaterEqualsThan:
                    v = ">=";
                    break;
                case OperatorType.SmallerEqualsThan:
                    v = "<=";
                    break;
                case OperatorType.And:
                    v = "And";
                    break;
                case OperatorType.Or:
                    v = "Or";
                    break;
                case OperatorType.Xor:
                    v = "Xor";
                    break;
                case OperatorType.Not:
                    v = "Not";
                    break;
                case OperatorType.Parenthesis:
                    // The editor inserts the parentheses itself, and v stays empty, so no token is
                    // added below.
                    ExpressionBox.InsertParanthesis();
                    break;
                case OperatorType.None:
                    break;
            }

            // None and Parenthesis leave v empty and skip the insertion.
            if (!string.IsNullOrEmpty(v))
            {
                ValueTypePart valueTypePart = new ValueTypePart(v);
                ExpressionBox.InsertFieldPart(valueTypePart, ExpressionBox.CaretPosition);
            }
            // Focus returns to the editor in every case, so typing can continue after a button
            // click.
            ExpressionBox.Focus();
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Returns the type of the expression
        /// </summary>
        internal Type ExpressionType { get; set; }

        #endregion

        #region Private properties
        /// <summary>
        /// Returns the wizard as an ExpressionFieldPartWizard, null otherwise
        /// </summary>
        private ExpressionFieldPartWizard ExpressionWizard
        {
            // Null when the hosting wizard is of another type, which is why OnActivate tests it
            // before reading Context.
            get { return Wizard as ExpressionFieldPartWizard; }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the Loaded handler and disposes the editor before the references are
                // cleared.
                this.Loaded -= ConfigurePage_Loaded;
                if (ExpressionBox != null)
                    ExpressionBox.Dispose();


                // Remove the rest
                ConfigureParameters = null;
                ExpressionBox = null;
                gridMain = null;
            }

            // Cleared whether or not disposing is true.
            ExpressionType = null;
        }

        #endregion


        /// <summary>
        /// While the user has not chosen a name, each change to the expression regenerates txtName;
        /// the flag keeps that write from being taken as a custom name.
        /// </summary>
        private void ExpressionBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            _updatingFromCode = true;

            if (string.IsNullOrEmpty(CustomName))
                txtName.Text = ExpressionFieldPart.BuildShortText(ExpressionBox.SolriVo.Parts);

            _updatingFromCode = false;
        }

        /// <summary>
        /// Records user edits as CustomName. For example, typing "Total" sets CustomName, so later
        /// expression edits keep that name. Clearing the box sets it to empty, and the next
        /// expression change fills in a generated name again.
        /// </summary>
        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_updatingFromCode)
                return;

            CustomName = txtName.Text;
        }

        
    }
}

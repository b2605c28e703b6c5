/*
 * Lets the user bind a value to each input of a function field part, name the result, pick a
 * return type when the function returns object, and optionally store it as a data field or a saved
 * library item. On activation it builds one ParameterItem per input into an observable collection
 * that is the list view's DataContext, then fills the name box and the host window title.
 * Validation checks required and typed inputs, then asks before overwriting an existing data field
 * or saved field part. Deactivation writes the chosen type and input values back onto the part and
 * saves it if requested. The _updatingFromCode flag marks name text set by code, so that only user
 * typing becomes CustomName.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Functions.Design;

#endregion

namespace SourceCode.Workflow.Functions.Wizard
{
    using System.Windows.Documents;

    /// <summary>
    /// Interaction logic for ConfigurePage.xaml
    /// </summary>
    public partial class ConfigurePage : WizardPage
    {
        #region Declarations

        /// <summary>
        /// Used unchanged to build the lookup path, so the default help index stays unless a file
        /// with exactly this name exists.
        /// </summary>
        private const string InlineFunctionHelpFilename = "InlineFunctionsHelpTopcs.xml";

        /// <summary>
        /// tooltip is used to show the method description
        /// </summary>
        private ToolTip _tooltip;
        /// <summary>
        /// txbDescription is used to show the method description
        /// </summary>
        private TextBlock _txbDescription;

        /// <summary>
        /// Boolean flag to signify if we are updating a textbox value from code
        /// as opposed to a user doing so, this allows to differentiate between the two
        /// when firing an OnTextChanged handler.
        /// </summary>
        private bool _updatingFromCode;

        /// <summary>
        /// _parameters is all the methods inputs, data bound to the list view
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ParameterItem> _parameters;

        /// <summary>
        /// _functionPart holds the actual method
        /// </summary>
        private FunctionFieldPart _functionPart;

        #endregion

        #region Constructors

        /// <summary>
        /// The default constructor
        /// </summary>
        public ConfigurePage()
        {
            InitializeComponent();
            // The collection is created and set as the DataContext here, so the rows OnActivate
            // adds later appear through this same instance.
            this._parameters = new System.Collections.ObjectModel.ObservableCollection<ParameterItem>();
            this.lvwParameters.DataContext = this._parameters;
            // Default help index, replaced only when GetHelpId finds an entry for this function.
            this.PageHelpIndex = "60002";
            // Both name box handlers are attached in code, and Dispose detaches them.
            this.txtName.TextChanged += new TextChangedEventHandler(this.txtName_TextChanged);
            this.txtName.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.txtName_LostKeyboardFocus);
            this.TitleBarContent = Properties.Resources.FunctionsConfigurePage_Title;
            this.InfoBarContent = Properties.Resources.FunctionsConfigurePage_Description;
        }

        /// <summary>
        /// The arguemnt we take in should have all the neccesary data in it
        /// to generate its place in the UI
        /// </summary>
        /// <param name="functionPart"></param>
        public ConfigurePage(FunctionFieldPart functionPart): this()
        {
            // Must be assigned before GetHelpId runs, because the lookup reads MethodPath.
            this._functionPart = functionPart;
            var helpId = GetHelpId();

            // Only a non-empty id replaces the default index.
            if (null != helpId && !string.IsNullOrEmpty(helpId))
            {
                this.PageHelpIndex = helpId;
            }
        }

        private string GetHelpId()
        {
            // Resolves to the Functions subfolder of the configuration folder plus the fixed file
            // name.
            var helpTable = string.Format(@"{0}\Functions\{1}", SourceCode.Configuration.ConfigurationManager.ConfigurationFolder, InlineFunctionHelpFilename);
            
            if (System.IO.File.Exists(helpTable))
            {
                using (var reader = new System.IO.StreamReader(helpTable))
                {
                    var document = System.Xml.Linq.XDocument.Parse(reader.ReadToEnd());
                    // The lookup key is the MethodPath hash code as decimal text, so each table
                    // entry must hold that same number in its functionId attribute.
                    var functionId = this._functionPart.MethodPath.GetHashCode().ToString();

                    // Scans only the root's direct children and returns the first match; an
                    // element that lacks either attribute is skipped.
                    foreach (var element in document.Root.Elements())
                    {
                        if (null != element.Attribute("functionId") && null != element.Attribute("id") && element.Attribute("functionId").Value == functionId)
                        {
                            return element.Attribute("id").Value;
                        }
                    }
                }
            }

            // Null for a missing file or no match, which leaves the constructor's default in
            // place.
            return null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each parameter contributes its bound value's Text, or its own name when unbound; for
        /// example, a part named Add with a bound to 5 and b unbound gives "Add(5,b)".
        /// </summary>
        private string GenerateFunctionDisplayName()
        {
            var name = new System.Text.StringBuilder(this._functionPart.Name);
            name.Append("(");

            foreach (var parameterItem in this._parameters)
            {
                if (null != parameterItem.Value)
                {
                    name.Append(parameterItem.Value.Text);
                }
                else
                {
                    name.Append(parameterItem.Name);
                }

                name.Append(",");
            }

            // The trailing comma exists only if at least one parameter was appended, so a part
            // with no inputs yields "Name()".
            if (this._parameters.Count > 0)
            {
                name.Remove(name.Length - 1, 1);
            }

            name.Append(")");

            return name.ToString();
        }

        /// <summary>
        /// Determines whether the page is in a valid state
        /// </summary>
        /// <returns></returns>
        internal bool Validate()
        {
            // Problems are gathered one per line so that all of them are reported together instead
            // of stopping at the first.
            var sb = new System.Text.StringBuilder();
            bool valid = true;

            foreach (var item in this._parameters)
            {
                // First we check if its required and set the valid flag state accordingly
                if (item.IsRequired)
                {
                    // A required input fails when it has no value at all or its value holds no
                    // parts.
                    if (null == item.Value || item.Value.Parts.Count == 0)
                    {
                        valid = false;
                        sb.Append("Parameter ");
                        sb.Append(item.Name);
                        sb.Append(" requires a value");
                        sb.AppendLine();
                    }
                }

                // Next we check if it's a value and is the correct type
                if (null != item.Value && item.Value.Parts.Count == 1)
                {
                    var part = item.Value.Parts[0];
                    Type type = part.ValueType;

                    // A list-valued part whose type is not already an array is promoted to an
                    // array type, so IsTypesAssignable treats it as a collection.
                    if (part.IsList && !type.IsArray)
                    {
                        type = type.MakeArrayType();
                    }

                    // A literal part is checked by parsing its text against the parameter's
                    // SystemType rather than by type assignability; for example, "12.5" for an
                    // Int32 input fails long.TryParse and is reported.
                    if (part is Workflow.Design.ValueTypePart)
                    {
                        // This is a value type part it should be assignable to the standard types
                        string value = ((Workflow.Design.ValueTypePart)part).Value.ToString();
                        bool containsError = false;

                        // Int16, Int32 and Int64 inputs all accept any text that long.TryParse
                        // accepts.
                        if (IsTypeNumber(item.SystemType))
                        {
                            long n = 0;
                            if (!long.TryParse(value, out n))
                            {
                                containsError = true;
                            }
                        }
                        else if (IsTypeDecimal(item.SystemType))
                        {
                            decimal n = 0;
                            if (!decimal.TryParse(value, out n))
                            {
                                containsError = true;
                            }
                        }
                        else if (item.SystemType == typeof(System.DateTime))
                        {
                            System.DateTime n = System.DateTime.MinValue;
                            if (!System.DateTime.TryParse(value, out n))
                            {
                                containsError = true;
                            }
                        }
                        else if (item.SystemType == typeof(bool))
                        {
                            bool n = false;
                            if (!bool.TryParse(value, out n))
                            {
                                containsError = true;
                            }
                        }
                        else if (item.SystemType != typeof(string) && item.SystemType != typeof(object))
                        {
                            containsError = true;
                        }

                        if (containsError)
                        {
                            valid = false;
                            sb.Append("The value given to parameter ");
                            sb.Append(item.Name);
                            sb.Append(" should be of type ");
                            sb.Append(item.Type);
                            sb.AppendLine();
                        }
                    }
                    else if (!IsTypesAssignable(item.SystemType, type))
                    {
                        valid = false;
                        sb.Append("The value given to parameter ");
                        sb.Append(item.Name);
                        sb.Append(" should be of type ");
                        sb.Append(item.Type);
                        sb.AppendLine();
                    }
                }
            }

            if (!valid)
            {
                // Drops the last character of the trailing line break before the collected text is
                // shown against the list view.
                sb.Remove(sb.Length - 1, 1);
                base.ShowK2Error(this.lvwParameters, sb.ToString());
            }
            else
            {
                base.HideK2Error(this.lvwParameters);

                // This is a hard cast, so this branch requires the hosting wizard to be a
                // FunctionFieldPartWizard.
                Authoring.Process process = ((FunctionFieldPartWizard)this.Wizard).Process;

                if (SaveToDataField)
                {
                    bool isStronglyTyped = false;

                    // The prompt text depends on whether the existing field is strongly typed, and
                    // any answer but Yes keeps the user on the page by returning false.
                    if (FunctionFieldPartWizard.DataFieldExists(process, this._functionPart, out isStronglyTyped))
                    {
                        string message;

                        if (isStronglyTyped)
                        {
                            message = string.Format(Properties.Resources.ErrOverwriteDataField, this.txtName.Text);
                        }
                        else
                        {
                            message = string.Format(Properties.Resources.ErrRemakeDataField, this.txtName.Text);
                        }

                        if (VisualDesigners.WizardHost.ModalWindow.ShowMessage(SourceCode.Framework.ModalWindowIconTypes.Question, Properties.Resources.Overwrite, message, SourceCode.Framework.ModalWindowButtonTypes.Yes, SourceCode.Framework.ModalWindowButtonTypes.No) != SourceCode.Framework.ModalWindowButtonTypes.Yes)
                        {
                            return false;
                        }
                    }
                }

                // Check if it will overwrite an existing field part
                if (this.chkSave.IsChecked.GetValueOrDefault())
                {
                    // Saving under a name that already exists in the environment library needs an
                    // explicit Yes before the page can be left.
                    var service = (Workflow.Design.IEnvironmentLibraryService)this.Wizard.Host.ServiceProvider.GetService(typeof(Workflow.Design.IEnvironmentLibraryService));

                    if (EnvironmentStore.FieldPartExists(service, this.txtName.Text))
                    {
                        var message = string.Format(Properties.Resources.MetadataWarning, Properties.Resources.FunctionText);

                        if (VisualDesigners.WizardHost.ModalWindow.ShowMessage(Framework.ModalWindowIconTypes.Question, Properties.Resources.Exists, message, Framework.ModalWindowButtonTypes.Yes, Framework.ModalWindowButtonTypes.No) != Framework.ModalWindowButtonTypes.Yes)
                        {
                            return false;
                        }
                    }
                }
            }

            // Reaching here with true means every input passed and the user accepted any overwrite
            // prompts.
            return valid;
        }

        /// <summary>
        /// Gets the type from the drop down.
        /// </summary>
        /// <returns></returns>
        private Type GetTypeFromDropDown()
        {
            // Maps the display text back to a CLR type; the strings must match those OnActivate
            // adds, for example "Integer" to Int32, "Long" to Int64 and "Short" to Int16, and any
            // other text gives null.
            string type = this.cboReturnType.SelectedItem.ToString();

            if (type == "Object")
                return typeof(object);

            if (type == "Boolean")
                return typeof(bool);

            if (type == "DateTime")
                return typeof(DateTime);

            if (type == "Double")
                return typeof(double);

            if (type == "Decimal")
                return typeof(decimal);

            if (type == "Integer")
                return typeof(int);

            if (type == "Long")
                return typeof(long);

            if (type == "Short")
                return typeof(short);

            if (type == "String")
                return typeof(string);

            return null;
        }

        /// <summary>
        /// Finishes this instance.
        /// </summary>
        /// <returns></returns>
        internal bool Finish()
        {
            // If we were able to pick a destination type from the dropdown representing the object type
            // (this only happens if the method has no return type, so the initial return value is object)
            // then we should set the picked value to be the written type on the part.
            if (this.cboReturnType.Visibility == Visibility.Visible)
            {
                // The combo is visible only when the function's ReturnType is object, so only then
                // does the user's choice become the part's ValueType.
                this._functionPart.ValueType = this.GetTypeFromDropDown();
            }

            // We loop through the ui elements and set the input values on the part
            for (int i = 0; i < this._parameters.Count; i++)
            {
                // Values are copied by index, which relies on OnActivate having built the rows in
                // the same order as _functionPart.Inputs.
                this._functionPart.Inputs[i].Value = this._parameters[i].Value;
            }

            // Next we save the item as a metadata item if told to
            if (this.chkSave.IsChecked.GetValueOrDefault())
            {
                var service = (Workflow.Design.IEnvironmentLibraryService)this.Wizard.Host.ServiceProvider.GetService(typeof(Workflow.Design.IEnvironmentLibraryService));
                // The part is stored under whatever text the name box holds, generated or custom.
                EnvironmentStore.SaveFieldPart(service, new FieldPartMetadata(txtName.Text, this._functionPart));

                // Tell the object browser to refresh the saved metadata section
                RefreshObjectBrowser(this.Wizard);
            }

            return true;
        }

        /// <summary>
        /// Walks the object browser's plugins and refreshes the saved-functions node of each
        /// FunctionPlugin root; it returns quietly as soon as a service, manager or plugin
        /// collection on the way is missing.
        /// </summary>
        internal static void RefreshObjectBrowser(WizardFramework.PropertyWizard wizard)
        {
            if (null == wizard.Host.ServiceProvider) { return; }
            var objectBrowser = (Plugins.IObjectBrowserService)wizard.Host.ServiceProvider.GetService(typeof(Plugins.IObjectBrowserService));
            if (null == objectBrowser || null == objectBrowser.ObjectBrowserPluginsManager || null == objectBrowser.ObjectBrowserPluginsManager.ObjectBrowserPlugins) { return; }

            foreach (Plugins.ObjectBrowser.IObjectBrowserPlugin plugin in objectBrowser.ObjectBrowserPluginsManager.ObjectBrowserPlugins)
            {
                var funcPlugin = plugin as Plugin.FunctionPlugin;

                if (null != funcPlugin)
                {
                    var rootItem = funcPlugin.RootItem as Plugin.FunctionRootItem;

                    if (null != rootItem && null != rootItem.SavedFunctionsItem)
                    {
                        rootItem.SavedFunctionsItem.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a value of type2 can feed an input of type1, and the order of checks
        /// matters. An object input accepts anything, a list paired with a non-list is rejected,
        /// and two lists are compared by element type. For example, an int[] input with a
        /// List&lt;long&gt; value reduces to Int32 against Int64, which are both whole numbers, so
        /// the result is true.
        /// </summary>
        private bool IsTypesAssignable(Type type1, Type type2)
        {
            if (type1 == typeof(object))
            {
                return true;
            }

            if (IsTypeList(type1) && !IsTypeList(type2))
            {
                return false;
            }

            if (IsTypeList(type2) && !IsTypeList(type1))
            {
                return false;
            }

            if (IsTypeList(type1) && IsTypeList(type2))
            {
                return IsTypesAssignable(ExtractSingleType(type1), ExtractSingleType(type2));
            }

            // Floating types accept one another, and a floating input also accepts a type2 that
            // can be assigned from type1.
            if (IsTypeDecimal(type1))
            {
                if (IsTypeDecimal(type2))
                    return true;

                return type2.IsAssignableFrom(type1);
            }

            // Whole-number types accept one another; a floating value for a whole-number input
            // falls through to IsAssignableFrom, which is false.
            if (IsTypeNumber(type1))
            {
                if (IsTypeNumber(type2))
                    return true;

                return type1.IsAssignableFrom(type2);
            }

            if (type1 == typeof(string) && type2 == typeof(string))
            {
                return true;
            }

            if (type1 == typeof(DateTime) && type2 == typeof(DateTime))
            {
                return true;
            }

            // Once either side is DateTime or TimeSpan the pair is accepted; for example, a
            // TimeSpan input with a string value reaches this point and returns true.
            if(type1 == typeof(TimeSpan) || type2 == typeof(TimeSpan) || type1 == typeof(DateTime) || type2 == typeof(DateTime))
            {
                return true;
            }

            if (type1 == typeof(bool) && type2 == typeof(bool))
            {
                return true;
            }

            if (type1 == typeof(byte[]) && type2 == typeof(byte[]))
            {
                return true;
            }

            // An object value is accepted for any remaining input type.
            if (type1 == typeof(object) || type2 == typeof(object))
            {
                return true;
            }

            // The fallback is plain CLR assignability.
            return type1.IsAssignableFrom(type2);
        }

        /// <summary>
        /// Only the signed 16, 32 and 64 bit integers count; byte and the unsigned types do not.
        /// </summary>
        private bool IsTypeNumber(Type type)
        {
            if (type == typeof(Int16) || type == typeof(Int32) || type == typeof(Int64))
            {
                return true;
            }

            return false;
        }

        private bool IsTypeDecimal(Type type)
        {
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Anything implementing the non-generic ICollection counts, so arrays and List&lt;T&gt;
        /// are lists but string is not.
        /// </summary>
        private bool IsTypeList(Type type)
        {
            if (typeof(System.Collections.ICollection).IsAssignableFrom(type))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Arrays give their element type, and generic types give their first type argument because
        /// the loop returns on its first pass; for example, Dictionary&lt;string,int&gt; gives
        /// string. Anything else gives object.
        /// </summary>
        private Type ExtractSingleType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }

            if (type.IsGenericType)
            {
                Type[] genericArgs = type.GetGenericArguments();

                for (int index = 0; index < genericArgs.Length; index++)
                {
                    return genericArgs[index];
                }
            }

            return typeof(object);
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Handles the MouseLeftButtonUp event of the Image tag. Builds a Tooltip
        /// when the item is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A fresh tooltip is built only when none is open, so clicking again while it is
            // showing does nothing.
            if (this._tooltip == null || (this._tooltip != null && !this._tooltip.IsOpen))
            {
                this._tooltip = new ToolTip();
                this._tooltip.Closed += new RoutedEventHandler(this.TooltipDescription_Closed);
                // StaysOpen false makes it close on an outside click, which raises Closed and
                // releases the shared description content.
                this._tooltip.PlacementTarget = this.imgInfo;
                this._tooltip.StaysOpen = false;
                this._tooltip.IsOpen = true;
                this._tooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                this._tooltip.Content = this._txbDescription;
            }
        }

        /// <summary>
        /// Descriptions the loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Description_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs when the description loads inside the tooltip and shifts it left by its width
            // minus 16 and down by 4, so the tooltip ends near the info image; for example, a
            // width of 300 gives a HorizontalOffset of -284. It depends on _tooltip having been
            // set by the image click.
            this._tooltip.HorizontalOffset -= this._tooltip.ActualWidth - 16;
            this._tooltip.VerticalOffset += 4;
        }

        /// <summary>
        /// Handles the Closed event of the Description tag. Resets the properties
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void TooltipDescription_Closed(object sender, RoutedEventArgs e)
        {
            // Clearing Content detaches the shared TextBlock, because a WPF element can have only
            // one parent and the next tooltip must host it again.
            var tooltip = (ToolTip)sender;
            tooltip.Closed -= this.TooltipDescription_Closed;
            tooltip.Content = null;
            tooltip.IsOpen = false;
        }

        /// <summary>
        /// Regenerates the name while no custom name exists; the flag stops txtName_TextChanged
        /// from recording the generated text as a user edit.
        /// </summary>
        private void K2TextBoxWrapper_ValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this._functionPart.CustomName))
            {
                this._updatingFromCode = true;
                this.txtName.Text = this.GenerateFunctionDisplayName();
                this._updatingFromCode = false;
            }
        }

        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this._updatingFromCode)
            {
                // Any user edit, including a partial one, becomes the part's CustomName right
                // away.
                this._functionPart.CustomName = this.txtName.Text;
            }
        }

        private void txtName_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // A blank or whitespace-only name reverts to the generated one, and CustomName is
            // cleared so later value changes keep regenerating it.
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                this._updatingFromCode = true;
                this.txtName.Text = this.GenerateFunctionDisplayName();
                this._functionPart.CustomName = null;
                this._updatingFromCode = false;
            }
        }

        /// <summary>
        /// Builds the tooltip body: the method description, then one line per input formatted as a
        /// bold 11-point name, " : ", and its description.
        /// </summary>
        private void GenerateDescription(string method, FunctionInputCollection parameters)
        {
            this._txbDescription = new TextBlock();
            this._txbDescription.Inlines.Add(new Run(method));

            foreach (FunctionInput parameter in parameters)
            {
                this._txbDescription.Inlines.Add(new LineBreak());

                var bld = new Run(parameter.Name);
                bld.FontWeight = System.Windows.FontWeights.Bold;
                bld.FontSize = 11;
                this._txbDescription.Inlines.Add(bld);

                var lit = new Run(" : ");
                this._txbDescription.Inlines.Add(lit);

                lit = new Run(parameter.Description);
                this._txbDescription.Inlines.Add(lit);
            }

            // The Loaded handler positions the tooltip once this content is measured inside it.
            this._txbDescription.Loaded += this.Description_Loaded;
        }

        private void GenerateWizardTitle()
        {
            // Uses the same format as GenerateFunctionDisplayName but starts from Method instead
            // of Name.
            var name = new System.Text.StringBuilder(this._functionPart.Method);
            name.Append("(");

            foreach (var parameterItem in this._parameters)
            {
                if (null != parameterItem.Value)
                {
                    name.Append(parameterItem.Value.Text);
                }
                else
                {
                    name.Append(parameterItem.Name);
                }

                name.Append(",");
            }

            if (this._parameters.Count > 0)
            {
                name.Remove(name.Length - 1, 1);
            }

            name.Append(")");

            // The title is set only when the host exposes a WPF Window.
            if (this.Wizard != null && null != this.Wizard.Host && this.Wizard.Host.AvalonWindowObject is Window)
            {
                var window = (Window)this.Wizard.Host.AvalonWindowObject;
                window.Title = name.ToString();
            }
        }

        protected override bool OnActivate()
        {
            // We need to create a UI for the inputs and their values
            if (null != this._functionPart)
            {
                // Handle a return type of object to provide a combo box with which to pick the returned type
                if (this._functionPart.ReturnType == typeof(object))
                {
                    // A function returning object gets a combo of concrete types in place of the
                    // read-only type text.
                    this.txbReturnType.Visibility = Visibility.Hidden;
                    this.cboReturnType.Visibility = Visibility.Visible;

                    this.cboReturnType.Items.Add("Boolean");
                    this.cboReturnType.Items.Add("DateTime");
                    this.cboReturnType.Items.Add("Decimal");
                    this.cboReturnType.Items.Add("Double");
                    this.cboReturnType.Items.Add("Integer");
                    this.cboReturnType.Items.Add("Long");
                    this.cboReturnType.Items.Add("Object");
                    this.cboReturnType.Items.Add("Short");
                    this.cboReturnType.Items.Add("String");

                    // The preset indices must follow the item order added above; Object at 6 is
                    // chosen when ValueType is null or object, and an unlisted type leaves nothing
                    // selected.
                    if (this._functionPart.ValueType != null && this._functionPart.ValueType != typeof(object))
                    {
                        if (this._functionPart.ValueType == typeof(Boolean))
                        {
                            this.cboReturnType.SelectedIndex = 0;
                        }
                        else if (this._functionPart.ValueType == typeof(DateTime))
                        {
                            this.cboReturnType.SelectedIndex = 1;
                        }
                        else if (this._functionPart.ValueType == typeof(Decimal))
                        {
                            this.cboReturnType.SelectedIndex = 2;
                        }
                        else if (this._functionPart.ValueType == typeof(Double))
                        {
                            this.cboReturnType.SelectedIndex = 3;
                        }
                        else if (this._functionPart.ValueType == typeof(Int32))
                        {
                            this.cboReturnType.SelectedIndex = 4;
                        }
                        else if (this._functionPart.ValueType == typeof(Int64))
                        {
                            this.cboReturnType.SelectedIndex = 5;
                        }
                        else if (this._functionPart.ValueType == typeof(Int16))
                        {
                            this.cboReturnType.SelectedIndex = 7;
                        }
                        else if (this._functionPart.ValueType == typeof(string))
                        {
                            this.cboReturnType.SelectedIndex = 8;
                        }
                    }
                    else
                    {
                        this.cboReturnType.SelectedIndex = 6;
                    }
                }

                // The description is rebuilt on every activation, replacing the TextBlock the
                // tooltip shows.
                this.GenerateDescription(this._functionPart.MethodDescription, this._functionPart.Inputs);

                // Text block is just so that the j tokens won't be converted until the WizardHost as you cannot set a tokenized string easily from here (it will just go through the formatted text)
                // Formatted texts make their way into the ObjectSettingTextBox.
                this.txbReturnType.Text = FriendlyTypes.GetNameFromType(this._functionPart.ValueType);

                // Rows are created only once, so returning to the page keeps the existing rows and
                // their values.
                if (this.lvwParameters.Items.Count == 0)
                {
                    foreach (FunctionInput input in this._functionPart.Inputs)
                    {
                        string type = FriendlyTypes.GetNameFromType(input.Type);
                        ParameterItem parameterItem = new ParameterItem(input.Name, type, input.Value);
                        parameterItem.SystemType = input.Type;

                        // The row's picker receives the host's owner window when there is one,
                        // otherwise the raw window handle.
                        if (((Window)Wizard.Host.AvalonWindowObject).Owner != null)
                        {
                            parameterItem.Window = ((Window)Wizard.Host.AvalonWindowObject).Owner;
                        }
                        else
                        {
                            parameterItem.WindowHandle = this.Wizard.Host.WindowHandle;
                        }

                        parameterItem.IsRequired = !input.Optional;

                        // The function wizard's own context is preferred, with the host service
                        // provider as the fallback.
                        if(null != this.FunctionWizard && null != this.FunctionWizard.Context)
                        {
                            parameterItem.Context = this.FunctionWizard.Context;
                        }
                        else
                        {
                            parameterItem.Context = this.Wizard.Host.ServiceProvider;
                        }

                        this._parameters.Add(parameterItem);
                    }
                }

                // Either a restored custom name or a generated one is written under the flag, so
                // neither counts as a user edit.
                if (!string.IsNullOrEmpty(this._functionPart.CustomName))
                {
                    this._updatingFromCode = true;
                    this.txtName.Text = this._functionPart.CustomName;
                    this._updatingFromCode = false;
                }
                else
                {
                    this._updatingFromCode = true;
                    this.txtName.Text = this.GenerateFunctionDisplayName();
                    this._updatingFromCode = false;
                }
            }

            // Runs after the rows exist so that the title shows their current values.
            this.GenerateWizardTitle();
            return true;
        }

        protected override bool OnValidate()
        {
            return this.Validate();
        }

        protected override bool OnDeactivate()
        {
            // Leaving the page commits the input values and any save through Finish.
            return this.Finish();
        }
        #endregion

        #region Properties

        public bool SaveToDataField
        {
            // An unchecked or indeterminate box counts as false.
            get { return this.chkDataField.IsChecked.GetValueOrDefault(); }
        }

        private FunctionFieldPartWizard FunctionWizard
        {
            get { return this.Wizard as FunctionFieldPartWizard; }
        }

        internal FunctionFieldPart FieldPart
        {
            get { return this._functionPart; }
        }
        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Tears down in order: the rows' references, the picker wrappers found in the visual tree,
        /// the list view binding, the row objects, then the handlers and named controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Basic IDisposable implementation.
            base.Dispose(disposing);

            if (disposing)
            {
                // Release object managed resources.
                if (this.lvwParameters != null)
                {
                    // We must traverse the list view to find the values being referenced which will be disposed
                    // in the SearchableObjectPickerDropDown user control
                    foreach (ParameterItem childControl in this.lvwParameters.Items)
                    {
                        // if this is referenced externally, this prevents double dispose
                        childControl.Window = null;

                        // if this is referenced externally, this prevents double dispose
                        childControl.Value = null;
                    }

                    // Wrappers are found by walking the list view's visual tree, and each one
                    // found is disposed.
                    var pickerControls = GetControlsInListView<K2TextBoxWrapper>(this.lvwParameters);

                    if (pickerControls != null)
                    {
                        foreach (var wrapper in pickerControls)
                        {
                            wrapper.Dispose();
                        }
                    }

                    // Clearing the binding and ItemsSource detaches the list view from the
                    // collection before its items are disposed and removed.
                    System.Windows.Data.BindingOperations.ClearBinding(this.lvwParameters, ListView.DataContextProperty);
                    this.lvwParameters.ItemsSource = null;
                }

                if (this._parameters != null)
                {
                    // ParameterItem.Dispose frees its Value only if that reference is still set.
                    foreach (ParameterItem parameterItem in this._parameters)
                    {
                        parameterItem.Dispose();
                    }

                    this._parameters.Clear();
                }

                if (this.txtName != null)
                {
                    this.txtName.TextChanged -= this.txtName_TextChanged;
                    this.txtName.LostKeyboardFocus -= this.txtName_LostKeyboardFocus;
                }

                txbReturnType = null;
                txtName = null;
                lvwParameters = null;
                gridMain = null;
                ConfigureParameters = null;
                cboReturnType = null;
            }

            // These two fields are cleared whether or not disposing is true.
            this._parameters = null;
            this._functionPart = null;
        }

        /// <summary>
        /// Requests matches with an increasing index until one comes back null; each match is
        /// stamped with its index in Tag, so later searches can return different controls.
        /// </summary>
        private List<T> GetControlsInListView<T>(System.Windows.Controls.ListView listView) where T : FrameworkElement
        {
            List<T> controlsList = new List<T>();
            int count = 0;

            // Look for the child control
            while (true)
            {
                T childControl = this.FindControlInListView<T>(listView, count);
                count++;

                if (childControl == null)
                {
                    break;
                }

                controlsList.Add(childControl);
            }

            return controlsList;
        }

        /// <summary>
        /// Depth-first search of the children. A match found at one child is checked at the start
        /// of the next iteration: an untagged match is stamped with count and returned, and one
        /// already tagged with count is also returned. Any other result is overwritten by the next
        /// child's search, and a match found at the last child is returned as it is.
        /// </summary>
        private T FindControlInListView<T>(DependencyObject parent, int count) where T : FrameworkElement
        {
            T childControl = null;
            int childCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childCount; i++)
            {
                if (childControl != null && childControl.Tag != null && childControl.Tag.Equals(count))
                {
                    break;
                }

                // Important for when there are multiple of the same child control type in a ListView template.
                if ((childControl != null && childControl.Tag == null))
                {
                    childControl.Tag = count;
                    break;
                }

                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is FrameworkElement && child.GetType() == typeof(T))
                {
                    childControl = child as T;
                }
                else
                {
                    childControl = this.FindControlInListView<K2TextBoxWrapper>(child, count) as T;
                }
            }

            return childControl;
        }

        #endregion
    }
}

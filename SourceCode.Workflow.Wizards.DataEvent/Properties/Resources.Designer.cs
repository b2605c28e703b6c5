namespace SourceCode.Workflow.Wizards.DataEvent.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SourceCode.Workflow.Wizards.DataEvent.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap @add
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add", resourceCulture); }
        }

        internal static string CHKWizardMode
        {
            get { return ResourceManager.GetString("CHKWizardMode", resourceCulture); }
        }

        internal static System.Drawing.Icon choice
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("choice", resourceCulture); }
        }

        internal static string ChoiceDisplayValue
        {
            get { return ResourceManager.GetString("ChoiceDisplayValue", resourceCulture); }
        }

        internal static string CMDReadXSLTLocation
        {
            get { return ResourceManager.GetString("CMDReadXSLTLocation", resourceCulture); }
        }

        internal static string colDestination
        {
            get { return ResourceManager.GetString("colDestination", resourceCulture); }
        }

        internal static string colInternalID
        {
            get { return ResourceManager.GetString("colInternalID", resourceCulture); }
        }

        internal static string colLocation
        {
            get { return ResourceManager.GetString("colLocation", resourceCulture); }
        }

        internal static string colSource
        {
            get { return ResourceManager.GetString("colSource", resourceCulture); }
        }

        internal static string colSummary
        {
            get { return ResourceManager.GetString("colSummary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap DataMappings
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DataMappings", resourceCulture); }
        }

        internal static System.Drawing.Bitmap delete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete", resourceCulture); }
        }

        internal static System.Drawing.Bitmap delete_all
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete_all", resourceCulture); }
        }

        internal static string DeleteAllText
        {
            get { return ResourceManager.GetString("DeleteAllText", resourceCulture); }
        }

        internal static string DeleteText
        {
            get { return ResourceManager.GetString("DeleteText", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edit", resourceCulture); }
        }

        internal static System.Drawing.Icon element
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("element", resourceCulture); }
        }

        internal static string errorMappingDestinationInvalid
        {
            get { return ResourceManager.GetString("errorMappingDestinationInvalid", resourceCulture); }
        }

        internal static string errorMappingEmpty
        {
            get { return ResourceManager.GetString("errorMappingEmpty", resourceCulture); }
        }

        internal static string errorMappingItemException
        {
            get { return ResourceManager.GetString("errorMappingItemException", resourceCulture); }
        }

        internal static string errorMappingMismatch
        {
            get { return ResourceManager.GetString("errorMappingMismatch", resourceCulture); }
        }

        internal static string errorMappingSelectionEmpty
        {
            get { return ResourceManager.GetString("errorMappingSelectionEmpty", resourceCulture); }
        }

        internal static string errorMappingSourceInvalid
        {
            get { return ResourceManager.GetString("errorMappingSourceInvalid", resourceCulture); }
        }

        internal static string Finish_txbDescriptionMessage
        {
            get { return ResourceManager.GetString("Finish_txbDescriptionMessage", resourceCulture); }
        }

        internal static string labelColumnDestination
        {
            get { return ResourceManager.GetString("labelColumnDestination", resourceCulture); }
        }

        internal static string labelColumnSource
        {
            get { return ResourceManager.GetString("labelColumnSource", resourceCulture); }
        }

        internal static string labelModalWindowMappingTitle
        {
            get { return ResourceManager.GetString("labelModalWindowMappingTitle", resourceCulture); }
        }

        internal static string labelRibbonAssign
        {
            get { return ResourceManager.GetString("labelRibbonAssign", resourceCulture); }
        }

        internal static string labelRibbonEdit
        {
            get { return ResourceManager.GetString("labelRibbonEdit", resourceCulture); }
        }

        internal static string labelRibbonMoveDown
        {
            get { return ResourceManager.GetString("labelRibbonMoveDown", resourceCulture); }
        }

        internal static string labelRibbonMoveUp
        {
            get { return ResourceManager.GetString("labelRibbonMoveUp", resourceCulture); }
        }

        internal static string labelRibbonRemove
        {
            get { return ResourceManager.GetString("labelRibbonRemove", resourceCulture); }
        }

        internal static string labelRibbonRemoveAll
        {
            get { return ResourceManager.GetString("labelRibbonRemoveAll", resourceCulture); }
        }

        internal static string lblEventName
        {
            get { return ResourceManager.GetString("lblEventName", resourceCulture); }
        }

        internal static string Mapper_txbMapDestination
        {
            get { return ResourceManager.GetString("Mapper_txbMapDestination", resourceCulture); }
        }

        internal static string Mapper_txbMapSource
        {
            get { return ResourceManager.GetString("Mapper_txbMapSource", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MoveDown
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveDown", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MoveUp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveUp", resourceCulture); }
        }

        internal static string None
        {
            get { return ResourceManager.GetString("None", resourceCulture); }
        }

        internal static string NoRepeatingSection
        {
            get { return ResourceManager.GetString("NoRepeatingSection", resourceCulture); }
        }

        internal static string OpenXSLT
        {
            get { return ResourceManager.GetString("OpenXSLT", resourceCulture); }
        }

        internal static string OpenXSLTFilter
        {
            get { return ResourceManager.GetString("OpenXSLTFilter", resourceCulture); }
        }

        internal static string pageActions_InfoBarContent
        {
            get { return ResourceManager.GetString("pageActions_InfoBarContent", resourceCulture); }
        }

        internal static string pageActions_TitleBarContent
        {
            get { return ResourceManager.GetString("pageActions_TitleBarContent", resourceCulture); }
        }

        internal static string pageFields_InfoBarConent_XSL
        {
            get { return ResourceManager.GetString("pageFields_InfoBarConent_XSL", resourceCulture); }
        }

        internal static string pageFields_InfoBarContent
        {
            get { return ResourceManager.GetString("pageFields_InfoBarContent", resourceCulture); }
        }

        internal static string pageFields_TitleBarContent
        {
            get { return ResourceManager.GetString("pageFields_TitleBarContent", resourceCulture); }
        }

        internal static string pageFinish_InfoBarContent
        {
            get { return ResourceManager.GetString("pageFinish_InfoBarContent", resourceCulture); }
        }

        internal static string pageFinish_TitleBarContent
        {
            get { return ResourceManager.GetString("pageFinish_TitleBarContent", resourceCulture); }
        }

        internal static string pageMapper_InfoBarContent
        {
            get { return ResourceManager.GetString("pageMapper_InfoBarContent", resourceCulture); }
        }

        internal static string pageMapper_TitleBarContent
        {
            get { return ResourceManager.GetString("pageMapper_TitleBarContent", resourceCulture); }
        }

        internal static string pageMapping_Destination_InfoBarContent
        {
            get { return ResourceManager.GetString("pageMapping_Destination_InfoBarContent", resourceCulture); }
        }

        internal static string pageMapping_Destination_TitleBarContent
        {
            get { return ResourceManager.GetString("pageMapping_Destination_TitleBarContent", resourceCulture); }
        }

        internal static string pageMapping_InfoBarContent
        {
            get { return ResourceManager.GetString("pageMapping_InfoBarContent", resourceCulture); }
        }

        internal static string pageMapping_Options_InfoBarContent
        {
            get { return ResourceManager.GetString("pageMapping_Options_InfoBarContent", resourceCulture); }
        }

        internal static string pageMapping_Options_TitleBarContent
        {
            get { return ResourceManager.GetString("pageMapping_Options_TitleBarContent", resourceCulture); }
        }

        internal static string pageMapping_Source_InfoBarContent
        {
            get { return ResourceManager.GetString("pageMapping_Source_InfoBarContent", resourceCulture); }
        }

        internal static string pageMapping_Source_TitleBarContent
        {
            get { return ResourceManager.GetString("pageMapping_Source_TitleBarContent", resourceCulture); }
        }

        internal static string pageMapping_TitleBarContent
        {
            get { return ResourceManager.GetString("pageMapping_TitleBarContent", resourceCulture); }
        }

        internal static string pageMappings_InfoBarContent
        {
            get { return ResourceManager.GetString("pageMappings_InfoBarContent", resourceCulture); }
        }

        internal static string pageMappings_InfoBarContent_XSL
        {
            get { return ResourceManager.GetString("pageMappings_InfoBarContent_XSL", resourceCulture); }
        }

        internal static string pageMappings_TitleBarContent
        {
            get { return ResourceManager.GetString("pageMappings_TitleBarContent", resourceCulture); }
        }

        internal static string pageMappings_XML_InfoBarContent
        {
            get { return ResourceManager.GetString("pageMappings_XML_InfoBarContent", resourceCulture); }
        }

        internal static string pageMappings_XML_TitleBarContent
        {
            get { return ResourceManager.GetString("pageMappings_XML_TitleBarContent", resourceCulture); }
        }

        internal static string pageStart_InfoBarContent
        {
            get { return ResourceManager.GetString("pageStart_InfoBarContent", resourceCulture); }
        }

        internal static string pageStart_TitleBarContent
        {
            get { return ResourceManager.GetString("pageStart_TitleBarContent", resourceCulture); }
        }

        internal static string PropertiesText
        {
            get { return ResourceManager.GetString("PropertiesText", resourceCulture); }
        }

        internal static string PropertyWizardDescription
        {
            get { return ResourceManager.GetString("PropertyWizardDescription", resourceCulture); }
        }

        internal static string PropertyWizardDisplayName
        {
            get { return ResourceManager.GetString("PropertyWizardDisplayName", resourceCulture); }
        }

        internal static System.Drawing.Icon repeating_element
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("repeating_element", resourceCulture); }
        }

        internal static System.Drawing.Icon root
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("root", resourceCulture); }
        }

        internal static string SchemaDisplayName
        {
            get { return ResourceManager.GetString("SchemaDisplayName", resourceCulture); }
        }

        internal static string SetColorText
        {
            get { return ResourceManager.GetString("SetColorText", resourceCulture); }
        }

        internal static string standardMappingPage_SourceDestList
        {
            get { return ResourceManager.GetString("standardMappingPage_SourceDestList", resourceCulture); }
        }

        internal static string ToolboxCategoryOffice
        {
            get { return ResourceManager.GetString("ToolboxCategoryOffice", resourceCulture); }
        }

        internal static string txbColor
        {
            get { return ResourceManager.GetString("txbColor", resourceCulture); }
        }

        internal static string txbDestination
        {
            get { return ResourceManager.GetString("txbDestination", resourceCulture); }
        }

        internal static string txbIncludeDataForEachRepeatingNode
        {
            get { return ResourceManager.GetString("txbIncludeDataForEachRepeatingNode", resourceCulture); }
        }

        internal static string txbRepeatingData
        {
            get { return ResourceManager.GetString("txbRepeatingData", resourceCulture); }
        }

        internal static string txbSource
        {
            get { return ResourceManager.GetString("txbSource", resourceCulture); }
        }

        internal static string txbStartTitleHeader
        {
            get { return ResourceManager.GetString("txbStartTitleHeader", resourceCulture); }
        }

        internal static string txbStartTitleHeaderDataFields
        {
            get { return ResourceManager.GetString("txbStartTitleHeaderDataFields", resourceCulture); }
        }

        internal static string txbStartTitleHeaderXmlFields
        {
            get { return ResourceManager.GetString("txbStartTitleHeaderXmlFields", resourceCulture); }
        }

        internal static string txbXSLLocation
        {
            get { return ResourceManager.GetString("txbXSLLocation", resourceCulture); }
        }

        internal static string txtAppendNodes
        {
            get { return ResourceManager.GetString("txtAppendNodes", resourceCulture); }
        }

        internal static string txtClearNodes
        {
            get { return ResourceManager.GetString("txtClearNodes", resourceCulture); }
        }

        internal static System.Drawing.Icon type
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("type", resourceCulture); }
        }

        internal static string WizardDescription
        {
            get { return ResourceManager.GetString("WizardDescription", resourceCulture); }
        }

        internal static string WizardDisplayName
        {
            get { return ResourceManager.GetString("WizardDisplayName", resourceCulture); }
        }

        internal static byte[] xml
        {
            get { return (byte[])ResourceManager.GetObject("xml", resourceCulture); }
        }
    }
}

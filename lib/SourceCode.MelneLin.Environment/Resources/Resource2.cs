namespace SourceCode.MelneLin.Resources {
    /// <summary>
    ///   Strings of the studio, shared by the studio and its plug-ins (Resource2.resx).
    /// </summary>
    public class Resource2 {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SourceCode.MelneLin.Resources.Resource2", typeof(Resource2).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to The application has encountered a failure and must close.
        /// </summary>
        public static string String_Program_ApplicationFailure {
            get { return ResourceManager.GetString("String_Program_ApplicationFailure", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copyright (c) the authors..
        /// </summary>
        public static string String_SplashCopyrightLine1 {
            get { return ResourceManager.GetString("String_SplashCopyrightLine1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to All rights reserved..
        /// </summary>
        public static string String_SplashCopyrightLine2 {
            get { return ResourceManager.GetString("String_SplashCopyrightLine2", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to MelneLin.
        /// </summary>
        public static string String_AppMngr_MainFormText {
            get { return ResourceManager.GetString("String_AppMngr_MainFormText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to .k2proj.
        /// </summary>
        public static string String_Enviroment_K2PrjExt {
            get { return ResourceManager.GetString("String_Enviroment_K2PrjExt", resourceCulture); }
        }
    

        /// <summary>
        ///   Looks up a localized string similar to Microsoft Sans Serif.
        /// </summary>
        public static string String_Enviroment_FontType {
            get { return ResourceManager.GetString("String_Enviroment_FontType", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to CF_PERSISTABLEOBJECTFORMAT.
        /// </summary>
        public static string String_Enviroment_PresistableObjFormat {
            get { return ResourceManager.GetString("String_Enviroment_PresistableObjFormat", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string String_ProcessHelper_ContextRefresh {
            get { return ResourceManager.GetString("String_ProcessHelper_ContextRefresh", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string String_ProcessHelper_ContextEdit {
            get { return ResourceManager.GetString("String_ProcessHelper_ContextEdit", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_Destinations_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_Destinations_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_Edit_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_Edit_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_Refresh_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_Refresh_16x16", resourceCulture); }
        }
    

        /// <summary>
        ///   Looks up a localized string similar to The value is not in a valid format..
        /// </summary>
        public static string String_Env_MsgInvalidFormat {
            get { return ResourceManager.GetString("String_Env_MsgInvalidFormat", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string String_Env_MsgTitelError {
            get { return ResourceManager.GetString("String_Env_MsgTitelError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to /MelneLin.
        /// </summary>
        public static string String_Enviroment_MelneLinPath {
            get { return ResourceManager.GetString("String_Enviroment_MelneLinPath", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to .kprx.
        /// </summary>
        public static string String_Enviroment_ProcessExt {
            get { return ResourceManager.GetString("String_Enviroment_ProcessExt", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to References Wizard.
        /// </summary>
        public static string String_Enviroment_ReferencesGUID {
            get { return ResourceManager.GetString("String_Enviroment_ReferencesGUID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to /Templates.
        /// </summary>
        public static string String_Enviroment_TemplatesPath {
            get { return ResourceManager.GetString("String_Enviroment_TemplatesPath", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The environment field.
        /// </summary>
        public static string String_Environmentfield_Error1 {
            get { return ResourceManager.GetString("String_Environmentfield_Error1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to could not be saved..
        /// </summary>
        public static string String_Environmentfield_Error2 {
            get { return ResourceManager.GetString("String_Environmentfield_Error2", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot connect to the SharePoint site..
        /// </summary>
        public static string String_Exception_SiteCannotConnect {
            get { return ResourceManager.GetString("String_Exception_SiteCannotConnect", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to ?.
        /// </summary>
        public static string String_Main_Question {
            get { return ResourceManager.GetString("String_Main_Question", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to save the changes to.
        /// </summary>
        public static string String_Main_Savemsg2 {
            get { return ResourceManager.GetString("String_Main_Savemsg2", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Duplicate file exist in the project. Please specify a unique name..
        /// </summary>
        public static string String_New_DuplicateFileException1 {
            get { return ResourceManager.GetString("String_New_DuplicateFileException1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Process.
        /// </summary>
        public static string String_New_Process {
            get { return ResourceManager.GetString("String_New_Process", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Actions and Outcomes.
        /// </summary>
        public static string String_Process_ActionsOutComes {
            get { return ResourceManager.GetString("String_Process_ActionsOutComes", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Actions and Outcome.
        /// </summary>
        public static string String_Process_ActionsOutcome {
            get { return ResourceManager.GetString("String_Process_ActionsOutcome", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activity.
        /// </summary>
        public static string String_Process_Activity {
            get { return ResourceManager.GetString("String_Process_Activity", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process Associations Wizard.
        /// </summary>
        public static string String_Process_AssosiationWizGUID {
            get { return ResourceManager.GetString("String_Process_AssosiationWizGUID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blank.
        /// </summary>
        public static string String_Process_Blank {
            get { return ResourceManager.GetString("String_Process_Blank", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blank Process.
        /// </summary>
        public static string String_Process_BlankK2Process {
            get { return ResourceManager.GetString("String_Process_BlankK2Process", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blank Process.
        /// </summary>
        public static string String_Process_BlankPRocess {
            get { return ResourceManager.GetString("String_Process_BlankPRocess", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Creates an empty process..
        /// </summary>
        public static string String_Process_BlankProcessDiscription {
            get { return ResourceManager.GetString("String_Process_BlankProcessDiscription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process.
        /// </summary>
        public static string String_Process_DefualtProcessName {
            get { return ResourceManager.GetString("String_Process_DefualtProcessName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Process Wizard.
        /// </summary>
        public static string String_Process_DefualtProcessWizard {
            get { return ResourceManager.GetString("String_Process_DefualtProcessWizard", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Event.
        /// </summary>
        public static string String_Process_Event {
            get { return ResourceManager.GetString("String_Process_Event", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Creates a process started by the events of the lists and libraries of a SharePoint site..
        /// </summary>
        public static string String_Process_EventsProcessDiscription {
            get { return ResourceManager.GetString("String_Process_EventsProcessDiscription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Events.
        /// </summary>
        public static string String_Process_EventsProcessName {
            get { return ResourceManager.GetString("String_Process_EventsProcessName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Events Process.
        /// </summary>
        public static string String_Process_EventsProcessTitel {
            get { return ResourceManager.GetString("String_Process_EventsProcessTitel", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Events Process Wizard.
        /// </summary>
        public static string String_Process_EventsProcessWizardGUID {
            get { return ResourceManager.GetString("String_Process_EventsProcessWizardGUID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Escalations.
        /// </summary>
        public static string String_Process_Excalations {
            get { return ResourceManager.GetString("String_Process_Excalations", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Format.
        /// </summary>
        public static string String_Process_Format {
            get { return ResourceManager.GetString("String_Process_Format", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Events Process Wizard.
        /// </summary>
        public static string String_Process_IntSPEventsGUID {
            get { return ResourceManager.GetString("String_Process_IntSPEventsGUID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Workflow Integration Process Wizard.
        /// </summary>
        public static string String_Process_IntSPWorkflowWizGUID {
            get { return ResourceManager.GetString("String_Process_IntSPWorkflowWizGUID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to _vti_bin/K2SPSites.asmx.
        /// </summary>
        public static string String_Process_K2SPSites {
            get { return ResourceManager.GetString("String_Process_K2SPSites", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to MelneLin.
        /// </summary>
        public static string String_Process_MelneLin {
            get { return ResourceManager.GetString("String_Process_MelneLin", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process Escalations Wizard.
        /// </summary>
        public static string String_Process_ProcessEscalations {
            get { return ResourceManager.GetString("String_Process_ProcessEscalations", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process General Properties Wizard.
        /// </summary>
        public static string String_Process_ProcessGeneralPropWiz {
            get { return ResourceManager.GetString("String_Process_ProcessGeneralPropWiz", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process Ribbon.
        /// </summary>
        public static string String_Process_ProcessRibbon {
            get { return ResourceManager.GetString("String_Process_ProcessRibbon", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process Format Ribbon.
        /// </summary>
        public static string String_Process_ProcessRibbonFormat {
            get { return ResourceManager.GetString("String_Process_ProcessRibbonFormat", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string String_Process_Properties {
            get { return ResourceManager.GetString("String_Process_Properties", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Property Wizard.
        /// </summary>
        public static string String_Process_PropertyWiz {
            get { return ResourceManager.GetString("String_Process_PropertyWiz", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rule.
        /// </summary>
        public static string String_Process_Rule {
            get { return ResourceManager.GetString("String_Process_Rule", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Workflow associated from the designer..
        /// </summary>
        public static string String_Process_SPAssosationDescritpion {
            get { return ResourceManager.GetString("String_Process_SPAssosationDescritpion", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint.
        /// </summary>
        public static string String_Process_SPMsgTitel {
            get { return ResourceManager.GetString("String_Process_SPMsgTitel", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Workflow.
        /// </summary>
        public static string String_Process_SPProcessName {
            get { return ResourceManager.GetString("String_Process_SPProcessName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Workflow Process.
        /// </summary>
        public static string String_Process_SPProcessPreciewTitel {
            get { return ResourceManager.GetString("String_Process_SPProcessPreciewTitel", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Creates a process that runs as a SharePoint workflow on a list or a content type..
        /// </summary>
        public static string String_Process_SPProcessPreviewDiscription {
            get { return ResourceManager.GetString("String_Process_SPProcessPreviewDiscription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Workflow Integration Process Wizard.
        /// </summary>
        public static string String_Process_SPProcessWizardGUID {
            get { return ResourceManager.GetString("String_Process_SPProcessWizardGUID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The command could not be sent to the designer..
        /// </summary>
        public static string String_Process_SendCommandErrMsg {
            get { return ResourceManager.GetString("String_Process_SendCommandErrMsg", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Small.
        /// </summary>
        public static string String_Process_Small {
            get { return ResourceManager.GetString("String_Process_Small", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tasks.
        /// </summary>
        public static string String_Process_Tasks {
            get { return ResourceManager.GetString("String_Process_Tasks", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Template.
        /// </summary>
        public static string String_Process_Template {
            get { return ResourceManager.GetString("String_Process_Template", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The wizard is not registered:.
        /// </summary>
        public static string String_Process_WizNotFound {
            get { return ResourceManager.GetString("String_Process_WizNotFound", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Workflow History.
        /// </summary>
        public static string String_Process_WorkFlowHistory {
            get { return ResourceManager.GetString("String_Process_WorkFlowHistory", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to .kprx.
        /// </summary>
        public static string String_Process_kprx {
            get { return ResourceManager.GetString("String_Process_kprx", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the address of a SharePoint site..
        /// </summary>
        public static string String_SPSiteEmptyMsg {
            get { return ResourceManager.GetString("String_SPSiteEmptyMsg", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SharePoint Site.
        /// </summary>
        public static string String_SPSiteEmptyMsgTitel {
            get { return ResourceManager.GetString("String_SPSiteEmptyMsgTitel", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SmartForms Integration Wizard.
        /// </summary>
        public static string String_SmartForms_GUID {
            get { return ResourceManager.GetString("String_SmartForms_GUID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blank SmartObject.
        /// </summary>
        public static string String_SmartObject_BlankK2SmartObject {
            get { return ResourceManager.GetString("String_SmartObject_BlankK2SmartObject", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SmartObject.
        /// </summary>
        public static string String_SodxName {
            get { return ResourceManager.GetString("String_SodxName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processes are not enabled: the licence does not allow user defined workflows..
        /// </summary>
        public static string String_psFeatureNotSupported1 {
            get { return ResourceManager.GetString("String_psFeatureNotSupported1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blank SmartObject.
        /// </summary>
        public static string String_soBlankK2SmartObject {
            get { return ResourceManager.GetString("String_soBlankK2SmartObject", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Creates an empty SmartObject..
        /// </summary>
        public static string String_soBlankSmartObjectDiscription {
            get { return ResourceManager.GetString("String_soBlankSmartObjectDiscription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to .sodx.
        /// </summary>
        public static string String_soExtension1 {
            get { return ResourceManager.GetString("String_soExtension1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to .sodx.
        /// </summary>
        public static string String_soExtension2 {
            get { return ResourceManager.GetString("String_soExtension2", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SmartObjects are not enabled: the licence does not allow user defined SmartObjects..
        /// </summary>
        public static string String_soFeatureNotSupported {
            get { return ResourceManager.GetString("String_soFeatureNotSupported", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ImageSmartObjectExclude_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ImageSmartObjectExclude_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_K2Events_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_K2Events_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_K2Process_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_K2Process_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_ProcessExclude_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_ProcessExclude_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_SmartObject_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_SmartObject_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_Wizard_16x16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_Wizard_16x16", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_K2Events_64x64 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_K2Events_64x64", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_K2Process_64x64 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_K2Process_64x64", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_K2SharePoint_64x64 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_K2SharePoint_64x64", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Image_SmartObject_64x64 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Image_SmartObject_64x64", resourceCulture); }
        }
    }
}

namespace SourceCode.Workflow.Wizards.Exchange.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExchangeWizardResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExchangeWizardResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SourceCode.Workflow.Wizards.Exchange.Resources.ExchangeWizardResources", typeof(ExchangeWizardResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap Add {
            get {
                object obj = ResourceManager.GetObject("Add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string btnAdd {
            get {
                return ResourceManager.GetString("btnAdd", resourceCulture);
            }
        }

        internal static string btnBrowseDomain {
            get {
                return ResourceManager.GetString("btnBrowseDomain", resourceCulture);
            }
        }

        internal static string btnBrowseLocation {
            get {
                return ResourceManager.GetString("btnBrowseLocation", resourceCulture);
            }
        }

        internal static string btnBrowseSmartObjectServer {
            get {
                return ResourceManager.GetString("btnBrowseSmartObjectServer", resourceCulture);
            }
        }

        internal static string btnCreateField {
            get {
                return ResourceManager.GetString("btnCreateField", resourceCulture);
            }
        }

        internal static string btnFileSystemBrowse1 {
            get {
                return ResourceManager.GetString("btnFileSystemBrowse1", resourceCulture);
            }
        }

        internal static string btnFileSystemBrowse2 {
            get {
                return ResourceManager.GetString("btnFileSystemBrowse2", resourceCulture);
            }
        }

        internal static string btnRemove {
            get {
                return ResourceManager.GetString("btnRemove", resourceCulture);
            }
        }

        internal static string btnRemoveAll {
            get {
                return ResourceManager.GetString("btnRemoveAll", resourceCulture);
            }
        }

        internal static string chkClearContent {
            get {
                return ResourceManager.GetString("chkClearContent", resourceCulture);
            }
        }

        internal static string chkCreateField {
            get {
                return ResourceManager.GetString("chkCreateField", resourceCulture);
            }
        }

        internal static string chkRunAdvancedMode {
            get {
                return ResourceManager.GetString("chkRunAdvancedMode", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestReminderPeriodDays {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestReminderPeriodDays", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestReminderPeriodHours {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestReminderPeriodHours", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestReminderPeriodMinutes {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestReminderPeriodMinutes", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestReminderPeriodWeeks {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestReminderPeriodWeeks", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestShowTimeAsBusy {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestShowTimeAsBusy", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestShowTimeAsFree {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestShowTimeAsFree", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestShowTimeAsOOF {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestShowTimeAsOOF", resourceCulture);
            }
        }

        internal static string cmbItemMeetingRequestShowTimeAsTentative {
            get {
                return ResourceManager.GetString("cmbItemMeetingRequestShowTimeAsTentative", resourceCulture);
            }
        }

        internal static string cmbItemTaskPriorityHigh {
            get {
                return ResourceManager.GetString("cmbItemTaskPriorityHigh", resourceCulture);
            }
        }

        internal static string cmbItemTaskPriorityLow {
            get {
                return ResourceManager.GetString("cmbItemTaskPriorityLow", resourceCulture);
            }
        }

        internal static string cmbItemTaskPriorityNormal {
            get {
                return ResourceManager.GetString("cmbItemTaskPriorityNormal", resourceCulture);
            }
        }

        internal static string cmbItemTaskStatusCompleted {
            get {
                return ResourceManager.GetString("cmbItemTaskStatusCompleted", resourceCulture);
            }
        }

        internal static string cmbItemTaskStatusDeferred {
            get {
                return ResourceManager.GetString("cmbItemTaskStatusDeferred", resourceCulture);
            }
        }

        internal static string cmbItemTaskStatusInProgress {
            get {
                return ResourceManager.GetString("cmbItemTaskStatusInProgress", resourceCulture);
            }
        }

        internal static string cmbItemTaskStatusNotStarted {
            get {
                return ResourceManager.GetString("cmbItemTaskStatusNotStarted", resourceCulture);
            }
        }

        internal static string cmbItemTaskStatusWaitingOnOthers {
            get {
                return ResourceManager.GetString("cmbItemTaskStatusWaitingOnOthers", resourceCulture);
            }
        }

        internal static string columnName {
            get {
                return ResourceManager.GetString("columnName", resourceCulture);
            }
        }

        internal static string columnValue {
            get {
                return ResourceManager.GetString("columnValue", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap DeleteAll {
            get {
                object obj = ResourceManager.GetObject("DeleteAll", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string errorAdvancedSetting {
            get {
                return ResourceManager.GetString("errorAdvancedSetting", resourceCulture);
            }
        }

        internal static string errorEmail {
            get {
                return ResourceManager.GetString("errorEmail", resourceCulture);
            }
        }

        internal static string errorEmptyAlias {
            get {
                return ResourceManager.GetString("errorEmptyAlias", resourceCulture);
            }
        }

        internal static string errorEmptyCreateField {
            get {
                return ResourceManager.GetString("errorEmptyCreateField", resourceCulture);
            }
        }

        internal static string errorEmptyDomain {
            get {
                return ResourceManager.GetString("errorEmptyDomain", resourceCulture);
            }
        }

        internal static string errorEmptyEventName {
            get {
                return ResourceManager.GetString("errorEmptyEventName", resourceCulture);
            }
        }

        internal static string errorEmptyFileName {
            get {
                return ResourceManager.GetString("errorEmptyFileName", resourceCulture);
            }
        }

        internal static string errorEmptyFolderPath {
            get {
                return ResourceManager.GetString("errorEmptyFolderPath", resourceCulture);
            }
        }

        internal static string errorEmptyLocation {
            get {
                return ResourceManager.GetString("errorEmptyLocation", resourceCulture);
            }
        }

        internal static string errorEmptyMailboxDatabaseName {
            get {
                return ResourceManager.GetString("errorEmptyMailboxDatabaseName", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestEndDate {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestEndDate", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestLocation {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestLocation", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestOnBehalfOf {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestOnBehalfOf", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestReminderNumber {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestReminderNumber", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestReminderPeriod {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestReminderPeriod", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestShowTimeAs {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestShowTimeAs", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestStartDate {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestStartDate", resourceCulture);
            }
        }

        internal static string errorEmptyMeetingRequestSubject {
            get {
                return ResourceManager.GetString("errorEmptyMeetingRequestSubject", resourceCulture);
            }
        }

        internal static string errorEmptyServerName {
            get {
                return ResourceManager.GetString("errorEmptyServerName", resourceCulture);
            }
        }

        internal static string errorEmptyStorageGroupName {
            get {
                return ResourceManager.GetString("errorEmptyStorageGroupName", resourceCulture);
            }
        }

        internal static string errorEmptyTaskDueDate {
            get {
                return ResourceManager.GetString("errorEmptyTaskDueDate", resourceCulture);
            }
        }

        internal static string errorEmptyTaskPercentComplete {
            get {
                return ResourceManager.GetString("errorEmptyTaskPercentComplete", resourceCulture);
            }
        }

        internal static string errorEmptyTaskPriority {
            get {
                return ResourceManager.GetString("errorEmptyTaskPriority", resourceCulture);
            }
        }

        internal static string errorEmptyTaskStartDate {
            get {
                return ResourceManager.GetString("errorEmptyTaskStartDate", resourceCulture);
            }
        }

        internal static string errorEmptyTaskStatus {
            get {
                return ResourceManager.GetString("errorEmptyTaskStatus", resourceCulture);
            }
        }

        internal static string errorEmptyTaskSubject {
            get {
                return ResourceManager.GetString("errorEmptyTaskSubject", resourceCulture);
            }
        }

        internal static string errorEmptyTaskTo {
            get {
                return ResourceManager.GetString("errorEmptyTaskTo", resourceCulture);
            }
        }

        internal static string errorEmptyUserName {
            get {
                return ResourceManager.GetString("errorEmptyUserName", resourceCulture);
            }
        }

        internal static string errorEmptyValue {
            get {
                return ResourceManager.GetString("errorEmptyValue", resourceCulture);
            }
        }

        internal static string errorExchangeVersionNotSupported {
            get {
                return ResourceManager.GetString("errorExchangeVersionNotSupported", resourceCulture);
            }
        }

        internal static string errorInvalidMeetingRequestEndDate {
            get {
                return ResourceManager.GetString("errorInvalidMeetingRequestEndDate", resourceCulture);
            }
        }

        internal static string errorInvalidTaskDueDate {
            get {
                return ResourceManager.GetString("errorInvalidTaskDueDate", resourceCulture);
            }
        }

        internal static global::System.Drawing.Icon Exchange16 {
            get {
                object obj = ResourceManager.GetObject("Exchange16", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon Exchange48 {
            get {
                object obj = ResourceManager.GetObject("Exchange48", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon Exchange80 {
            get {
                object obj = ResourceManager.GetObject("Exchange80", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string ExchangePropertyWizardDisplayName {
            get {
                return ResourceManager.GetString("ExchangePropertyWizardDisplayName", resourceCulture);
            }
        }

        internal static string ExchangeWizardDescription {
            get {
                return ResourceManager.GetString("ExchangeWizardDescription", resourceCulture);
            }
        }

        internal static string ExchangeWizardDisplayName {
            get {
                return ResourceManager.GetString("ExchangeWizardDisplayName", resourceCulture);
            }
        }

        internal static global::System.Drawing.Icon ExchangeWizardEvent16 {
            get {
                object obj = ResourceManager.GetObject("ExchangeWizardEvent16", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap FullScreenImage {
            get {
                object obj = ResourceManager.GetObject("FullScreenImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string labelWizard_Heading {
            get {
                return ResourceManager.GetString("labelWizard_Heading", resourceCulture);
            }
        }

        internal static string lblAlias {
            get {
                return ResourceManager.GetString("lblAlias", resourceCulture);
            }
        }

        internal static string lblAliasDisable {
            get {
                return ResourceManager.GetString("lblAliasDisable", resourceCulture);
            }
        }

        internal static string lblDomain {
            get {
                return ResourceManager.GetString("lblDomain", resourceCulture);
            }
        }

        internal static string lblFileName {
            get {
                return ResourceManager.GetString("lblFileName", resourceCulture);
            }
        }

        internal static string lblFolderPath {
            get {
                return ResourceManager.GetString("lblFolderPath", resourceCulture);
            }
        }

        internal static string lblMailboxDatabaseName {
            get {
                return ResourceManager.GetString("lblMailboxDatabaseName", resourceCulture);
            }
        }

        internal static string lblMeetingRequestAllDayEvent {
            get {
                return ResourceManager.GetString("lblMeetingRequestAllDayEvent", resourceCulture);
            }
        }

        internal static string lblMeetingRequestEndDate {
            get {
                return ResourceManager.GetString("lblMeetingRequestEndDate", resourceCulture);
            }
        }

        internal static string lblMeetingRequestLocation {
            get {
                return ResourceManager.GetString("lblMeetingRequestLocation", resourceCulture);
            }
        }

        internal static string lblMeetingRequestMessageFormat {
            get {
                return ResourceManager.GetString("lblMeetingRequestMessageFormat", resourceCulture);
            }
        }

        internal static string lblMeetingRequestOnBehalfOf {
            get {
                return ResourceManager.GetString("lblMeetingRequestOnBehalfOf", resourceCulture);
            }
        }

        internal static string lblMeetingRequestOptionalAttendees {
            get {
                return ResourceManager.GetString("lblMeetingRequestOptionalAttendees", resourceCulture);
            }
        }

        internal static string lblMeetingRequestReminderNumber {
            get {
                return ResourceManager.GetString("lblMeetingRequestReminderNumber", resourceCulture);
            }
        }

        internal static string lblMeetingRequestRequiredAttendees {
            get {
                return ResourceManager.GetString("lblMeetingRequestRequiredAttendees", resourceCulture);
            }
        }

        internal static string lblMeetingRequestResources {
            get {
                return ResourceManager.GetString("lblMeetingRequestResources", resourceCulture);
            }
        }

        internal static string lblMeetingRequestShowTimeAs {
            get {
                return ResourceManager.GetString("lblMeetingRequestShowTimeAs", resourceCulture);
            }
        }

        internal static string lblMeetingRequestStartDate {
            get {
                return ResourceManager.GetString("lblMeetingRequestStartDate", resourceCulture);
            }
        }

        internal static string lblMeetingRequestSubject {
            get {
                return ResourceManager.GetString("lblMeetingRequestSubject", resourceCulture);
            }
        }

        internal static string lblServerName {
            get {
                return ResourceManager.GetString("lblServerName", resourceCulture);
            }
        }

        internal static string lblSmartObjectServer {
            get {
                return ResourceManager.GetString("lblSmartObjectServer", resourceCulture);
            }
        }

        internal static string lblStorageGroupName {
            get {
                return ResourceManager.GetString("lblStorageGroupName", resourceCulture);
            }
        }

        internal static string lblTaskDueDate {
            get {
                return ResourceManager.GetString("lblTaskDueDate", resourceCulture);
            }
        }

        internal static string lblTaskMessageFormat {
            get {
                return ResourceManager.GetString("lblTaskMessageFormat", resourceCulture);
            }
        }

        internal static string lblTaskPercentComplete {
            get {
                return ResourceManager.GetString("lblTaskPercentComplete", resourceCulture);
            }
        }

        internal static string lblTaskPriority {
            get {
                return ResourceManager.GetString("lblTaskPriority", resourceCulture);
            }
        }

        internal static string lblTaskStartDate {
            get {
                return ResourceManager.GetString("lblTaskStartDate", resourceCulture);
            }
        }

        internal static string lblTaskStatus {
            get {
                return ResourceManager.GetString("lblTaskStatus", resourceCulture);
            }
        }

        internal static string lblTaskSubject {
            get {
                return ResourceManager.GetString("lblTaskSubject", resourceCulture);
            }
        }

        internal static string lblTaskTo {
            get {
                return ResourceManager.GetString("lblTaskTo", resourceCulture);
            }
        }

        internal static string lblUserName {
            get {
                return ResourceManager.GetString("lblUserName", resourceCulture);
            }
        }

        internal static string pageAdvancedSettings_InfoBarContent {
            get {
                return ResourceManager.GetString("pageAdvancedSettings_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageAdvancedSettings_TitleBarContent {
            get {
                return ResourceManager.GetString("pageAdvancedSettings_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageFinish_InfoBarContent {
            get {
                return ResourceManager.GetString("pageFinish_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageFinish_TitleBarContent {
            get {
                return ResourceManager.GetString("pageFinish_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSelectAction_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSelectAction_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSelectAction_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSelectAction_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetCreateMailboxDetails_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetCreateMailboxDetails_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetCreateMailboxDetails_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetCreateMailboxDetails_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetDisableMailboxDetails_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetDisableMailboxDetails_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetDisableMailboxDetails_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetDisableMailboxDetails_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetExportMailboxDetails_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetExportMailboxDetails_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetExportMailboxDetails_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetExportMailboxDetails_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendMeetingRequestAttendees_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetSendMeetingRequestAttendees_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendMeetingRequestAttendees_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetSendMeetingRequestAttendees_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendMeetingRequestBody_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetSendMeetingRequestBody_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendMeetingRequestBody_InfoBarContentExpanded {
            get {
                return ResourceManager.GetString("pageSetSendMeetingRequestBody_InfoBarContentExpanded", resourceCulture);
            }
        }

        internal static string pageSetSendMeetingRequestBody_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetSendMeetingRequestBody_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendMeetingRequestDetails_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetSendMeetingRequestDetails_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendMeetingRequestDetails_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetSendMeetingRequestDetails_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendTaskBody_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetSendTaskBody_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendTaskBody_InfoBarContentExpanded {
            get {
                return ResourceManager.GetString("pageSetSendTaskBody_InfoBarContentExpanded", resourceCulture);
            }
        }

        internal static string pageSetSendTaskBody_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetSendTaskBody_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendTaskDetails_InfoBarContent {
            get {
                return ResourceManager.GetString("pageSetSendTaskDetails_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageSetSendTaskDetails_TitleBarContent {
            get {
                return ResourceManager.GetString("pageSetSendTaskDetails_TitleBarContent", resourceCulture);
            }
        }

        internal static string pageWelcome_InfoBarContent {
            get {
                return ResourceManager.GetString("pageWelcome_InfoBarContent", resourceCulture);
            }
        }

        internal static string pageWelcome_TitleBarContent {
            get {
                return ResourceManager.GetString("pageWelcome_TitleBarContent", resourceCulture);
            }
        }

        internal static string radSetSendMeetingRequestBodyPage_Html {
            get {
                return ResourceManager.GetString("radSetSendMeetingRequestBodyPage_Html", resourceCulture);
            }
        }

        internal static string radSetSendMeetingRequestBodyPage_PlainText {
            get {
                return ResourceManager.GetString("radSetSendMeetingRequestBodyPage_PlainText", resourceCulture);
            }
        }

        internal static string radSetSendTaskBodyPage_Html {
            get {
                return ResourceManager.GetString("radSetSendTaskBodyPage_Html", resourceCulture);
            }
        }

        internal static string radSetSendTaskBodyPage_PlainText {
            get {
                return ResourceManager.GetString("radSetSendTaskBodyPage_PlainText", resourceCulture);
            }
        }

        internal static string txbEventName {
            get {
                return ResourceManager.GetString("txbEventName", resourceCulture);
            }
        }

        internal static string txbPreviewMessage {
            get {
                return ResourceManager.GetString("txbPreviewMessage", resourceCulture);
            }
        }

        internal static string txbSummaryPageMessage {
            get {
                return ResourceManager.GetString("txbSummaryPageMessage", resourceCulture);
            }
        }

        internal static string txbWelcomePageMessage {
            get {
                return ResourceManager.GetString("txbWelcomePageMessage", resourceCulture);
            }
        }

        internal static string txtActionCreateMailbox {
            get {
                return ResourceManager.GetString("txtActionCreateMailbox", resourceCulture);
            }
        }

        internal static string txtActionDisableMailbox {
            get {
                return ResourceManager.GetString("txtActionDisableMailbox", resourceCulture);
            }
        }

        internal static string txtActionExportMailbox {
            get {
                return ResourceManager.GetString("txtActionExportMailbox", resourceCulture);
            }
        }

        internal static string txtActionMeetingRequest {
            get {
                return ResourceManager.GetString("txtActionMeetingRequest", resourceCulture);
            }
        }

        internal static string txtActionSendTask {
            get {
                return ResourceManager.GetString("txtActionSendTask", resourceCulture);
            }
        }
    }
}

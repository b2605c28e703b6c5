namespace SourceCode.SharePoint.WebServices {
    // Data types named by the proxies' web methods whose generated declarations were missing.

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public enum K2SPListTemplateType {
        InvalidType, NoListTemplate, GenericList, DocumentLibrary, Survey, Links, Announcements, Contacts, Events, Tasks, DiscussionBoard, PictureLibrary, DataSources, WebTemplateCatalog, UserInformation, WebPartCatalog, ListTemplateCatalog, XMLForm, MasterPageCatalog, NoCodeWorkflows, WorkflowProcess, WebPageLibrary, CustomGrid, SolutionCatalog, NoCodePublic, ThemeCatalog, DataConnectionLibrary, WorkflowHistory, GanttTasks, Meetings, Agenda, MeetingUser, Decision, MeetingObjective, TextBox, ThingsToBring, HomePageLibrary, Posts, Comments, Categories, Facility, Whereabouts, CallTrack, Circulation, Timecard, Holidays, IMEDic, ExternalList, IssueTracking, AdminTasks, HealthRules, HealthReports, WiKiPageLibrary, All
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public enum SPFieldType {
        Invalid, Integer, Text, Note, DateTime, Choice, Lookup, Boolean, Number, User
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class SPContentTypeId {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPWorkflowStartOptions {
        public bool AllowStartManually { get; set; }
        public bool AllowStartItemChanged { get; set; }
        public bool AllowStartOnMajorCheckIn { get; set; }
        public bool AllowStartItemCreated { get; set; }
        public bool RequireManageListPermission { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPListTemplate {
        public string Name { get; set; }
        public K2SPListTemplateType Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPFormTemplate {
        public string Name { get; set; }
        public string Url { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPPageLayout {
        public string Name { get; set; }
        public string Url { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPPageField {
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPWebPart {
        public System.Guid ID { get; set; }
        public string Title { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPPermission {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPDocumentConverter {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class K2SPConverterMessage {
        public K2SPMessageType MessageType { get; set; }
        public string ShortMessage { get; set; }
        public string DetailedMessage { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    public class KeyValuePair {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

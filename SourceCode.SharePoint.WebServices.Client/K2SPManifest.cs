namespace SourceCode.SharePoint.WebServices {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class K2SPModificationForm {
        
        private SPFormTypes formTypeField;
        
        private PageTypes pageTypeField;
        
        private string modificationFormNameField;
        
        private string modificationFormURNField;
        
        private string modificationFormPathField;
        
        private string modificationFormPageField;
        
        private string modificationFormAssemblyField;
        
        private PageTypes modificationFormPageTypeField;
        
        public SPFormTypes FormType {
            get {
                return this.formTypeField;
            }
            set {
                this.formTypeField = value;
            }
        }
        
        public PageTypes PageType {
            get {
                return this.pageTypeField;
            }
            set {
                this.pageTypeField = value;
            }
        }
        
        public string ModificationFormName {
            get {
                return this.modificationFormNameField;
            }
            set {
                this.modificationFormNameField = value;
            }
        }
        
        public string ModificationFormURN {
            get {
                return this.modificationFormURNField;
            }
            set {
                this.modificationFormURNField = value;
            }
        }
        
        public string ModificationFormPath {
            get {
                return this.modificationFormPathField;
            }
            set {
                this.modificationFormPathField = value;
            }
        }
        
        public string ModificationFormPage {
            get {
                return this.modificationFormPageField;
            }
            set {
                this.modificationFormPageField = value;
            }
        }
        
        public string ModificationFormAssembly {
            get {
                return this.modificationFormAssemblyField;
            }
            set {
                this.modificationFormAssemblyField = value;
            }
        }
        
        public PageTypes ModificationFormPageType {
            get {
                return this.modificationFormPageTypeField;
            }
            set {
                this.modificationFormPageTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SourceCode.Common.SharePoint.WebserviceUtility", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SourceCode.SharePoint.WebServices")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class K2SPTaskForm {
        
        private SPFormTypes formTypeField;
        
        private PageTypes pageTypeField;
        
        private int taskTypeField;
        
        private string taskFormNameField;
        
        private string taskFormURNField;
        
        private string taskFormPathField;
        
        private string taskFormPageField;
        
        private string taskFormAssemblyNameField;
        
        private string taskFormAssemblyPathField;
        
        private string taskContentTypeIDField;
        
        private PageTypes taskFormPageTypeField;
        
        private int taskFormDefaultPageField;
        
        public SPFormTypes FormType {
            get {
                return this.formTypeField;
            }
            set {
                this.formTypeField = value;
            }
        }
        
        public PageTypes PageType {
            get {
                return this.pageTypeField;
            }
            set {
                this.pageTypeField = value;
            }
        }
        
        public int TaskType {
            get {
                return this.taskTypeField;
            }
            set {
                this.taskTypeField = value;
            }
        }
        
        public string TaskFormName {
            get {
                return this.taskFormNameField;
            }
            set {
                this.taskFormNameField = value;
            }
        }
        
        public string TaskFormURN {
            get {
                return this.taskFormURNField;
            }
            set {
                this.taskFormURNField = value;
            }
        }
        
        public string TaskFormPath {
            get {
                return this.taskFormPathField;
            }
            set {
                this.taskFormPathField = value;
            }
        }
        
        public string TaskFormPage {
            get {
                return this.taskFormPageField;
            }
            set {
                this.taskFormPageField = value;
            }
        }
        
        public string TaskFormAssemblyName {
            get {
                return this.taskFormAssemblyNameField;
            }
            set {
                this.taskFormAssemblyNameField = value;
            }
        }
        
        public string TaskFormAssemblyPath {
            get {
                return this.taskFormAssemblyPathField;
            }
            set {
                this.taskFormAssemblyPathField = value;
            }
        }
        
        public string TaskContentTypeID {
            get {
                return this.taskContentTypeIDField;
            }
            set {
                this.taskContentTypeIDField = value;
            }
        }
        
        public PageTypes TaskFormPageType {
            get {
                return this.taskFormPageTypeField;
            }
            set {
                this.taskFormPageTypeField = value;
            }
        }
        
        public int TaskFormDefaultPage {
            get {
                return this.taskFormDefaultPageField;
            }
            set {
                this.taskFormDefaultPageField = value;
            }
        }
    }
}

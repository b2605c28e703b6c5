/*
 * Property wizard definition that holds the approval process settings as eight SolriVo values and
 * a RunAdvanced flag, each set through OnNotifyPropertyChanged. OnSave writes a value only when it
 * is non-null and has at least one part. OnLoad reads back only the properties that are present,
 * and Clone gives the copy a SolriVo.Clone of each non-null value. Common.GetSettings finds an
 * instance among a process's property wizard definitions, and DeployProcessEventItem copies the
 * comments field name, the ID, the settings and the type into the build configuration.
 */
using System;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    [K2ImageAttribute(typeof(ProcessSettingsIcon))]
    public class ProcessSettingsPropertyWizardDefinition : PropertyWizardDefinition
    {
        /// <summary>
        /// The parameterless constructor leaves each SolriVo at its field initializer, an empty
        /// SolriVo.
        /// </summary>
        public ProcessSettingsPropertyWizardDefinition()
            : base()
        {
        }

        /// <summary>
        /// After the base constructor runs, every SolriVo field is replaced through its setter;
        /// RunAdvanced keeps its default.
        /// </summary>
        public ProcessSettingsPropertyWizardDefinition(SourceCode.Configuration.PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
            InitializeProperties();
        }

        /// <summary>
        /// Each SolriVo field starts as an empty instance, so a new definition has no parts to save
        /// until one is set.
        /// </summary>
        private SolriVo _processApprovers = new SolriVo();
        public SolriVo ProcessApprovers
        {
            get { return _processApprovers; }
            set
            {
                // The setter accepts null; OnSave and Clone check for null before they use the
                // field.
                OnNotifyPropertyChanged(PropertyProcessApprovers, ref _processApprovers, value);
            }
        }

        private SolriVo _processComments = new SolriVo();
        /// <summary>
        /// DeployProcessEventItem reads only the XmlFieldName of the first part, and only when that
        /// part is an XmlFieldPart.
        /// </summary>
        public SolriVo ProcessComments
        {
            get { return _processComments; }
            set
            {
                OnNotifyPropertyChanged(PropertyProcessComments, ref _processComments, value);
            }
        }

        private SolriVo _processDisplayName = new SolriVo();
        public SolriVo ProcessDisplayName
        {
            get { return _processDisplayName; }
            set
            {
                OnNotifyPropertyChanged(PropertyProcessDisplayName, ref _processDisplayName, value);
            }
        }

        /// <summary>
        /// The Id of an approval process on the server that approves the process deployment.
        /// </summary>
        private SolriVo _processID = new SolriVo();
        /// <summary>
        /// DeployProcessEventItem writes this into the build configuration under
        /// Common.PropertyProcessID.
        /// </summary>
        public SolriVo ProcessID
        {
            get { return _processID; }
            set
            {
                OnNotifyPropertyChanged(PropertyProcessID, ref _processID, value);
            }
        }

        private SolriVo _processSettings = new SolriVo();
        /// <summary>
        /// DeployProcessEventItem writes this into the build configuration under
        /// Common.PropertyProcessSettings.
        /// </summary>
        public SolriVo ProcessSettings
        {
            get { return _processSettings; }
            set
            {
                OnNotifyPropertyChanged(PropertyProcessSettings, ref _processSettings, value);
            }
        }

        private SolriVo _processStatus = new SolriVo();
        /// <summary>
        /// Saved, loaded and cloned like the other values, but DeployProcessEventItem does not copy
        /// it into the build configuration.
        /// </summary>
        public SolriVo ProcessStatus
        {
            get { return _processStatus; }
            set
            {
                OnNotifyPropertyChanged(PropertyProcessStatus, ref _processStatus, value);
            }
        }

        private SolriVo _processTaskFormUrl = new SolriVo();
        public SolriVo ProcessTaskFormUrl
        {
            get { return _processTaskFormUrl; }
            set
            {
                OnNotifyPropertyChanged(PropertyProcessTaskFormUrl, ref _processTaskFormUrl, value);
            }
        }

        /// <summary>
        /// Process approval type to use when starting the approval process.
        /// </summary>
        private SolriVo _processType = new SolriVo();
        /// <summary>
        /// DeployProcessEventItem writes this into the build configuration under
        /// Common.PropertyProcessType.
        /// </summary>
        public SolriVo ProcessType
        {
            get { return _processType; }
            set
            {
                OnNotifyPropertyChanged(PropertyProcessType, ref _processType, value);
            }
        }

        private bool _runAdvanced;
        /// <summary>
        /// Unlike the SolriVo values, InitializeProperties does not reset this flag.
        /// </summary>
        public bool RunAdvanced
        {
            get { return _runAdvanced; }
            set
            {
                OnNotifyPropertyChanged(PropertyRunAdvanced, ref _runAdvanced, value);
            }
        }

        /// <summary>
        /// Assigns through the setters rather than the fields, so each replacement goes through
        /// OnNotifyPropertyChanged.
        /// </summary>
        private void InitializeProperties()
        {
            ProcessApprovers = new SolriVo();
            ProcessComments = new SolriVo();
            ProcessDisplayName = new SolriVo();
            ProcessID = new SolriVo();
            ProcessSettings = new SolriVo();
            ProcessStatus = new SolriVo();
            ProcessTaskFormUrl = new SolriVo();
            ProcessType = new SolriVo();
        }

        /// <summary>
        /// Property names used as keys in saved content; renaming one means values already saved
        /// under the old name are no longer read back.
        /// </summary>
        private const string PropertyProcessApprovers = "ProcessApprovers";
        private const string PropertyProcessComments = "ProcessComments";
        private const string PropertyProcessDisplayName = "ProcessDisplayName";
        private const string PropertyProcessID = "ProcessID";
        private const string PropertyProcessSettings = "ProcessSettings";
        private const string PropertyProcessStatus = "ProcessStatus";
        private const string PropertyProcessTaskFormUrl = "ProcessTaskFormUrl";
        private const string PropertyProcessType = "ProcessType";
        private const string PropertyRunAdvanced = "RunAdvanced";

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // A value is skipped when it is null or has no parts. On load, an empty value and a
            // missing one therefore look the same, and the field keeps its current value, which is
            // an empty SolriVo on a newly built instance.
            if (null != ProcessApprovers && 0 < ProcessApprovers.Parts.Count)
            {
                content.SetProperty(PropertyProcessApprovers, ProcessApprovers);
            }
            if (null != ProcessComments && 0 < ProcessComments.Parts.Count)
            {
                content.SetProperty(PropertyProcessComments, ProcessComments);
            }
            if (null != ProcessDisplayName && 0 < ProcessDisplayName.Parts.Count)
            {
                content.SetProperty(PropertyProcessDisplayName, ProcessDisplayName);
            }
            if (null != ProcessID && 0 < ProcessID.Parts.Count)
            {
                content.SetProperty(PropertyProcessID, ProcessID);
            }
            if (null != ProcessSettings && 0 < ProcessSettings.Parts.Count)
            {
                content.SetProperty(PropertyProcessSettings, ProcessSettings);
            }
            if (null != ProcessStatus && 0 < ProcessStatus.Parts.Count)
            {
                content.SetProperty(PropertyProcessStatus, ProcessStatus);
            }
            if (null != ProcessTaskFormUrl && 0 < ProcessTaskFormUrl.Parts.Count)
            {
                content.SetProperty(PropertyProcessTaskFormUrl, ProcessTaskFormUrl);
            }
            if (null != ProcessType && 0 < ProcessType.Parts.Count)
            {
                content.SetProperty(PropertyProcessType, ProcessType);
            }
            // A false flag is not written; a load without the property leaves RunAdvanced as it
            // was.
            if (this.RunAdvanced)
            {
                content.SetProperty(PropertyRunAdvanced, RunAdvanced);
            }
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            // Each property is read only when present, so values missing from the content keep
            // whatever the instance already holds.
            if (content.HasProperty(PropertyProcessApprovers))
            {
                // The as cast gives null if the stored object is not a SolriVo, and later code
                // must then cope with a null field.
                ProcessApprovers = content.GetPropertyAsPersistableObject(PropertyProcessApprovers) as SolriVo;
            }
            if (content.HasProperty(PropertyProcessComments))
            {
                ProcessComments = content.GetPropertyAsPersistableObject(PropertyProcessComments) as SolriVo;
            }
            if (content.HasProperty(PropertyProcessDisplayName))
            {
                ProcessDisplayName = content.GetPropertyAsPersistableObject(PropertyProcessDisplayName) as SolriVo;
            }
            if (content.HasProperty(PropertyProcessID))
            {
                ProcessID = content.GetPropertyAsPersistableObject(PropertyProcessID) as SolriVo;
            }
            if (content.HasProperty(PropertyProcessSettings))
            {
                ProcessSettings = content.GetPropertyAsPersistableObject(PropertyProcessSettings) as SolriVo;
            }
            if (content.HasProperty(PropertyProcessStatus))
            {
                ProcessStatus = content.GetPropertyAsPersistableObject(PropertyProcessStatus) as SolriVo;
            }
            if (content.HasProperty(PropertyProcessTaskFormUrl))
            {
                ProcessTaskFormUrl = content.GetPropertyAsPersistableObject(PropertyProcessTaskFormUrl) as SolriVo;
            }
            if (content.HasProperty(PropertyProcessType))
            {
                ProcessType = content.GetPropertyAsPersistableObject(PropertyProcessType) as SolriVo;
            }
            if (content.HasProperty(PropertyRunAdvanced))
            {
                RunAdvanced = content.GetPropertyAsBoolean(PropertyRunAdvanced);
            }
        }

        /// <summary>
        /// Returns a clone of the object instance.
        /// </summary>
        public override T Clone<T>()
        {
            // The base clone is asked for as ProcessSettingsPropertyWizardDefinition so that the
            // typed setters below can be used on it.
            ProcessSettingsPropertyWizardDefinition newItem = base.Clone<ProcessSettingsPropertyWizardDefinition>();
            newItem.RunAdvanced = _runAdvanced;
            // Each non-null SolriVo is set on the clone from its own Clone<SolriVo> result. A null
            // field is skipped, which leaves the clone with whatever value the base clone gave it.
            if (null != _processApprovers)
            {
                newItem.ProcessApprovers = _processApprovers.Clone<SolriVo>();
            }
            if (null != _processComments)
            {
                newItem.ProcessComments = _processComments.Clone<SolriVo>();
            }
            if (null != _processDisplayName)
            {
                newItem.ProcessDisplayName = _processDisplayName.Clone<SolriVo>();
            }
            if (null != _processID)
            {
                newItem.ProcessID = _processID.Clone<SolriVo>();
            }
            if (null != _processSettings)
            {
                newItem.ProcessSettings = _processSettings.Clone<SolriVo>();
            }
            if (null != _processStatus)
            {
                newItem.ProcessStatus = _processStatus.Clone<SolriVo>();
            }
            if (null != _processTaskFormUrl)
            {
                newItem.ProcessTaskFormUrl = _processTaskFormUrl.Clone<SolriVo>();
            }
            if (null != _processType)
            {
                newItem.ProcessType = _processType.Clone<SolriVo>();
            }
            // Returned through an as cast, which yields null when T does not fit this type.
            return newItem as T;
        }
    }
}

/*
 * Configures an Exchange event that sends a task: recipients, subject, dates, status, priority,
 * percent complete, optional report recipients, the body with its HTML flags, and a resource
 * lookup. Each setting is a SolriVo field or a bool set through property-change notification and
 * keyed by the public string constants, which are reused as keys in saved content and in the
 * extender's build configuration. OnSave and OnLoad handle the item's own keys before calling the
 * base class. PrepareConfigurationForBuild copies the settings into the extender after the base
 * has run. PrepareCodeFiles loads code files from disk when the extender has none.
 */
using System;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.Exchange
{
    public class SendTaskEventItem : ExchangeEventItem
    {
        #region Members

        /// <summary>
        /// Each field starts as an empty SolriVo rather than null, so a new item can be saved,
        /// cloned and built until a setter replaces one.
        /// </summary>
        private SolriVo _to = new SolriVo();
        private SolriVo _subject = new SolriVo();
        private SolriVo _startDate = new SolriVo();
        private SolriVo _dueDate = new SolriVo();
        private SolriVo _status = new SolriVo();
        private SolriVo _priority = new SolriVo();
        private SolriVo _percentComplete = new SolriVo();
        private bool _sendReport = false;
        private SolriVo _sendReportTo = new SolriVo();
        private SolriVo _body = new SolriVo();
        private bool _bodyAsHtml = false;
        private bool _isHtmlTemplate = false;

        public const string StrTo = "To";
        public const string StrSubject = "Subject";
        public const string StrStartDate = "StartDate";
        public const string StrDueDate = "DueDate";
        public const string StrStatus = "Status";
        public const string StrPriority = "Priority";
        public const string StrPercentComplete = "PercentComplete";
        public const string StrSendReport = "SendReport";
        public const string StrSendReportTo = "SendReportTo";
        public const string StrBody = "Body";
        public const string StrBodyAsHtml = "BodyAsHtml";
        public const string StrIsHtmlTemplate = "IsHtmlTemplate";
        /// <summary>
        /// This key is used only in the build configuration; for persistence, OnSave and OnLoad
        /// hand off to ResourceLookup's own Save and Load.
        /// </summary>
        public const string StrResourceLookup = "ResourceLookup";

        private ResourceLookup _resourceLookup = new ResourceLookup();

        #endregion

        #region Constructors

        public SendTaskEventItem()
        {
            // The item starts with its own CodeExtender, which PrepareConfigurationForBuild and
            // PrepareCodeFiles then fill in.
            Extender = new CodeExtender();
        }

        #endregion

        #region Properties

        public SolriVo To
        {
            get { return _to; }
            set { OnNotifyPropertyChanged(StrTo, ref _to, value); }
        }

        public SolriVo Subject
        {
            get { return _subject; }
            set { OnNotifyPropertyChanged(StrSubject, ref _subject, value); }
        }

        public SolriVo StartDate
        {
            get { return _startDate; }
            set { OnNotifyPropertyChanged(StrStartDate, ref _startDate, value); }
        }

        public SolriVo DueDate
        {
            get { return _dueDate; }
            set { OnNotifyPropertyChanged(StrDueDate, ref _dueDate, value); }
        }

        public SolriVo Status
        {
            get { return _status; }
            set { OnNotifyPropertyChanged(StrStatus, ref _status, value); }
        }

        public SolriVo Priority
        {
            get { return _priority; }
            set { OnNotifyPropertyChanged(StrPriority, ref _priority, value); }
        }

        public SolriVo PercentComplete
        {
            get { return _percentComplete; }
            set { OnNotifyPropertyChanged(StrPercentComplete, ref _percentComplete, value); }
        }

        public bool SendReport
        {
            get { return _sendReport; }
            set { OnNotifyPropertyChanged(StrSendReport, ref _sendReport, value); }
        }

        public SolriVo SendReportTo
        {
            get { return _sendReportTo; }
            set { OnNotifyPropertyChanged(StrSendReportTo, ref _sendReportTo, value); }
        }

        public SolriVo Body
        {
            get { return _body; }
            set { OnNotifyPropertyChanged(StrBody, ref _body, value); }
        }

        public bool BodyAsHtml
        {
            get { return _bodyAsHtml; }
            set { OnNotifyPropertyChanged(StrBodyAsHtml, ref _bodyAsHtml, value); }
        }
		public bool IsHtmlTemplate
		{
			get { return _isHtmlTemplate; }
			set { OnNotifyPropertyChanged(StrIsHtmlTemplate, ref _isHtmlTemplate, value); }
		}
		public ResourceLookup ResourceLookup
        {
            get { return _resourceLookup; }
            set { OnNotifyPropertyChanged(StrResourceLookup, ref _resourceLookup, value); }
        }
        #endregion

        #region PO Methods and Events

        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            // Field settings go through SetPropertyIfNotEmpty and booleans through
            // SetPropertyIfTrue, so a false flag adds no key. OnLoad reads each key back under the
            // same constant.
            content.SetPropertyIfNotEmpty(StrTo, To);
            content.SetPropertyIfNotEmpty(StrSubject, Subject);
            content.SetPropertyIfNotEmpty(StrStartDate, StartDate);
            content.SetPropertyIfNotEmpty(StrDueDate, DueDate);
            content.SetPropertyIfNotEmpty(StrStatus, Status);
            content.SetPropertyIfNotEmpty(StrPriority, Priority);
            content.SetPropertyIfNotEmpty(StrPercentComplete, PercentComplete);
            content.SetPropertyIfTrue(StrSendReport, SendReport);
            content.SetPropertyIfNotEmpty(StrSendReportTo, SendReportTo);
            content.SetPropertyIfNotEmpty(StrBody, Body);
            content.SetPropertyIfTrue(StrBodyAsHtml, BodyAsHtml);
			content.SetPropertyIfTrue(StrIsHtmlTemplate, IsHtmlTemplate);

			// The lookup writes itself into the same content, after the item's own keys and before
			// the base class's keys.
			_resourceLookup.Save(content);

            base.OnSave(content);
        }

        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            // A SolriVo setting is assigned only when its key is present, so an absent key keeps
            // the current field, which on a new item is the empty one created with it.
            content.ExcuteIfK2PropertyIsPresent(StrTo, value => To = value);
            content.ExcuteIfK2PropertyIsPresent(StrSubject, value => Subject = value);
            content.ExcuteIfK2PropertyIsPresent(StrStartDate, value => StartDate = value);
            content.ExcuteIfK2PropertyIsPresent(StrDueDate, value => DueDate = value);
            content.ExcuteIfK2PropertyIsPresent(StrStatus, value => Status = value);
            content.ExcuteIfK2PropertyIsPresent(StrPriority, value => Priority = value);
            content.ExcuteIfK2PropertyIsPresent(StrPercentComplete, value => PercentComplete = value);
            // Unlike the SolriVo settings, each bool is assigned on every load through
            // GetBoolIfPresent. This pairs with OnSave, which writes the bool only when it is
            // true.
            SendReport = content.GetBoolIfPresent(StrSendReport);
            content.ExcuteIfK2PropertyIsPresent(StrSendReportTo, value => SendReportTo = value);
            content.ExcuteIfK2PropertyIsPresent(StrBody, value => Body = value);
            BodyAsHtml = content.GetBoolIfPresent(StrBodyAsHtml);
			IsHtmlTemplate = content.GetBoolIfPresent(StrIsHtmlTemplate);

			_resourceLookup.Load(content);

            base.OnLoad(content);
        }
        #endregion

        #region Overrides

        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();

            // SolriVo settings go into the configuration as the item's own objects, not copies.
            // Bools are wrapped into new single-part fields by ConfigSettingFactory.
            Extender.Configuration[StrTo] = To;
            Extender.Configuration[StrSubject] = Subject;
            // The value types are set on the item's own fields before those fields are placed in
            // the configuration. The build therefore sees StartDate and DueDate as DateTime and
            // PercentComplete as Double, and the item keeps those types afterwards.
            StartDate.ValueType = typeof(DateTime);
            Extender.Configuration[StrStartDate] = StartDate;
            DueDate.ValueType = typeof(DateTime);
            Extender.Configuration[StrDueDate] = DueDate;
            Extender.Configuration[StrStatus] = Status;
            Extender.Configuration[StrPriority] = Priority;
            PercentComplete.ValueType = typeof(Double);
            Extender.Configuration[StrPercentComplete] = PercentComplete;
            Extender.Configuration[StrSendReport] = ConfigSettingFactory.CreateField(SendReport);
            Extender.Configuration[StrSendReportTo] = SendReportTo;
            Extender.Configuration[StrBody] = Body;
            Extender.Configuration[StrBodyAsHtml] = ConfigSettingFactory.CreateField(BodyAsHtml);
            Extender.Configuration[StrIsHtmlTemplate] = ConfigSettingFactory.CreateField(IsHtmlTemplate);
            Extender.Configuration[StrResourceLookup] = _resourceLookup.BuildXmlFieldPart();
        }
        #endregion

        protected override void PrepareCodeFiles()
        {
            base.PrepareCodeFiles();
            // Code files are read from disk only when the extender still has none after the base
            // step, so calling this again does not add them twice.
            if (Extender.CodeFiles.Count == 0)
                using (var codeFileResolver = new CodeFileResolver(Extender, "Exchange." + this.GetType().Name))
                {
                    // The resolver is keyed by "Exchange." plus the runtime type name, for example
                    // "Exchange.SendTaskEventItem", so a derived class looks up its own name. The
                    // resolver is disposed once the loop ends.
                    var codeFiles = codeFileResolver.GetCodeFilesFromDisk();
                    foreach (var codeFile in codeFiles)
                    {
                        Extender.CodeFiles.Add(codeFile);
                    }
                }
        }

        public override T Clone<T>()
        {
            // Every SolriVo setting and the resource lookup are cloned, so the copy shares no
            // field object with this item. The bools are copied by value.
            var item = base.Clone<SendTaskEventItem>();
            item.To = _to.Clone<SolriVo>();
            item.Subject = _subject.Clone<SolriVo>();
            item.StartDate = _startDate.Clone<SolriVo>();
            item.DueDate = _dueDate.Clone<SolriVo>();
            item.Status = _status.Clone<SolriVo>();
            item.Priority = _priority.Clone<SolriVo>();
            item.PercentComplete = _percentComplete.Clone<SolriVo>();
            item.SendReport  = _sendReport;
            item.SendReportTo = _sendReportTo.Clone<SolriVo>();
            item.Body = _body.Clone<SolriVo>();
            item.BodyAsHtml = _bodyAsHtml;
            item.IsHtmlTemplate = _isHtmlTemplate;
            item.ResourceLookup = _resourceLookup.Clone();

            return item as T;
        }
    }
}

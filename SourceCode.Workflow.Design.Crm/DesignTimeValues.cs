/*
 * Keeps design-time SolriVo settings for a container object and persists each under its own key
 * only when it has content. Values start as clones built against the container, getters replace a
 * null field with a new empty value, OnLoad overwrites only keys that are present, and OnSave
 * skips empty ones, so an unset value stays empty across a save and load. Clone copies all six
 * values into the new object and Dispose disposes all six before clearing them.
 */
using System.Collections.Generic;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
    /// <summary>
    /// Holds the design-time settings as SolriVo values and saves each one only when it has
    /// content, so an unset setting leaves no property behind.
    /// </summary>
    public class DesignTimeValues : PersistableContainerObject
    {
        private SolriVo _designTimeSiteURL;
         
        private SolriVo _designTimeContentType;

        private SolriVo _designTimeList;

        private SolriVo _designTimeTaskList;

        private SolriVo _designTimeHistoryList;

        private SolriVo _metaData;

        public SolriVo DesignTimeSiteURL
        {
            // Creating the empty value goes through the setter and so through
            // OnNotifyPropertyChanged; this value's notification and stored key is
            // "DesgnTimeCrmServerUrl", the same key OnLoad and OnSave use, so the three must stay
            // in step.
            get { return _designTimeSiteURL ?? (DesignTimeSiteURL = new SolriVo()); }
            set { OnNotifyPropertyChanged("DesgnTimeCrmServerUrl", ref _designTimeSiteURL, value); }
        }

        public SolriVo DesignTimeContentType
        {
            get { return _designTimeContentType ?? (DesignTimeContentType = new SolriVo()); }
            set { OnNotifyPropertyChanged("DesignTimeContentType", ref _designTimeContentType, value); }
        }

        public SolriVo DesignTimeList
        {
            get { return _designTimeList ?? (DesignTimeList = new SolriVo()); }
            set { OnNotifyPropertyChanged("DesignTimeList", ref _designTimeList, value); }
        }

        public SolriVo DesignTimeTaskList
        {
            get { return _designTimeTaskList ?? (DesignTimeTaskList = new SolriVo()); }
            set { OnNotifyPropertyChanged("DesignTimeTaskList", ref _designTimeTaskList, value); }
        }

        public SolriVo DesignTimeHistoryList
        {
            get { return _designTimeHistoryList ?? (DesignTimeHistoryList = new SolriVo()); }
            set { OnNotifyPropertyChanged("DesignTimeHistoryList", ref _designTimeHistoryList, value); }
        }

        public SolriVo MetaData
        {
            // Unlike the other getters this one assigns the field directly, so creating the empty
            // value does not go through OnNotifyPropertyChanged.
            get { return _metaData ?? (_metaData = new SolriVo()); }
            set { OnNotifyPropertyChanged("MetaData", ref _metaData, value); }
        }


        protected override System.Collections.IEnumerable ContainedList
        {
            get { return null; }
        }

        public DesignTimeValues()
        {
            InitializeVariables();
        }

        public DesignTimeValues(PersistableContainerObject Parent)
            : this()
        {
            // The chained constructor already ran InitializeVariables before Container was set;
            // running it again rebuilds each value against the parent container.
            Container = Parent;
            InitializeVariables();
        }

        private void InitializeVariables()
        {
            // MetaData is not created here; it stays null until its getter, its setter or OnLoad
            // assigns it.
            _designTimeSiteURL = new SolriVo(Container).Clone<SolriVo>();
            _designTimeContentType = new SolriVo(Container).Clone<SolriVo>();
            _designTimeList = new SolriVo(Container).Clone<SolriVo>();
            _designTimeHistoryList = new SolriVo(Container).Clone<SolriVo>();
            _designTimeTaskList = new SolriVo(Container).Clone<SolriVo>();
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            // An absent key leaves the current value in place; a stored object of another type
            // makes the direct cast throw InvalidCastException.
            if (content.HasProperty("DesgnTimeCrmServerUrl"))
                DesignTimeSiteURL =
                    (SolriVo)content.GetPropertyAsPersistableObject("DesgnTimeCrmServerUrl");
            if (content.HasProperty("DesgnTimeCrmServerUrl"))
                DesignTimeSiteURL =
                    (SolriVo) content.GetPropertyAsPersistableObject("DesgnTimeCrmServerUrl");

            if (content.HasProperty("DesignTimeContentType"))
                DesignTimeContentType =
                    (SolriVo) content.GetPropertyAsPersistableObject("DesignTimeContentType");
            if (content.HasProperty("DesignTimeList"))
                DesignTimeList = (SolriVo) content.GetPropertyAsPersistableObject("DesignTimeList");

            if (content.HasProperty("DesignTimeHistoryList"))
                DesignTimeHistoryList =
                    (SolriVo)content.GetPropertyAsPersistableObject("DesignTimeHistoryList");
            if (content.HasProperty("MetaData"))
                MetaData = (SolriVo)content.GetPropertyAsPersistableObject("MetaData");

            if (content.HasProperty("DesignTimeTaskList"))
                DesignTimeTaskList =
                    (SolriVo) content.GetPropertyAsPersistableObject("DesignTimeTaskList");
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // The checks read the fields rather than the properties, so saving never creates an
            // empty value through a getter; a value that IsNullOrEmpty rejects is not written and
            // reloads as its initial value.
            if (!SolriVo.IsNullOrEmpty(_designTimeSiteURL))
                content.SetProperty("DesgnTimeCrmServerUrl", DesignTimeSiteURL);

            if (!SolriVo.IsNullOrEmpty(_designTimeContentType))
                content.SetProperty("DesignTimeContentType", DesignTimeContentType);
            if (!SolriVo.IsNullOrEmpty(_designTimeList))
                content.SetProperty("DesignTimeList", DesignTimeList);

            if (!SolriVo.IsNullOrEmpty(_designTimeHistoryList))
                content.SetProperty("DesignTimeHistoryList", DesignTimeHistoryList);
            if (!SolriVo.IsNullOrEmpty(_metaData))
                content.SetProperty("MetaData", MetaData);

            if (!SolriVo.IsNullOrEmpty(_designTimeTaskList))
                content.SetProperty("DesignTimeTaskList", DesignTimeTaskList);
        }

        public override T Clone<T>()
        {
            // The base clone comes first, then each value is replaced by its own copy so clone and
            // original share no SolriVo instance; reading through the getters turns a null field
            // on this object into an empty value first.
            var result = base.Clone<DesignTimeValues>();

            result.DesignTimeSiteURL = DesignTimeSiteURL.Clone<SolriVo>();

            result.DesignTimeContentType = DesignTimeContentType.Clone<SolriVo>();
            result.DesignTimeList = DesignTimeList.Clone<SolriVo>();

            result.DesignTimeHistoryList = DesignTimeHistoryList.Clone<SolriVo>();
            result.MetaData = MetaData.Clone<SolriVo>();

            result.DesignTimeTaskList = DesignTimeTaskList.Clone<SolriVo>();

            return result as T;
        }

        protected override void Dispose(bool disposing)
        {
            // Values are disposed only when disposing is true, but the fields are cleared either
            // way, so a later getter call builds a new empty value.
            if (disposing)
            {
                if (_designTimeSiteURL != null)
                    _designTimeSiteURL.Dispose();

                if (_designTimeContentType != null)
                    _designTimeContentType.Dispose();
                if (_designTimeList != null)
                    _designTimeList.Dispose();

                if (_designTimeTaskList != null)
                    _designTimeTaskList.Dispose();

                if (_designTimeHistoryList != null)
                    _designTimeHistoryList.Dispose();
                if (_metaData != null)
                    _metaData.Dispose();
            }

            _designTimeSiteURL = null;
            _designTimeContentType = null;
            _designTimeList = null;
            _designTimeTaskList = null;
            _designTimeHistoryList = null;
            _metaData = null;

            base.Dispose(disposing);
        }
    }
}

/*
 * Holds the settings a SharePoint validation rule needs: the kind of rule, the credentials to use,
 * and a set of flags describing the target. The site, list, folder and content type are each kept
 * as a pair of SolriVo values, one plain and one design-time. The class has no behavior of its
 * own. Every member is a field-backed property that callers set and read, and nothing checks that
 * the pairs or flags agree with each other.
 */
using System.Net;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
    /// <summary>
    /// Used to generate the SharePoint Validation Rule for the various controls
    /// </summary>
    public class SharePointValidationRule
    {
        #region Enums

        /// <summary>
        /// Used to indicate what key rule is being generated
        /// </summary>
        public enum eRuleType
        {
            SharePointSite,
            SharePointList,
            SharePointFolder,
            SharePointContentType,
            SharePointListItem
        }

        /// <summary>
        /// Names where a content type is looked up from, a site or a list; with no value set, the
        /// ContentTypeContext property reads as SharePointSite because it is the first member.
        /// </summary>
        public enum eContentTypeContext
        {
            SharePointSite,
            SharePointList
        }
        #endregion

        #region Private Variables

        /// <summary>
        /// The plain value and its design-time counterpart are stored independently, and this class
        /// never copies one into the other.
        /// </summary>
        private SolriVo _SharePointSite;
        private SolriVo _DesignTimeSharePointSite;

        private SolriVo _SharePointList;
        private SolriVo _DesignTimeSharePointList;

        private SolriVo _SharePointFolder;
        private SolriVo _DesignTimeSharePointFolder;

        private SolriVo _SharePointContentType;
        private SolriVo _DesignTimeSharePointContentType;

        /// <summary>
        /// Flags start false and change only through their setters; none is derived from the
        /// SolriVo values above.
        /// </summary>
        private bool _IsWeb;
        private bool _IsSite;
        private bool _IsTopLevelSite;
        private bool _IsModerationSite;
        private bool _IsList;
        private bool _IsFolder;
        private bool _IsContentTypesEnabled;
        private bool _IsDefaultContentType;
        private bool _IsContentTypesInstalled;
        private bool _IsContentType;

        private eRuleType _RuleType;
        private eContentTypeContext _ContentTypeContext;

        private CredentialCache _CredentialCache;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every field at its default: all SolriVo values and the credential cache are null,
        /// every flag is false, and both enums hold their first member.
        /// </summary>
        public SharePointValidationRule()
        {

        }

        #endregion

        #region Properties

        public SolriVo SharePointSite
        {
            get { return _SharePointSite; }
            set { _SharePointSite = value; }
        }


        public SolriVo DesignTimeSharePointSite
        {
            get { return _DesignTimeSharePointSite; }
            set { _DesignTimeSharePointSite = value; }
        }


        public SolriVo SharePointList
        {
            get { return _SharePointList; }
            set {_SharePointList = value;}
        }

        public SolriVo DesignTimeSharePointList
        {
            get { return _DesignTimeSharePointList; }
            set { _DesignTimeSharePointList = value; }
        }

        public SolriVo SharePointFolder
        {
            get { return _SharePointFolder; }
            set {_SharePointFolder = value;}
        }

        public SolriVo DesignTimeSharePointFolder
        {
            get { return _DesignTimeSharePointFolder; }
            set { _DesignTimeSharePointFolder = value; }
        }

        public SolriVo SharePointContentType
        {
            get { return _SharePointContentType; }
            set { _SharePointContentType = value; }
        }

        public SolriVo DesignTimeSharePointContentType
        {
            get { return _DesignTimeSharePointContentType; }
            set { _DesignTimeSharePointContentType = value; }
        }

        /// <summary>
        /// Reads as SharePointSite until set, since the constructor assigns no value.
        /// </summary>
        public eRuleType RuleType
        {
            get { return _RuleType; }
            set { _RuleType = value; }
        }

        public eContentTypeContext ContentTypeContext
        {
            get { return _ContentTypeContext; }
            set { _ContentTypeContext = value; }
        }

        /// <summary>
        /// Null until assigned; the class neither creates nor fills a cache, so any credentials
        /// come from the caller.
        /// </summary>
        public CredentialCache CredentialCache
        {
            get { return _CredentialCache; }
            set { _CredentialCache = value; }
        }

        public bool IsWeb
        {
            get { return _IsWeb; }
            set { _IsWeb = value; }
        }

        public bool IsSite
        {
            get { return _IsSite; }
            set { _IsSite = value; }
        }

        public bool IsTopLevelSite
        {
            get { return _IsTopLevelSite; }
            set { _IsTopLevelSite = value; }
        }

        public bool IsModerationSite
        {
            get { return _IsModerationSite; }
            set { _IsModerationSite = value; }
        }

        public bool IsList
        {
            get { return _IsList; }
            set { _IsList = value; }
        }

        public bool IsFolder
        {
            get { return _IsFolder; }
            set { _IsFolder = value; }
        }

        /// <summary>
        /// This flag, IsContentTypesInstalled, IsDefaultContentType and IsContentType are stored
        /// separately, so each must be set on its own.
        /// </summary>
        public bool IsContentTypesEnabled
        {
            get { return _IsContentTypesEnabled; }
            set { _IsContentTypesEnabled = value; }
        }

        public bool IsContentTypesInstalled
        {
            get { return _IsContentTypesInstalled; }
            set { _IsContentTypesInstalled = value; }
        }

        public bool IsDefaultContentType
        {
            get { return _IsDefaultContentType; }
            set { _IsDefaultContentType = value; }
        }

        public bool IsContentType
        {
            get { return _IsContentType; }
            set { _IsContentType = value; }
        }

        #endregion


    }
}

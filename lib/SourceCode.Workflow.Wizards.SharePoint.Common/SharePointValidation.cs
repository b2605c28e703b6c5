using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.SharePoint.Common;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.SharePoint.Browser;
using SourceCode.Workflow.Wizards.SharePoint.Shared.ControlContent;

namespace SourceCode.Workflow.Wizards.SharePoint.Common
{
    /// <summary>
    /// Checks the SharePoint site, list and content type a wizard page names. A box that holds
    /// typed values is checked against the site itself; a box that holds process fields (known
    /// only at run time) needs a design-time value, a typed value the wizard browses and checks
    /// instead, which the user is asked for when it is missing or wrong.
    /// </summary>
    public class SharePointValidation : IDisposable
    {
        public enum eSharePointErrorType
        {
            Site,
            List,
            ContentType
        }

        /// <summary>A problem with one of the values checked.</summary>
        public class SharePointEvaluationError
        {
            public SharePointEvaluationError(eSharePointErrorType type, string message)
            {
                SharePointErrorType = type;
                ErrorMessage = message;
            }

            public eSharePointErrorType SharePointErrorType { get; private set; }
            public string ErrorMessage { get; private set; }
        }

        private readonly IWizardHostService _host;
        private readonly CredentialCache _credentials;

        public SharePointValidation(CredentialCache credentials)
            : this(null, null, credentials)
        {
        }

        public SharePointValidation(IWizardHostService host, object dataObject, CredentialCache credentials)
        {
            _host = host;
            DataObject = dataObject;
            _credentials = credentials ?? new CredentialCache();
        }

        /// <summary>The item the values belong to.</summary>
        public object DataObject { get; private set; }

        /// <summary>Why the last check failed.</summary>
        public string ErrorMessage { get; private set; }

        /// <summary>Whether the field is typed text only, so it can be checked now.</summary>
        private static bool IsLiteral(SolriVo field)
        {
            return field != null && field.Parts.Count > 0 && field.Parts.Cast<SolriVoPart>().All(p => p is ValueTypePart);
        }

        /// <summary>The value checked and browsed at design time: the box's typed value, or else the design-time value.</summary>
        private static string DesignTimeValueOf(SolriVo value, SolriVo designTime)
        {
            SolriVo field = DesignTimeFieldOf(value, designTime);
            return field == null ? null : field.DesignTimeValue;
        }

        private static SolriVo DesignTimeFieldOf(SolriVo value, SolriVo designTime)
        {
            if (IsLiteral(value))
                return value;
            return IsLiteral(designTime) ? designTime : null;
        }

        private static bool IsEmpty(SolriVo value)
        {
            return value == null || value.Parts.Count == 0 || string.IsNullOrEmpty(value.DesignTimeValue) && value.Parts.Cast<SolriVoPart>().All(p => p is ValueTypePart);
        }

        /// <summary>The field that gives the site while designing: the box's own when it is typed, else the design-time one.</summary>
        public SolriVo GetSharePointSite(K2TextBox site, SolriVo designTimeSite)
        {
            return DesignTimeFieldOf(site.SolriVo, designTimeSite);
        }

        public SolriVo GetSharePointSite(SolriVo site, SolriVo designTimeSite)
        {
            return DesignTimeFieldOf(site, designTimeSite);
        }

        public SolriVo GetSharePointList(K2TextBox list, SolriVo designTimeList)
        {
            return DesignTimeFieldOf(list.SolriVo, designTimeList);
        }

        public SolriVo GetSharePointList(SolriVo list, SolriVo designTimeList)
        {
            return DesignTimeFieldOf(list, designTimeList);
        }

        /// <summary>Whether the site answers with these credentials.</summary>
        public bool IsSite(string url)
        {
            if (string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                return false;
            try
            {
                using (Sites sites = new Sites(url))
                    return sites.IsValid(_credentials, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsList(string siteUrl, string listName)
        {
            try
            {
                using (Lists lists = new Lists(siteUrl))
                    return lists.GetList(listName, false, false, _credentials) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsContentType(string siteUrl, string listName, string contentType)
        {
            try
            {
                using (Lists lists = new Lists(siteUrl))
                {
                    K2SPList list = lists.GetList(listName, true, true, _credentials);
                    return list != null && (list.ContentTypes ?? new K2SPContentType[0]).Any(t => t.Name == contentType);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>OK when the site can be used at design time (asking for a design-time site when needed), else Cancel with ErrorMessage.</summary>
        public ModalWindowButtonTypes EvaluateDesignTimeSharePointSite(K2TextBox site, ref SolriVo designTimeSite, bool isRequired)
        {
            return EvaluateDesignTimeSharePointSite(site.SolriVo, ref designTimeSite, isRequired);
        }

        public ModalWindowButtonTypes EvaluateDesignTimeSharePointSite(SolriVo site, ref SolriVo designTimeSite, bool isRequired)
        {
            ErrorMessage = null;
            if (IsEmpty(site))
                return Fail(isRequired, "A SharePoint site is required.");
            if (!IsLiteral(site) && !IsSite(DesignTimeValueOf(site, designTimeSite)))
                EditSharePointSite(site, ref designTimeSite);
            string url = DesignTimeValueOf(site, designTimeSite);
            return IsSite(url) ? ModalWindowButtonTypes.OK : Fail(true, "The SharePoint site " + url + " cannot be reached.");
        }

        public ModalWindowButtonTypes EvaluateDesignTimeSharePointList(K2TextBox site, ref SolriVo designTimeSite, K2TextBox list, ref SolriVo designTimeList, bool isRequired, BrowserType browserType, ref List<SharePointEvaluationError> errors)
        {
            return EvaluateDesignTimeSharePointList(site.SolriVo, ref designTimeSite, list.SolriVo, ref designTimeList, isRequired, browserType, ref errors);
        }

        public ModalWindowButtonTypes EvaluateDesignTimeSharePointList(SolriVo site, ref SolriVo designTimeSite, SolriVo list, ref SolriVo designTimeList, bool isRequired, BrowserType browserType, ref List<SharePointEvaluationError> errors)
        {
            if (EvaluateDesignTimeSharePointSite(site, ref designTimeSite, isRequired) != ModalWindowButtonTypes.OK)
                return Add(errors, eSharePointErrorType.Site);
            if (IsEmpty(list))
                return isRequired ? Add(errors, eSharePointErrorType.List, "A list or library is required.") : ModalWindowButtonTypes.OK;
            string siteUrl = DesignTimeValueOf(site, designTimeSite);
            if (!IsLiteral(list) && !IsList(siteUrl, DesignTimeValueOf(list, designTimeList)))
                EditSharePointList(site, ref designTimeSite, list, ref designTimeList, browserType);
            string listName = DesignTimeValueOf(list, designTimeList);
            return IsList(siteUrl, listName) ? ModalWindowButtonTypes.OK : Add(errors, eSharePointErrorType.List, "The site has no list or library called " + listName + ".");
        }

        public ModalWindowButtonTypes EvaluateDesignTimeSharePointContentType(K2TextBox site, ref SolriVo designTimeSite, K2TextBox list, ref SolriVo designTimeList, K2TextBox contentType, ref SolriVo designTimeContentType, bool isListRequired, bool isRequired, BrowserType browserType, ref List<SharePointEvaluationError> errors)
        {
            return EvaluateDesignTimeSharePointContentType(site.SolriVo, ref designTimeSite, list.SolriVo, ref designTimeList, contentType.SolriVo, ref designTimeContentType, isListRequired, isRequired, browserType, ref errors);
        }

        public ModalWindowButtonTypes EvaluateDesignTimeSharePointContentType(SolriVo site, ref SolriVo designTimeSite, SolriVo list, ref SolriVo designTimeList, SolriVo contentType, ref SolriVo designTimeContentType, bool isListRequired, bool isRequired, BrowserType browserType, ref List<SharePointEvaluationError> errors)
        {
            if (EvaluateDesignTimeSharePointList(site, ref designTimeSite, list, ref designTimeList, isListRequired, BrowserType.DocumentLibraryAll, ref errors) != ModalWindowButtonTypes.OK)
                return ModalWindowButtonTypes.Cancel;
            if (IsEmpty(contentType))
                return isRequired ? Add(errors, eSharePointErrorType.ContentType, "A content type is required.") : ModalWindowButtonTypes.OK;
            string siteUrl = DesignTimeValueOf(site, designTimeSite), listName = DesignTimeValueOf(list, designTimeList);
            if (!IsLiteral(contentType) && !IsContentType(siteUrl, listName, DesignTimeValueOf(contentType, designTimeContentType)))
                EditSharePointContentType(site, ref designTimeSite, list, ref designTimeList, contentType, ref designTimeContentType, isRequired, browserType);
            string type = DesignTimeValueOf(contentType, designTimeContentType);
            return IsContentType(siteUrl, listName, type) ? ModalWindowButtonTypes.OK : Add(errors, eSharePointErrorType.ContentType, "The library " + listName + " has no content type called " + type + ".");
        }

        /// <summary>Asks for the design-time site (typed) used while the box holds process fields.</summary>
        public void EditSharePointSite(SolriVo site, ref SolriVo designTimeSite)
        {
            SingleTextBox page = new SingleTextBox(_host, designTimeSite ?? new SolriVo(), "The site address to use while designing:", true, true, false, new[] { typeof(ValueTypePart) }, string.Empty) { ShowContextButton = false };
            IModalWindow window = _host == null ? ModalWindow.ShowModalWindow(IntPtr.Zero, new IWizardPage[] { page }, new System.Drawing.Size(350, 70), false)
                : _host.ShowModalWindow(new IWizardPage[] { page }, new System.Drawing.Size(350, 70), false);
            window.Show();
            if (window.MostRecentButtonClicked == ModalWindowButtonTypes.OK)
                designTimeSite = page.ReturnValue;
        }

        /// <summary>Browses the design-time site for the list, library or folder used while the box holds process fields.</summary>
        public void EditSharePointList(SolriVo site, ref SolriVo designTimeSite, SolriVo list, ref SolriVo designTimeList, BrowserType browserType)
        {
            designTimeList = Browse(DesignTimeFieldOf(site, designTimeSite), browserType, null) ?? designTimeList;
        }

        public void EditSharePointContentType(SolriVo site, ref SolriVo designTimeSite, SolriVo list, ref SolriVo designTimeList, SolriVo contentType, ref SolriVo designTimeContentType, bool isRequired, BrowserType browserType)
        {
            designTimeContentType = Browse(DesignTimeFieldOf(site, designTimeSite), BrowserType.ContentType, DesignTimeValueOf(list, designTimeList)) ?? designTimeContentType;
        }

        private SolriVo Browse(SolriVo site, BrowserType type, string parent)
        {
            K2TextBox result = new K2TextBox();
            using (DialogWindow dialog = new DialogWindow(_host) { SiteURL = site, Type = type, ParentValue = parent, CredentialCache = _credentials, ResultField = result })
                return dialog.ShowDialog() == true ? result.SolriVo : null;
        }

        private ModalWindowButtonTypes Fail(bool failed, string message)
        {
            if (!failed)
                return ModalWindowButtonTypes.OK;
            ErrorMessage = message;
            return ModalWindowButtonTypes.Cancel;
        }

        private ModalWindowButtonTypes Add(List<SharePointEvaluationError> errors, eSharePointErrorType type, string message = null)
        {
            ErrorMessage = message ?? ErrorMessage;
            if (errors != null)
                errors.Add(new SharePointEvaluationError(type, ErrorMessage));
            return ModalWindowButtonTypes.Cancel;
        }

        public void Dispose()
        {
        }
    }
}

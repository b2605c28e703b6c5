/*
 * A base SharePoint web control that finds the list and content type a workflow page serves from
 * the request query string, and builds links to sibling pages that carry the same context. OnLoad
 * must run after _web is set. It fills _list, _contentType, _isContentTypeTemplate and
 * _queryParams, and StrGetRelativeUrl then appends _queryParams to each link.
 * StrGetWebRelativePath supplies the folder of the current request, and FValidString checks
 * optional string arguments.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using SourceCode.SharePoint.Common;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    public class K2WebControl : WebControl
    {
        internal SPWeb _web;
        protected SPList _list;
        protected SPContentType _contentType;
        protected RadioButton radParallel;
        protected RadioButton radSerial;
        protected Microsoft.SharePoint.WebControls.InputFormTextBox Description;
        protected Microsoft.SharePoint.WebControls.PeopleEditor Reviewers;
        public string Listid = "";
        protected string _queryParams;
        protected bool _isContentTypeTemplate;
        public string strGroup = "Group";
        protected bool createTasksInSerial = false;

        public SPContentType ContentType
        {
            get
            {
                return _contentType;
            }
            set
            {
                _contentType = value;
            }
        }

        public SPList List
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        public bool IsContentTypeTemplate
        {
            get
            {
                return _isContentTypeTemplate;
            }
            set
            {
                _isContentTypeTemplate = value;
            }
        }

        /// <summary>
        /// Not an override of Control.OnLoad, so it runs only when called, and _web must already be
        /// assigned. A List value that is not a GUID makes the Guid constructor throw.
        /// </summary>
        protected void OnLoad() 
        {
            Listid = this.Page.Request.QueryString["List"];
            if (Listid != null)
            {
                _list = (_web.Lists[new Guid(Listid)]);
            }

            string strKeyStoreKeysName = Page.Request.QueryString["ctype"];
            // With ctype present, the content type comes from the list if one was found; otherwise
            // it comes from the web and is flagged as a template.
            if (strKeyStoreKeysName != null)
            {
                _queryParams = "?ctype=" + SPHttpUtility.UrlKeyValueEncode(strKeyStoreKeysName);
                if (_list != null)
                {
                    _queryParams += "&List=" + SPHttpUtility.UrlKeyValueEncode(Listid);
                    _contentType = _list.ContentTypes[new SPContentTypeId(strKeyStoreKeysName)];
                }
                else
                {
                    _contentType = _web.ContentTypes[new SPContentTypeId(strKeyStoreKeysName)];
                    _isContentTypeTemplate = true;
                }
            }
            else
            {
                _queryParams = "?List=" + SPHttpUtility.UrlKeyValueEncode(Listid);
            }
        }

        /// <summary>
        /// Example: request /sites/a/_layouts/K2BlackPearlPages/P.aspx, strPage WrkSetng.aspx,
        /// group G1 and _queryParams ?List=X give
        /// /sites/a/_layouts/WrkSetng.aspx?Group=G1&amp;List=X.
        /// </summary>
        public string StrGetRelativeUrl(System.Web.UI.Page pgIn,string strPage, string strGrpName)
		{
			string strBase = StrGetWebRelativePath(pgIn) + strPage;
			
			if(FValidString(strGrpName))
                strBase += "?" + SPHttpUtility.UrlKeyValueEncode(strGroup) + "=" + SPHttpUtility.UrlKeyValueEncode(strGrpName);
            string pagePrefix = "K2BlackPearlPages/";
            //Handles case where url  = WrkSetng.aspx will return K2BlackPearlPages/WrkSetng.aspx
            //store url without K2BlackPearlPage. This is helpful when we need to pass url for integration association pages.
            if (strBase.ToLower().Contains(pagePrefix.ToLower()))
            {
                strBase = strBase.Replace(pagePrefix, "");
            }
            string queryParams = _queryParams;
            // When the group parameter already opened the query string, the leading ? of the
            // stored parameters becomes & so the URL keeps a single ?. A null _queryParams appends
            // nothing.
            if (FValidString(strGrpName) && queryParams != null && queryParams.StartsWith("?"))
                queryParams = "&" + queryParams.Substring(1);
            return strBase + queryParams;
		}

		public string StrGetWebRelativePath(System.Web.UI.Page pgIn)
		{
			string strBase = SPUtility.OriginalServerRelativeRequestUrl;
			
			// Escape using the method included with .NET. We pass the 'true' as the second 
            // parameter to indicate this is an entire URL and that it should not escape the '/'.
		
			int I;
			
			// If the last slash is at index 0 or there is none, the result is an empty string.
			// Otherwise the path is decoded and re-encoded before cutting, e.g.
			// /sites/a/_layouts/x.aspx gives /sites/a/_layouts/.
			I = strBase.LastIndexOf("/");

			if (I > 0)
			{
				strBase = SPHttpUtility.UrlPathEncode(SPHttpUtility.UrlPathDecode(strBase, true), true);
				// The slash is searched again because re-encoding can change the string's length.
				I = strBase.LastIndexOf("/");
				return strBase.Substring(0, I + 1);
			}

			else
				return String.Empty;
		}

		public bool FValidString(string strIn)
		{
			return FValidString(strIn, 2048);
		}

		/// <summary>
		/// True only for a non-null string of 1 to nMaxLength characters; the one-argument overload
		/// uses a limit of 2048.
		/// </summary>
		public bool FValidString(string strIn, uint nMaxLength)
		{
			return ((strIn != null) && (strIn.Length > 0) && !(strIn.Length > nMaxLength));
		}


    }
}

/*
 * Backs the workflow start page by using the request's ID and TemplateID to find the list item and
 * its workflow association. The association is looked up on the list or, failing that, on the
 * item's content type. It then finds the matching K2 integration settings and fetches the K2
 * process definition from the server. Settings and status flags are kept in ViewState through
 * GetProperty and SetProperty so they survive postbacks, while the SharePoint objects sit in plain
 * fields for the current request. OnLoad must run before those fields are read; Submit then starts
 * the SharePoint workflow with the collected instantiation data.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;
using System.Xml.Serialization;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using SourceCode.Workflow.RuntimeServices.Objects;
using SourceCode.Workflow.RuntimeServices.Functions;

namespace SourceCode.SharePoint.Workflow.WebControls
{
	public class K2InstantiationWebControl : K2WebControl
	{
		#region properties

		private SPListItem _listItem = null;
		private SPWorkflowTemplate _workflowTemplate = null;
		private SPWorkflowAssociation _associationTemplate = null;
		private K2Process _k2Process = null;

		private string _workflowName = "";
		private string _listItemName = "";
		private string _listItemUrl = "";
		private string _k2ManagmentServerName = "";
		private string _k2ServerName = "";
		private string _k2RuntimeServiceUrl = "";
		private string _k2FullWorkflowName = "";
		private string _instantiationData = string.Empty;
		private string _associationData = string.Empty;

		#region WebPart Persisted Properties

		/// <summary>
		/// Stored as "True"/"False" text; reading it before it has been set parses an empty string,
		/// which bool.Parse rejects with a FormatException. GetK2Process sets both flags to true at
		/// its start.
		/// </summary>
		public bool UserHasPersmissionsToStart
		{
			get { return bool.Parse(GetProperty("UserHasPersmissionsToStart")); }
			set { SetProperty("UserHasPersmissionsToStart", value.ToString()); }
		}

		public bool IsConnectedToK2
		{
			get { return bool.Parse(GetProperty("IsConnectedToK2")); }
			set { SetProperty("IsConnectedToK2", value.ToString()); }
		}
        		
		/// <summary>
		/// Holds the association's XML as read by GetAssociationInfo; an unset value reads back as
		/// an empty string.
		/// </summary>
		public string AssociationData
		{
			get { return GetProperty("AssociationData"); }
			set { SetProperty("AssociationData", value); }
		}

		/// <summary>
		/// Accumulates instantiation XML fragments; Submit appends the encrypted process and then
		/// wraps the whole string in a root element.
		/// </summary>
		public string InstantiationData
		{
			get { return GetProperty("InstantiationData"); }
			set { SetProperty("InstantiationData", value); }
		}
        
		public string K2RuntimeServiceUrl
		{
			get { return GetProperty("K2RuntimeServiceUrl"); }
			set { SetProperty("K2RuntimeServiceUrl", value); }
		}

		public string K2Server
		{
			get { return GetProperty("K2Server"); }
			set { SetProperty("K2Server", value); }
		}

		public string K2ManagmentServer
		{
			get { return GetProperty("K2ManagmentServer"); }
			set { SetProperty("K2ManagmentServer", value); }
		}

		public string K2WorkflowFullName
		{
			get { return GetProperty("K2WorkflowFullName"); }
			set { SetProperty("K2WorkflowFullName", value); }
		}

		public string K2WorkflowTemplateFullName
		{
			get { return _k2FullWorkflowName; }
			set { _k2FullWorkflowName = value; }
		}

		public SPWorkflowTemplate WorkflowTemplate
		{
			get { return _workflowTemplate; }
			set { _workflowTemplate = value; }
		}

		public SPWorkflowAssociation AssociationTemplate
		{
			get { return _associationTemplate; }
			set { _associationTemplate = value; }
		}

		public SPListItem WorkflowListItem
		{
			get { return _listItem; }
			set { _listItem = value; }
		}

		private string K2ProcessXml
		{
			get { return GetProperty("K2ProcessXml"); }
			set { SetProperty("K2ProcessXml", value); }
		}

		/// <summary>
		/// Rebuilt from the XML in ViewState only when the field is null; LoadControlData assigns a
		/// fresh instance on every load and GetK2Process replaces it with the server's reply.
		/// </summary>
		public K2Process K2Process
		{
			get
			{
				if (_k2Process == null)
				{
					_k2Process = new K2Process();
					_k2Process = _k2Process.DeSerialize(this.K2ProcessXml);
				}
				return _k2Process;
			}
			set { _k2Process = value; }
		}

		public string WorkflowName
		{
			get { return GetProperty("WorkflowName"); }
			set { SetProperty("WorkflowName", value); }
		}

		public SPWeb Web
		{
			get { return this._web; }
			set { this._web = value; }
		}
		#endregion
		#endregion

		#region helper methods
		private string GetProperty(string key)
		{
			if (this.ViewState[key] != null)
				return this.ViewState[key].ToString();
			else
				return "";
		}

		private void SetProperty(string key, string value)
		{
			this.ViewState[key] = value;
		}
		#endregion

		#region OnLoad

		public void OnLoad()
		{
			LoadControlData();
		}

		/// <summary>
		/// Order matters: the list item read by GetListItemInfo is needed by the content-type
		/// fallback in GetAssociationInfo, which in turn supplies the association and
		/// IsContentTypeTemplate that PopulateK2Variables uses.
		/// </summary>
		private void LoadControlData()
		{
			try
			{
				this.K2Process = new K2Process();
				SetWeb();
				base.OnLoad();
				GetListItemInfo();
				GetAssociationInfo();
				PopulateK2Variables();
			}
			catch (Exception ex)
			{
				// Each step wraps its own failure the same way, so messages nest tags, e.g.
				// "[K2InstantiationWebControl:OnLoad], System.Exception:
				// [K2InstantiationWebControl:GetListItemInfo], ...".
				string newEx = "[K2InstantiationWebControl:OnLoad], " + ex.ToString();
				EventLogAssist.WriteErrorToLog(newEx);
				throw new Exception(newEx);
			}
		}

		private void GetAssociationInfo()
		{
			try
			{
				// A missing or malformed TemplateID makes the Guid constructor throw, which lands
				// in the catch below.
				Guid templateID = new Guid(this.Page.Request.Params["TemplateID"]);
				_associationTemplate = this._list.WorkflowAssociations[templateID];
				if (_associationTemplate == null)
				{
					SPContentTypeId contentTypeId = (SPContentTypeId)_listItem["ContentTypeId"];
					ContentType = _list.ContentTypes[contentTypeId];
					this.IsContentTypeTemplate = true;
					_associationTemplate = this.ContentType.WorkflowAssociations[templateID];
				}

				if (_associationTemplate == null)
				{
					throw new SPException("The requested workflow could not be found.");
				}

				this._workflowTemplate = ((K2InstantiationWebPage)this.Page).Web.WorkflowTemplates[_associationTemplate.BaseId];
				this.WorkflowName = _associationTemplate.Name;
				this.AssociationData = _associationTemplate.AssociationData;
				if (this.AssociationData == null) this.AssociationData = "";
			}
			catch (Exception ex)
			{
				string newEx = "[K2InstantiationWebControl:OnPreRender], " + ex.ToString();
				EventLogAssist.WriteErrorToLog(newEx);
				throw new Exception(newEx);
			}
		}

		private void GetListItemInfo()
		{
			try
			{
				this._listItem = _list.GetItemById(Convert.ToInt32(this.Page.Request.Params["ID"]));

				// Items without a file link to the list's display form with ?ID= appended; files
				// link straight to their URL under the web.
				if (this._listItem.File == null)
					this._listItemUrl = ((K2InstantiationWebPage)this.Page).Web.Url + _listItem.ParentList.Forms[PAGETYPE.PAGE_DISPLAYFORM].ServerRelativeUrl + "?ID=" + _listItem.ID.ToString();
				else
					this._listItemUrl = ((K2InstantiationWebPage)this.Page).Web.Url + "/" + _listItem.File.Url;

				if (_list.BaseType == SPBaseType.DocumentLibrary)
				{
					this._listItemName = (string)_listItem["FileLeafRef"];
					// The extension is cut at the last dot only when that dot is not the first
					// character, so "Report.v2.docx" becomes "Report.v2" while ".config" stays as
					// it is.
					int index = _listItemName.LastIndexOf('.');
					if (index > 0)
						_listItemName = _listItemName.Substring(0, index);
				}
				else
					this._listItemName = (string)_listItem["Title"];
			}
			catch (Exception ex)
			{
				string newEx = "[K2InstantiationWebControl:GetListItemInfo], " + ex.ToString();
				EventLogAssist.WriteErrorToLog(newEx);
				throw new Exception(newEx);
			}
		}

		private static bool FieldExists(SPListItem listItem, string fieldName)
		{
			try
			{
				// Matches on each field's display Title, not its internal name, and reports false
				// if the enumeration throws.
				for (int i = 0; i < listItem.Fields.Count; i++)
				{
					if (listItem.Fields[i].Title == fieldName)
						return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				EventLogAssist.WriteWarningToLog("[K2InstantiationWebControl:FieldExists], " + ex.ToString());
				return false;
			}
		}

		public bool IsWIFeaturesInstalled(string Guid)
		{
			try
			{
				SPWeb rootWeb = null;
				rootWeb = this._web;
				// The check is made on the site's root web when there is one. When the site is
				// unknown, or any lookup throws, the method answers true so loading carries on.
				// Otherwise the answer comes from whether the root web has the named content type.
				if (rootWeb.Site != null)
				{
					if (rootWeb.Site.RootWeb != null)
						rootWeb = rootWeb.Site.RootWeb;
				}
				else
					return true;//if we cannot verify thats its not there, just continue

				if (rootWeb.ContentTypes["K2 Default Task Form (Basic)"] == null)
					return false;

				return true;
			}
			catch (Exception)
			{
				return true;//if we cannot verify thats its not there, just continue
			}
		}

		public bool IsLegacy()
		{
			string baseTemplateName = this.AssociationTemplate.BaseTemplate.Name;
			// Any base template whose name, compared case-insensitively, is neither of these two
			// counts as legacy.
			if (!baseTemplateName.Equals("K2 (IP) SharePoint Workflow Integration", StringComparison.InvariantCultureIgnoreCase) &&
			    !baseTemplateName.Equals("K2 (ASPX) SharePoint Workflow Integration", StringComparison.InvariantCultureIgnoreCase))
			{ return true; }

			return false;
		}

		private void PopulateK2Variables()
		{
			try
			{
				string subFolderName = string.Empty;
				// For legacy templates the base template's name is passed on as the subfolder;
				// otherwise the subfolder stays empty.
				if (this.IsLegacy())
					subFolderName = this.AssociationTemplate.BaseTemplate.Name;

				SourceCode.SharePoint.Common.K2IntegrationItem item = new SourceCode.SharePoint.Common.K2IntegrationItem();

				if (this.IsContentTypeTemplate)
				{
					SPContentType tempContentType = ContentType;
					// Walks from the item's content type up through its parents, asking each one's
					// web for the integration item keyed by the parent association ID. It stops
					// once a ProcFullName turns up or a content type has no parent or is its own
					// parent.
					while (tempContentType != null && tempContentType.Parent != null &&
					       !tempContentType.Id.Equals(tempContentType.Parent.Id) && item.ProcFullName == null)
					{
						item = GeneralHelper.GetIntegrationItemForK2Workflow(tempContentType.ParentWeb, subFolderName, "Workflow Integration", this.AssociationTemplate.ParentAssociationId);
						tempContentType = tempContentType.Parent;
					}
					tempContentType = null;
				}
				else
				{
					item = GeneralHelper.GetIntegrationItemForK2Workflow(this.List.ParentWeb, subFolderName, "Workflow Integration", this.AssociationTemplate.Id);
				}


				// The four settings go into ViewState before GetK2Process, which reads K2Server
				// and K2WorkflowFullName.
				if (item.ProcFullName != null)
				{
					K2WorkflowFullName = item.ProcFullName;
					K2RuntimeServiceUrl = item.SharePointRuntimeServiceSiteURL;
					K2ManagmentServer = item.K2ManagementServerName;
					K2Server = item.K2ServerName;
					this.GetK2Process();
				}
				else
				{
					throw new Exception("Cannot find process");
				}
				item = null;
			}
			catch (Exception ex)
			{
				string newEx = "[K2AssociationWebControl:PopulateK2Variables], " + ex.ToString();
				EventLogAssist.WriteErrorToLog(newEx);
				throw new Exception(newEx);
			}
		}

		public void GetK2Process()
		{
			// Both flags start true so a successful call leaves them set; on failure
			// EvaluateException clears one of them before the exception is rethrown.
			this.UserHasPersmissionsToStart = true;
			this.IsConnectedToK2 =  true;

			try
			{
				string K2ServerName = GeneralHelper.ServerName(this.K2Server);

				this.K2Process.FullName = this.K2WorkflowFullName;
				// The server receives the serialized process, with FullName set, and the caller's
				// issuer-qualified name; its XML reply is deserialized and replaces K2Process.
				string xml = SharePointServiceFunctions.GetK2Process(K2ServerName, this.LoggedOnUser(true), this.K2Process.Serialize());
				this.K2Process = this.K2Process.DeSerialize(xml);
			}
			catch (Exception ex)
			{
				EvaluateException(ex);
				EventLogAssist.WriteWarningToLog("[K2InstantiationWebControl:GetWorkflistItem], " + ex.ToString());
				throw ex;
			}
		}

		private void SetWeb()
		{
			try
			{
				_web = ((K2InstantiationWebPage)this.Page).Web;

			}
			catch (Exception ex)
			{
				string newEx = "[K2InstantiationWebControl:SetWeb], " + ex.ToString();
				EventLogAssist.WriteErrorToLog(newEx);
				throw new Exception(newEx);
			}
		}

		private void EvaluateException(Exception ex)
		{

			// Case-insensitive substring match on the message: the permission text clears
			// UserHasPersmissionsToStart, and every other failure is treated as a lost connection.
			if (ex.Message.ToLower().Contains("does not have permissions to start the process"))
				this.UserHasPersmissionsToStart = false;
			else
				this.IsConnectedToK2 = false;
		}

		public string LoggedOnUser(bool appendIssuerIfFormsAuth)
		{
			var entity = SourceCode.SharePoint.Security.ResolveEntity(Web);

			// The plain name is for display in messages; the issuer-qualified form is what
			// GetK2Process sends to the server.
			if (!appendIssuerIfFormsAuth)
				return entity.Name;
			else
				return entity.OriginalIssuerPipeName;
		}

        //This method is virtual, since we have to make some changes when overiding it
        public virtual void Submit(bool AppendK2Process)
        {
            try
            {
                // The process is serialized and encrypted with SecureQueryString, so the instance
                // data carries it as encrypted text inside a <K2Process> element.
                if (AppendK2Process)
                {
                    string SerialiazedProcess = K2Process.Serialize();
                    K2Process deserialized = new K2Process().DeSerialize(SerialiazedProcess);
                    SecureQueryString qs = new SecureQueryString();
                    string encrypted = qs.encrypt(SerialiazedProcess);
                    this.InstantiationData = this.InstantiationData + "<K2Process>" + encrypted + "</K2Process>";
                }
				
                // Workflow information is ensured on a freshly fetched copy of the item, then the
                // accumulated data gets its root element. For example, caller-added comments "Hi"
                // end up as
                // <K2WorkflowIntegrationInstanceData><OriginatorComments>Hi</OriginatorComments><K2Process>…</K2Process></K2WorkflowIntegrationInstanceData>.
                _web.Lists.GetList(this.List.ID, false).GetItemById(_listItem.ID).EnsureWorkflowInformation(true, true);
                this.InstantiationData = @"<K2WorkflowIntegrationInstanceData>" + this.InstantiationData + "</K2WorkflowIntegrationInstanceData>";
				((K2InstantiationWebPage)this.Page).Site.WorkflowManager.StartWorkflow(_listItem, _associationTemplate, this.InstantiationData);
            }
            catch (Exception ex)
            {
                // Failures are logged and passed on to the caller, so it does not redirect as if
                // the start succeeded.
                EventLogAssist.WriteWarningToLog("[K2InstantiationWebControl:Submit], " + ex.ToString());
                throw;
            }
        }

		public virtual void RedirectToList()
		{
			try
			{
				// With UseSource a Source parameter on the request takes the place of the list's
				// default view URL; the ThreadAbortException that ends the request on redirect is
				// swallowed.
				SPUtility.Redirect(_list.DefaultViewUrl, SPRedirectFlags.UseSource, HttpContext.Current);
			}
			catch (System.Threading.ThreadAbortException)
			{ }
		}

		#endregion
	}
}

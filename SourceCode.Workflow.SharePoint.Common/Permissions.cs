/*
 * Reads web-level permissions for one SharePoint site through a K2SPPermissions proxy.
 * GetPermissions forwards to the online method, which configures the proxy on each attempt and
 * retries while the WebException handling leaves OK with a 401 status.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Resource = SourceCode.Workflow.SharePoint.Common.Resource;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Common.Validation;
using SourceCode.Workflow.Design;
using SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
	public class Permissions : IDisposable
	{
		private K2SPPermissions _permService;
		private WebServices _webServices;
		private K2Uri _serviceUri;
		private String _serviceURL = String.Empty;
		private String _siteURL;
		private K2SPPermission _permission;

		public String SiteURL
		{
			get{return _siteURL;}
			set{_siteURL = value;}
		}

		public K2SPPermission Permission
		{
			get{return _permission;}
			set{_permission = value;}
		}

		#region Subs & Functions

		public Permissions(String SiteURL)
		{
			_permService = new K2SPPermissions();
			_webServices = new WebServices();
			this.SiteURL = SiteURL;
			_serviceUri = new K2Uri(SiteURL);
			// Fixed at construction. Setting SiteURL later does not move the endpoint.
			_serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPPermissions.asmx";
		}

		#region Getters

		public K2SPPermission[]	GetPermissions(CredentialCache credentialCache)
		{
				
			return GetOnlinePermissions(credentialCache);
			
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			_permService.Dispose();
		}

		#endregion

		#region Online

		/// <summary>
		/// Returns the permissions available to the user for SharePoint
		/// </summary>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		/// <returns>List of K2SPPermissions</returns>
		public K2SPPermission[] GetOnlinePermissions(CredentialCache CredCache)
		{
			// Stays null if no attempt succeeds. A final Cancel with 401 is not turned into an
			// exception here, so callers receive null in that case.
			K2SPPermission[] permList = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					// Inside the try, so each retry configures the proxy again before the call.
					_webServices.SetProperties( _permService,
								   _serviceURL,
								   CredCache, 
								   Shared.CheckFormsAuth(_serviceURL, 
															   ref CredCache),
								   DesignHelper.GetSmartObjectServerConnectionString());
					// Requested at web scope, with both Guid arguments left empty.
					permList = _permService.GetPermissions(K2SPObjectType.Web, 
														   Guid.Empty, 
														   Guid.Empty);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					Shared.HandleWebException(  SiteURL, 
													CredCache, 
													ref dialogResult, 
													ref httpStatusCode, 
													webException);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			return permList;
		}

		#endregion

		#region Offline

		public K2SPPermission[]	GetOfflinePermissions()
		{
			return null;
		}

		#endregion

		#endregion
	}
}

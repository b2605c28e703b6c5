/*
 * Creates and deletes SharePoint list items for one site through a K2SPListItems proxy, with the
 * endpoint fixed at construction. Both operations configure the shared proxy through
 * WebServices.SetProperties on every attempt. They retry while the WebException handling leaves an
 * OK dialog result with a 401 status, and throw once it ends at Cancel with 401.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Resource = SourceCode.Workflow.SharePoint.Common.Resource;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Common.Validation;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.SharePoint.Common
{
	public class ListItems : IDisposable
	{
		private K2SPListItems listItemService;
		private WebServices webServices;
		private K2Uri serviceUri;
		private String _serviceURL = String.Empty;
		private String _siteURL;
		private Guid _listID;
		private int _listItemID;

		public String SiteURL
		{
			get{return _siteURL;}
			set{_siteURL = value;}
		}

		public Guid ListID
		{
			get{return _listID;}
			set{_listID = value;}
		}

		public int ListItemID
		{
			get{return _listItemID;}
			set{_listItemID = value;}
		}

		#region Subs & Functions

		public ListItems(String SiteURL)
		{
			listItemService = new K2SPListItems();
			webServices = new WebServices();
			this.SiteURL = SiteURL;
			serviceUri = new K2Uri(SiteURL);
			// Computed only here, so a later change to SiteURL affects credential handling but not
			// the endpoint.
			_serviceURL = serviceUri.FormatURI(true) + "_vti_bin/K2SPListItems.asmx";
		}

		#region Setters

		/// <summary>
		/// Targets the list by its id, and the fields are sent to the service as given.
		/// </summary>
		public void CreateListItem(Guid listId,
								   K2SPField[] items,
								   CredentialCache CredCache)
		{
			// Cancel and Unused don't match the retry condition, so a first-time success sets
			// Continue and exits without throwing.
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					// Kept inside the try so each retry configures the proxy again before calling.
					webServices.SetProperties(  listItemService, 
												_serviceURL, 
												CredCache, 
												Shared.CheckFormsAuth(  _serviceURL, 
																		ref CredCache),
																		DesignHelper.GetSmartObjectServerConnectionString());

					listItemService.CreateListItemUsingListId(listId, items);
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

			// Any other final pair, such as OK with a non-401 status, returns without an
			// exception.
			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("Unauthorised 401");
			}
		}

		/// <summary>
		/// Unlike CreateListItem, the list is addressed by title, and listItemId picks the item
		/// within it.
		/// </summary>
		public void DeleteListItem( String listTitle, 
									int listItemId, 
									CredentialCache CredCache)
		{
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					webServices.SetProperties(  listItemService, 
												_serviceURL, 
												CredCache,
												Shared.CheckFormsAuth(  _serviceURL, 
																		ref CredCache),
																		DesignHelper.GetSmartObjectServerConnectionString());
					listItemService.DeleteListItem(listTitle, listItemId);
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

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("Unauthorised 401");
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Disposes the proxy that both operations share.
			listItemService.Dispose();
		}

		#endregion

		#endregion
	}
}

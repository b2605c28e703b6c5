using System;
using System.Net;
using System.Windows.Forms;
using SourceCode.Workflow.Design;

using SourceCode.Workflow.Common.Validation;
using SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
	/// <summary>
	/// Interrogate, provision, decommission and manage <see cref="SourceCode.SharePoint.WebServices.K2SPUser">SharePoint Users</see> and <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">User Groups.</see>
	/// 
	/// The <see cref="SourceCode.Workflow.SharePoint.Common.UsersGroups">UsersGroups</see> class provides a method to query existing <see cref="SourceCode.SharePoint.WebServices.K2SPUser">SharePoint Users</see> and <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">User Groups</see>
	/// and exposes powerful methods to add and remove members within groups.
	/// </summary>
	public class UsersGroups : IDisposable
	{

		/// <summary>
		/// Use the instance of <see cref="SourceCode.SharePoint.WebServices.K2SPUsersGroups">K2SPUsersGroups</see>, exposed by the private readonly member, _userGroupService when connecting to the users and groups web service.
		/// </summary>
		private K2SPUsersGroups _userGroupsService;

		/// <summary>
		/// Use the instance of <see cref="SourceCode.Workflow.Common.Authentication.WebServices">Webservices</see>, exposed by the private readonly member, _webServices, when setting credentials and proxy srever details.
		/// </summary>
		private SourceCode.Workflow.Common.Authentication.WebServices _webServices;

		/// <summary>
		/// Use the instance of <see cref="SourceCode.Workflow.Common.Validation.K2Uri">K2Uri</see>, exposed by the private instance of _serviceUri, when creating a SharePoint Site connection.
		/// </summary>
		private K2Uri _serviceUri;

		/// <summary>
		/// Initialize a new instance of the <see cref="UsersGroups">UsersGroups</see> class.
		/// </summary>
		/// <param name="SiteURL">The URL of the sharepoint site.</param>
		public UsersGroups(string SiteURL)
		{
			// One proxy is shared by every call on this instance, and each call resets its URL and
			// credentials before using it.
			_userGroupsService = new K2SPUsersGroups();
			_webServices = new SourceCode.Workflow.Common.Authentication.WebServices();
			this.SiteURL = SiteURL;
			_serviceUri = new K2Uri(SiteURL);
			_serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPUsersGroups.asmx";
		}

		private string _siteURL;
      /// <summary>
      /// The SharePoint site that this member refers to.
      /// </summary>
      public string SiteURL
		{
			get
			{
				return _siteURL;
			}
			set
			{
				_siteURL = value;
			}
		}

		private K2SPPrincipal _k2SPPrinicpal;
      /// <summary>
      /// Represents a single SharePoint <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">security principal</see>
      /// </summary>
      public K2SPPrincipal K2SPPrincipal
		{
			get
			{
				return _k2SPPrinicpal;
			}
			set
			{
				_k2SPPrinicpal = value;
			}
		}

		private K2SPUser _k2SPUser;
      /// <summary>
      /// Represents an individual <see cref="SourceCode.SharePoint.WebServices.K2SPUser">SharePoint user</see>
      /// </summary>
      public K2SPUser K2SPUser
		{
			get
			{
				return _k2SPUser;
			}
			set
			{
				_k2SPUser = value;
			}
		}

		private K2SPGroup _k2SPGroup;
      /// <summary>
      /// Represents a collection of SharePoint <see cref="SourceCode.SharePoint.WebServices.K2SPUser">users</see>
      /// </summary>
      public K2SPGroup K2SPGroup
		{
			get
			{
				return _k2SPGroup;
			}
			set
			{
				_k2SPGroup = value;
			}
		}

		/// <summary>
		/// This field is declared here but is set in the constructor, which runs before any service
		/// call reads it.
		/// </summary>
		private string _serviceURL = string.Empty;
      /// <summary>
      /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPUser">SharePoint users</see> in a specified <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">Group</see>
      /// </summary>
      /// <param name="groupName">The SharePoint <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">Group's</see>name</param>
      /// <param name="includeObjects">Indicates whether objects associated with the request should be returned by the web service</param>
      /// <param name="includeCollections">Indicates whether the collections associatied with the request should be returned by the web service</param>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      /// <returns>Returns a <see> <cref>SourceCode.SharePoint.WebServices.K2SPUser</cref> </see> array - list of users within the <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">User Group</see></returns>
      public K2SPUser[] GetUsersInGroup(string groupName, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			// The public wrappers all forward to the Online methods, which hold the credential
			// prompt and retry loop.
			return GetOnlineUsersInGroup(groupName, includeObjects, includeCollections, CredCache);
		}

      /// <summary>
      /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">SharePoint Users Groups</see>
      /// </summary>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      /// <param name="includeObjects">Indicates whether objects associated with the request should be returned by the web service</param>
      /// <param name="includeCollections">Indicates whether the collections associatied with the request should be returned by the web service</param>
      /// <returns>Returns a <see> <cref>SourceCode.SharePoint.WebServices.K2SPGroup</cref> </see> array - list of Users Groups</returns>
      public K2SPGroup[] GetSiteGroups(CredentialCache CredCache, bool includeObjects, bool includeCollections)
		{
			return GetOnlineSiteGroups(includeObjects, includeCollections, CredCache);
		}

      /// <summary>
      /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">Principals</see> - security principles - users and user groups within the site.
      /// </summary>
      /// <param name="filter">PrincipalType <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipalType">filter</see> - Value to determine which types of security principals are returned.</param>
      /// <param name="includeObjects">Indicates whether objects associated with the request should be returned by the web service</param>
      /// <param name="includeCollections">Indicates whether the collections associatied with the request should be returned by the web service</param>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      /// <returns>Returns a <see> <cref>SourceCode.SharePoint.WebServices.K2SPPrincipal</cref> </see> array - list of security principal.</returns>
      public K2SPPrincipal[] GetPrincipals(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			return GetOnlinePrincipals(filter, includeObjects, includeCollections, CredCache);
		}

      /// <summary>
      /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">Principals</see> - security principles - users and user groups within the list or library specified.
      /// </summary>
      /// <param name="listNameOrTitle">The name or title of the list or library</param>
      /// <param name="includeObjects">Indicates whether objects associated with the request should be returned by the web service</param>
      /// <param name="includeCollections">Indicates whether the collections associatied with the request should be returned by the web service</param>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      /// <returns>Returns a <see> <cref>SourceCode.SharePoint.WebServices.K2SPPrincipal</cref> </see> array - list of security principal defined in the scope of the list/library</returns>
      public K2SPPrincipal[] GetListPrincipals(string listNameOrTitle, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			return GetOnlineListPrincipals(listNameOrTitle, includeObjects, includeCollections, CredCache);
		}

      /// <summary>
      /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">Principals</see> - security principles - users and user groups within the web specified.
      /// </summary>
      /// <param name="filter">PrincipalType <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipalType">filter</see> - Value to determine which types of security principal are returned.</param>
      /// <param name="includeObjects">Indicates whether objects associated with the request should be returned by the web service</param>
      /// <param name="includeCollections">Indicates whether the collections associatied with the request should be returned by the web service</param>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      /// <returns>Returns a <see> <cref>SourceCode.SharePoint.WebServices.K2SPPrincipal</cref> </see> array - list of security principal defined in the scope of the web.</returns>	
      public K2SPPrincipal[] GetPrincipalsForWeb(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			return GetOnlinePrincipalsForWeb(filter, includeObjects, includeCollections, CredCache);
		}

      /// <summary>
      /// Removes a <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">security principal</see>
      /// </summary>
      /// <param name="loginName">Specifies the login name for the principal.</param>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      public void DeletePrincipal(string loginName, CredentialCache CredCache)
		{
         // The loop starts as Cancel and Unused so that a 401 with no prompt answered is treated
         // as a refusal.
         DialogResult result = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         // DeletePrincipal is sent again each time the user accepts new credentials after a 401,
         // so the delete is retried only on that status.
         do
         {
            try
            {
					_webServices.SetProperties(_userGroupsService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL,ref CredCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
					_userGroupsService.DeletePrincipal(loginName);
					statusCode = HttpStatusCode.Continue;
				}
				catch (System.Net.WebException ex)
				{
               // HandleWebException updates result and statusCode through ref; the loop depends on
               // it setting Unauthorized and the dialog outcome for a 401.
               Common.Shared.HandleWebException(SiteURL, CredCache, ref result, ref statusCode, ex);
				}
         } while (result == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         // Web errors other than a refused 401 are not rethrown, so a delete that failed for
         // another reason returns normally.
         if (result == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            throw new Exception("Unauthorised 401");
         }
		}

      /// <summary>
      /// Dispose of the <see cref="UsersGroups">UsersGroups</see> object
      /// </summary>
      public void Dispose()
		{
			// The null check allows Dispose to run even though the constructor always sets the
			// proxy.
			if (_userGroupsService != null)
			{
				_userGroupsService.Dispose();
			}
		}

#pragma warning disable 1591 // Prevent warnings for non commented methods. These methods will need to be properly commented and the tag removed 

        /// <summary>
        /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPUser">SharePoint users</see> in a specified <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">Group</see>
        /// </summary>
        /// <param name="groupName">The name of the security group to filter the users in the collection.</param>
        /// <param name="includeObjects">Specifies whether to return the Objects property.</param>
        /// <param name="includeCollections">Specifies whether to return any collections of objects that are contained in the Arrays property.</param>
        /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
        /// <returns>An array of <see cref="SourceCode.SharePoint.WebServices.K2SPUser">K2SPUser</see> objects.</returns>
        public K2SPUser[] GetOnlineUsersInGroup(string groupName, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			// The result stays null when a non-401 web error is handled without a throw, so
			// callers must be ready for null as well as an empty array.
			K2SPUser[] result = null;
         DialogResult dResult = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         do
         {
            try
            {
					// CheckFormsAuth may replace CredCache through ref, so credentials refreshed
					// by a prompt carry over to the next pass of the loop.
					_webServices.SetProperties(_userGroupsService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL,ref CredCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
					result = _userGroupsService.GetUsersInGroup(groupName, includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (System.Net.WebException ex)
				{
               Common.Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, ex);
				}
         } while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            // Only a declined prompt after a 401 raises this; any other WebException ends the loop
            // with a null result.
            throw new Exception("Unauthorised 401");
         }

         return result;
		}

        /// <summary>
        /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">Principals</see> - security principles - users and user groups within the site.
        /// </summary>
        /// <param name="filter">Value to filter principal security by.</param>
        /// <param name="includeObjects">Specifies whether to return the Objects property.</param>
        /// <param name="includeCollections">Specifies whether to return any collections of objects that are contained in the Arrays property.</param>
        /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
        /// <returns>Return value should ensure it is of type <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">K2SPPrincipal</see></returns>
        public K2SPPrincipal[] GetOnlinePrincipals(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			// The result is null unless GetPrincipalsForSite succeeds, and other handled web
			// errors also leave it null.
			K2SPPrincipal[] result = null;
         DialogResult dResult = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         // The request is retried while the user keeps confirming new credentials and the service
         // keeps answering 401.
         do
         {
            try
            {
					_webServices.SetProperties(_userGroupsService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL, ref CredCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
					// This calls the site-scoped service method; GetOnlinePrincipalsForWeb below
					// calls the web-scoped one with the same arguments.
					result = _userGroupsService.GetPrincipalsForSite(filter, includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (System.Net.WebException ex)
				{
               Common.Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, ex);
				}
         } while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            throw new Exception("Unauthorised 401");
         }

			return result;
		}

        /// <summary>
        /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">Principals</see> - security principles - users and user groups within the web specified.
        /// </summary>
        /// <param name="filter">Value to filter principal security by.</param>
        /// <param name="includeObjects">Specifies whether to return the Objects property.</param>
        /// <param name="includeCollections">Specifies whether to return any collections of objects that are contained in the Arrays property.</param>
        /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
        /// <returns>Return value should ensure it is of type <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">K2SPPrincipal</see></returns>
        public K2SPPrincipal[] GetOnlinePrincipalsForWeb(K2SPPrincipalType filter, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			// The result is null if the call never succeeds without a 401-cancel exception.
			K2SPPrincipal[] result = null;
         DialogResult dResult = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         do
         {
            try
            {
					_webServices.SetProperties(_userGroupsService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL,ref CredCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
					// This is the web-scoped query, unlike GetPrincipalsForSite above.
					result = _userGroupsService.GetPrincipalsForWeb(filter, includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (System.Net.WebException ex)
				{
               Common.Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, ex);
				}
         } while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            throw new Exception("Unauthorised 401");
         }

			return result;
		}

        /// <summary>
        /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">Principals</see> - security principles - users and user groups within the specified list or library.
        /// </summary>
        /// <param name="listNameOrTitle">Name or title of the list or library to retrieve users from.</param>
        /// <param name="includeObjects">Specifies whether to return the Objects property.</param>
        /// <param name="includeCollections">Specifies whether to return any collections of objects that are contained in the Arrays property.</param>
        /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
        /// <returns>Return value should ensure it is of type <see cref="SourceCode.SharePoint.WebServices.K2SPPrincipal">K2SPPrincipal</see></returns>
        public K2SPPrincipal[] GetOnlineListPrincipals(string listNameOrTitle, bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			// The result is null unless GetListUsers returns, and callers get null back after
			// other handled web errors.
			K2SPPrincipal[] result = null;
         DialogResult dResult = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         do
         {
            try
            {
					_webServices.SetProperties(_userGroupsService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL,ref CredCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
					// listNameOrTitle is passed on unchanged, and the service decides whether it
					// matches a list by its URL name or by its title.
					result = _userGroupsService.GetListUsers(listNameOrTitle, includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (System.Net.WebException ex)
				{
               Common.Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, ex);
				}
         } while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            throw new Exception("Unauthorised 401");
         }

			return result;
		}

        /// <summary>
        /// Exposes a list of <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">SharePoint Users Groups</see>
        /// </summary>
        /// <param name="includeObjects">Specifies whether to return the Objects property.</param>
        /// <param name="includeCollections">Specifies whether to return any collections of objects that are contained in the Arrays property.</param>
        /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
        /// <returns>Return value should ensure it is of type <see cref="SourceCode.SharePoint.WebServices.K2SPGroup">K2SPGroup</see></returns>
        private K2SPGroup[] GetOnlineSiteGroups(bool includeObjects, bool includeCollections, CredentialCache CredCache)
		{
			// This method is private, so it is reached only through GetSiteGroups, which orders
			// the arguments differently.
			K2SPGroup[] result = null;
         DialogResult dResult = System.Windows.Forms.DialogResult.Cancel;
         HttpStatusCode statusCode = HttpStatusCode.Unused;
         do
         {
            try
            {
					_webServices.SetProperties(_userGroupsService, _serviceURL, CredCache, Common.Shared.CheckFormsAuth(_serviceURL,ref CredCache),Design.DesignHelper.GetSmartObjectServerConnectionString());
					// The result is null after a handled web error that is not a 401 cancelled by
					// the user.
					result = _userGroupsService.GetSiteGroups(includeObjects, includeCollections);
					statusCode = HttpStatusCode.Continue;
				}
				catch (System.Net.WebException ex)
				{
               Common.Shared.HandleWebException(SiteURL, CredCache, ref dResult, ref statusCode, ex);
				}
         } while (dResult == DialogResult.OK && statusCode == HttpStatusCode.Unauthorized);

         if (dResult == DialogResult.Cancel && statusCode == HttpStatusCode.Unauthorized)
         {
            throw new Exception("Unauthorised 401");
         }

			return result;
		}
#pragma warning restore 1591 // Define warnings
	}
}

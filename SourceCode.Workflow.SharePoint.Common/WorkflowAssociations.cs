using System;
using System.Net;
using System.IO;

using SourceCode.Workflow.Common.Validation;
using SourceCode.Workflow.Design;

using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Common.IO;

namespace SourceCode.Workflow.SharePoint.Common
{

	/// <summary>
	/// Manage associations between <see cref="SourceCode.SharePoint.WebServices.K2SPList">SharePoint Lists</see> and <see cref="SourceCode.SharePoint.WebServices.K2SPContentType">SharePoint Content Types</see> with K2.
	/// 
	/// <para>
	/// The <see cref="SourceCode.Workflow.SharePoint.Common.WorkflowAssociations">WorkflowAssociations</see> class allows association/disassocation between <see cref="SourceCode.SharePoint.WebServices.K2SPList">SharePoint Lists</see>,
	/// and <see cref="SourceCode.SharePoint.WebServices.K2SPWeb">SharePoint Content Types</see> and K2 Workflows. These methods allow ASPX pages to be associated for Start and Task initiation events
	/// and supply a method to "raw" deploy ASPX pages.
	/// </para>
	/// </summary>
	public class WorkflowAssociations : IDisposable
	{

      /// <summary>
      /// The field initializers also create a proxy and a helper, but the constructor replaces
      /// both, so the initializer instances are discarded without being disposed.
      /// </summary>
      private K2SPWorkflowAssociations workflowService = new K2SPWorkflowAssociations();
      private K2Uri serviceUri;
      private SourceCode.Workflow.Common.Authentication.WebServices webServices = new SourceCode.Workflow.Common.Authentication.WebServices();
		private string serviceURL = string.Empty;
		private string _siteURL;
		/// <summary>
		/// This stays null until first use, when an association or upload method fills it from
		/// DesignHelper; a value the caller sets is kept.
		/// </summary>
		private string _smartObjectServerConnectionString;

      /// <summary>
      /// Initialize a new instance of the <see cref="WorkflowAssociations">WorkflowAssociations</see> class.
      /// </summary>
      /// <param name="SiteURL">URL to the SharePoint site from which the <see cref="WorkflowAssociations">association</see> is to take place.</param>
      public WorkflowAssociations(string SiteURL)
		{
			workflowService = new K2SPWorkflowAssociations();
			webServices = new SourceCode.Workflow.Common.Authentication.WebServices();
			this.SiteURL = SiteURL;
			serviceUri = new K2Uri(SiteURL);
         // The service path is added with no slash of its own, so FormatURI(true) has to supply
         // the trailing separator.
         serviceURL = serviceUri.FormatURI(true) + "_vti_bin/K2SPWorkflowAssociations.asmx";
      }

      /// <summary>
      /// Gets or sets the URL to the SharePoint Site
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

      /// <summary>
      /// Gets or sets a server connection string to a SmartObject.
      /// </summary>
      public string SmartObjectServerConnectionString
		{
			get
			{
				return _smartObjectServerConnectionString;
			}
			set
			{
				_smartObjectServerConnectionString = value;
			}
		}

		/// <summary>
		/// Associate K2 Workflow with SharePoint list instance.
		/// </summary>
		/// <param name="FeatureID">A GUID to create the chain of events between the feature, C# code behind file and the workflow. Can also be passed as System.Guid.Empty</param>
		/// <param name="ListName">URL listname or the display list title</param>
		/// <param name="TaskName">K2 Workflow Task instance name</param>
		/// <param name="HistoryName">K2 Workflow history name</param>
		/// <param name="AssocationName">The Alias/displayName for the association</param>
		/// <param name="WorkflowFullName">The full package name for the K2 Workflow</param>
		/// <param name="formType">enumerated list of values. Defined <see>SourceCode.Workflow.Common.WorkflowIntegration.WorkflowMode</see></param>
		/// <param name="StartOptions">Association settings for the new workflow instance.</param>
		/// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
		public System.Guid AssociateWorkflowWithList(Guid FeatureID, string ListName, string TaskName, string HistoryName, string AssocationName, string WorkflowFullName, string formType, K2SPWorkflowStartOptions StartOptions, CredentialCache CredCache)
		{
			// The connection string is looked up lazily and cached, so later calls reuse the first
			// value unless a caller replaces it.
			if (string.IsNullOrEmpty(SmartObjectServerConnectionString))
			{
				SmartObjectServerConnectionString = DesignHelper.GetSmartObjectServerConnectionString();
			}
			// The false flag skips the CheckFormsAuth step that the other classes use, and this
			// method has no prompt or retry on 401.
			webServices.SetProperties(workflowService, serviceURL, CredCache, false, SmartObjectServerConnectionString);
         // StartOptions is dereferenced with no null check, so passing null throws before the
         // service is called.
         return workflowService.AssociateK2WorkflowWithList(WorkflowFullName, AssocationName, FeatureID, ListName, TaskName, HistoryName, StartOptions.AllowStartManually, StartOptions.AllowStartItemChanged, StartOptions.AllowStartOnMajorCheckIn, StartOptions.AllowStartItemCreated, StartOptions.RequireManageListPermission, formType);
		}

      /// <summary>
      /// Associate K2 Workflow with SharePoint <see cref="SourceCode.SharePoint.WebServices.K2SPContentType">Content Type</see> instance.
      /// </summary>
      /// <param name="FeatureID">A GUID to create the chain of events between the feature, C# code behind file and the workflow. Can also be passed as System.Guid.Empty</param>
      /// <param name="ListName">URL listname or the display list title</param>
      /// <param name="TaskName">K2 Workflow Task instance name</param>
      /// <param name="HistoryName">K2 Workflow history name</param>
      /// <param name="ContentTypeName">SharePoint Content Type instance name</param>
      /// <param name="WorkflowFullName">The full package name for the K2 Workflow</param>
      /// <param name="formType">enumerated list of values. Defined <see>SourceCode.Workflow.Common.WorkflowIntegration.WorkflowMode</see></param>
      /// <param name="updateSitesAndListContentTypes">Indicates whether to update the child sites during the association process.</param>
      /// <param name="StartOptions">Association settings for the new workflow instance.</param>
      /// <param name="CredCache">The credentials to authetnicate with SharePoint</param>
      public System.Guid AssociateWorkflowWithContentType(Guid FeatureID, string ListName, string TaskName, string HistoryName, string ContentTypeName, string WorkflowFullName, string formType, bool updateSitesAndListContentTypes, K2SPWorkflowStartOptions StartOptions, CredentialCache CredCache)
		{
			if (string.IsNullOrEmpty(SmartObjectServerConnectionString))
			{
				SmartObjectServerConnectionString = DesignHelper.GetSmartObjectServerConnectionString();
			}
			// As with lists, there is no forms-auth check and no credential retry; web errors go
			// straight to the caller.
			webServices.SetProperties(workflowService, serviceURL, CredCache, false, SmartObjectServerConnectionString);
         return workflowService.AssociateK2WorkflowWithContentType(WorkflowFullName, ContentTypeName, FeatureID, ListName, TaskName, HistoryName, StartOptions.AllowStartManually, StartOptions.AllowStartItemChanged, StartOptions.AllowStartOnMajorCheckIn, StartOptions.AllowStartItemCreated, StartOptions.RequireManageListPermission, updateSitesAndListContentTypes, formType);
		}

#pragma warning disable 1591 // Prevent warnings for non commented methods. These methods will need to be properly commented and the tag removed
		[Obsolete]
		public void UploadASPXFile(string AspxFilePath, string AspxAssemblyPath, CredentialCache credCache)
		{

			if (string.IsNullOrEmpty(SmartObjectServerConnectionString))
			{
				SmartObjectServerConnectionString = DesignHelper.GetSmartObjectServerConnectionString();
			}
			webServices.SetProperties(workflowService, serviceURL, credCache, false, SmartObjectServerConnectionString);
			// Both files are read completely into memory before the upload, and a missing path
			// throws before any request is sent.
			byte[] aspxFile = SourceCode.Workflow.Common.IO.Files.FileToByteArray(AspxFilePath);
			byte[] aspxAssemblyFile = SourceCode.Workflow.Common.IO.Files.FileToByteArray(AspxAssemblyPath);
			// Only the file names are sent with the bytes, so the local directory structure is not
			// passed to the server.
			string aspxFileName = Path.GetFileName(AspxFilePath);
			string aspxAssemblyFileName = Path.GetFileName(AspxAssemblyPath);
			workflowService.AddOrUpdateAspxFile(aspxFileName, aspxFile, aspxAssemblyFileName, aspxAssemblyFile);
		}

		public bool UploadASPXPageFiles(string aspxFilePath, string aspxAssemblyPath, CredentialCache credCache)
		{

			if (string.IsNullOrEmpty(SmartObjectServerConnectionString))
			{
				SmartObjectServerConnectionString = DesignHelper.GetSmartObjectServerConnectionString();
			}
			webServices.SetProperties(workflowService, serviceURL, credCache, false, SmartObjectServerConnectionString);
			byte[] aspxFile = SourceCode.Workflow.Common.IO.Files.FileToByteArray(aspxFilePath);
			byte[] aspxAssemblyFile = SourceCode.Workflow.Common.IO.Files.FileToByteArray(aspxAssemblyPath);
			string aspxFileName = System.IO.Path.GetFileName(aspxFilePath);
			string aspxAssemblyFileName = System.IO.Path.GetFileName(aspxAssemblyPath);
			// Unlike UploadASPXFile, this method returns the service's boolean outcome to the
			// caller.
			return workflowService.AddOrUpdateAspxPageFile(aspxFileName, aspxFile, aspxAssemblyFileName, aspxAssemblyFile);
		}

      /// <summary>
      /// Dispose of the <see cref="WorkflowAssociations">WorkflowAssociations</see>
      /// </summary>
      public void Dispose()
		{
			// The proxy is released with no null check, and the WebServices helper is not disposed
			// here.
			workflowService.Dispose();
		}
   }

#pragma warning restore 1591 // Restore warnings
}

/*
 * Sends forms requests for one SharePoint site through a K2SPFormsServices proxy. It can check for
 * forms services, list form templates, verify and register a form template, and add data
 * connection files for a task form. The constructor fixes the service endpoint from the site URL.
 * Before a request, each method configures the shared proxy through WebServices.SetProperties,
 * passing the result of Shared.CheckFormsAuth and the SmartObject server connection string. Most
 * requests run in a loop that repeats only while the WebException handling leaves the dialog
 * result at OK and the status at 401. They throw when it ends at Cancel with 401.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Resource = SourceCode.Workflow.SharePoint.Common.Resource;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Common.Encoding;
using SourceCode.Workflow.Common.Validation;
using SourceCode.Workflow.Design;
using SourceCode.SharePoint.WebServices;

namespace SourceCode.Workflow.SharePoint.Common
{
	/// <summary>
	/// Creates and owns a single proxy, which every method reuses. That is why each request applies
	/// its connection settings again instead of relying on an earlier call.
	/// </summary>
	public class FormsServices : IDisposable
	{
		private K2SPFormsServices _formsServicesService;
		private WebServices _webServices;
		private K2Uri _serviceUri;
		/// <summary>
		/// Set only in the constructor. Assigning SiteURL later changes the URL used for credential
		/// handling but leaves this endpoint unchanged.
		/// </summary>
		private String _serviceURL = String.Empty;
		private String _siteURL;
		public String SiteURL
		{
			get{return _siteURL;}
			set{_siteURL = value;}
		}

		#region Subs & Functions

		public FormsServices(String SiteURL)
		{
			_formsServicesService = new K2SPFormsServices();
			_webServices = new WebServices();
			this.SiteURL = SiteURL;
			_serviceUri = new K2Uri(SiteURL);
			_serviceURL = _serviceUri.FormatURI(true) + "_vti_bin/K2SPFormsServices.asmx";
		}

		#region Checkers

		/// <summary>
		/// This method has no retry loop, so any WebException from the service call, including a
		/// 401, goes straight to the caller.
		/// </summary>
		public bool HasFormsServices(CredentialCache CredCache)
		{
			bool hasServices;
			// Arguments are evaluated left to right. The CredCache passed third is therefore the
			// reference held before CheckFormsAuth, which takes it by ref, can replace it. Any
			// replacement only affects later uses of the local variable.
			_webServices.SetProperties(_formsServicesService, 
									   _serviceURL, 
									   CredCache, 
									   Shared.CheckFormsAuth(  _serviceURL, 
															   ref CredCache),
															   DesignHelper.GetSmartObjectServerConnectionString());
			hasServices = _formsServicesService.HasFormsServices();
			return hasServices;
		}

		#endregion

		#region Getters

		public K2SPFormTemplate[] GetFormTemplates(CredentialCache CredCache)
		{
			return GetOnlineFormTemplates(CredCache);
		}
		public K2SPFormTemplate[] GetFormTemplates(String listTitle, CredentialCache CredCache)
		{
			return GetOnlineFormTemplates(listTitle, CredCache);
		}

		#endregion

		#region Setters

		/// <summary>
		/// Adds the UDCX Files for a task form
		/// </summary>
		/// <param name="K2RuntimeServiceURL">URL of the CALRELIO runtime service</param>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		public void AddUDCXFilesForIPTaskForm(String K2RuntimeServiceURL, CredentialCache CredCache)
		{
			// Cancel and Unused together don't match the retry condition or the final 401 check. A
			// call that succeeds at once sets Continue, leaves the loop and returns quietly.
			// Example: if the first attempt gets a 401 and the handler leaves OK with
			// Unauthorized, the whole try block runs again. If the handler leaves Cancel with
			// Unauthorized, the loop stops and the exception below is thrown.
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					// Kept inside the try so that every retry configures the proxy again with the
					// current CredCache before calling the service.
					_webServices.SetProperties(_formsServicesService, 
											   _serviceURL, 
											   CredCache,
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					_formsServicesService.AddInfoPathWsDataConnectionFiles(
						K2RuntimeServiceURL);
					// Continue marks success. Any status other than Unauthorized ends the loop.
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

			// If the loop ends with any other pair of values, such as OK with a non-401 status,
			// nothing is thrown and the method returns normally.
			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("Unauthorised 401");
			}
		}

		/// <summary>
		/// Registers a form template at the specified location
		/// </summary>
		/// <param name="xsnPath">Local Path of the file</param>
		/// <param name="xsnURN">The URN of the form template</param>
		/// <param name="featureId">The feature to which the template should be bound. The feature MUST be a InfoPath feature otherwise the template cannot be bound to anything.</param>
		/// <param name="CredCache">The user's credentials used to make the connection</param>
		public void RegisterTemplate(String xsnPath, String xsnURN, Guid featureId, CredentialCache CredCache)
		{
			// The whole file is read and Base64-encoded once. Verification and registration both
			// send this same string.
			String xsnFilename = Path.GetFileName(xsnPath);
			String xsnBinary = Base64.FileToBase64String(xsnPath);
			// Runs once, outside both the verification and the retry loop below. Retries reuse
			// these settings, and a WebException raised by verification is not caught here.
			_webServices.SetProperties(_formsServicesService, 
									   _serviceURL, 
									   CredCache,
									   Shared.CheckFormsAuth(  _serviceURL, 
															   ref CredCache),
															   DesignHelper.GetSmartObjectServerConnectionString());
			// Only Error messages stop registration. The first one throws with its short message
			// and wraps its detailed message as the inner exception; other message types are
			// ignored.
			foreach(K2SPConverterMessage verifyFormTemplateMessage in _formsServicesService.VerifyFormTemplate(xsnFilename, xsnBinary))
			{
				if(verifyFormTemplateMessage.MessageType == K2SPMessageType.Error)
				{
					throw new Exception(verifyFormTemplateMessage.ShortMessage,
										new Exception(
										verifyFormTemplateMessage.DetailedMessage));
				}
			}

			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;

			do
			{
				try
				{
					_formsServicesService.RegisterFormTemplate(xsnFilename, xsnBinary, featureId, false);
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

		/// <summary>
		/// Returns whether a specific form template exists
		/// </summary>
		/// <param name="URN">The URN of the form template</param>
		/// <param name="WorkflowEnabled">Is the Inforpath form workflow enabled</param>
		/// <param name="CredCache">The CALRELIO sever user's credentials</param>
		public bool CheckIfFormTemplateExists(String URN, bool WorkflowEnabled, CredentialCache CredCache)
		{
			// Stays false unless FormTemplateExists returns. If the loop ends on a non-401
			// failure, the method returns false instead of throwing.
			bool result = false;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_formsServicesService, 
											   _serviceURL, 
											   CredCache,
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					result = _formsServicesService.FormTemplateExists(URN, WorkflowEnabled);
					httpStatusCode = HttpStatusCode.Continue;
				}
				catch(WebException webException)
				{
					// This handles the response itself instead of calling HandleWebException. When
					// a WebException carries no response, such as a timeout or DNS failure, the
					// cast yields null and the original exception is rethrown.
					HttpWebResponse httpWebResponse = (HttpWebResponse)webException.Response;
					if(httpWebResponse == null)
					{
						throw;
					}
					// The status is taken straight from the response. GetCredentialsCheck receives
					// the previous dialog result and the response and returns the next one;
					// together they decide whether the request runs again.
					httpStatusCode = httpWebResponse.StatusCode;
					dialogResult = Credentials.GetCredentialsCheck( SiteURL, 
																	dialogResult,
																	httpWebResponse,
																	CredCache);
				}
			}
			while(dialogResult == DialogResult.OK && httpStatusCode == HttpStatusCode.Unauthorized);

			if(dialogResult == DialogResult.Cancel && httpStatusCode == HttpStatusCode.Unauthorized)
			{
				throw new Exception("Unauthorised 401");
			}
			return result;
		}

		public void DeleteFormTemplate(String formTemplateURN, CredentialCache CredCache)
		{
			_webServices.SetProperties(_formsServicesService, 
									   _serviceURL, 
									   CredCache,
									   Shared.CheckFormsAuth(  _serviceURL, 
															   ref CredCache),
															   DesignHelper.GetSmartObjectServerConnectionString());
			throw new Exception("Not yet implemented");
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Disposes only the proxy, which every request method in the class depends on.
			_formsServicesService.Dispose();
		}

		#endregion

		#endregion

		#region Internal Subs & Functions

		#region Online


		/// <summary>
		/// Returns null only when the loop ends with neither a successful call nor the 401
		/// exception.
		/// </summary>
		public K2SPFormTemplate[] GetOnlineFormTemplates(CredentialCache CredCache)
		{
			K2SPFormTemplate[] formTemplateList = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_formsServicesService, 
											   _serviceURL, 
											   CredCache,
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
					formTemplateList = _formsServicesService.GetFormTemplates();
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
			return formTemplateList;
		}

		public K2SPFormTemplate[] GetOnlineFormTemplates(String listTitle, CredentialCache CredCache)
		{
			K2SPFormTemplate[] formTemplateList = null;
			DialogResult dialogResult = DialogResult.Cancel;
			HttpStatusCode httpStatusCode = HttpStatusCode.Unused;
			
			do
			{
				try
				{
					_webServices.SetProperties(_formsServicesService, 
											   _serviceURL, 
											   CredCache,
											   Shared.CheckFormsAuth(  _serviceURL, 
																	   ref CredCache),
																	   DesignHelper.GetSmartObjectServerConnectionString());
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
			return formTemplateList;
		}

		#endregion

		#region Offline

		public K2SPFormTemplate[] GetOnfflineFormTemplates()
		{
			return null;
		}

		#endregion

		#endregion

	}
}

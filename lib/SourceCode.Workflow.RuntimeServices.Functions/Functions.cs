using System.Collections;
using Microsoft.SharePoint;
using SourceCode.Workflow.RuntimeServices.Client;

namespace SourceCode.Workflow.RuntimeServices.Functions
{
    /// <summary>
    /// The workflow server's SharePoint functions, called through the runtime SharePoint service
    /// of the site the current request addresses (its _vti_bin/SharePointService.asmx). The first
    /// argument names the workflow server the service passes the call to.
    /// </summary>
    public static class SharePointServiceFunctions
    {
        internal static SharePointService Service()
        {
            return new SharePointService { Url = SPContext.Current.Site.Url + "/_vti_bin/SharePointService.asmx", UseDefaultCredentials = true };
        }

        public static string GetK2Process(string k2Server, string userName, string k2ProcessXml)
        {
            using (SharePointService service = Service())
                return service.GetK2Process(k2Server, userName, k2ProcessXml);
        }

        public static string GetK2ProcessData(string k2Server, string workflowName, string clientUserLogon)
        {
            using (SharePointService service = Service())
                return service.GetK2ProcessData(k2Server, workflowName, clientUserLogon).OuterXml;
        }

        public static string GetK2ProcessData(string k2Server, string workflowName, string serialNumber, string clientUserLogon)
        {
            using (SharePointService service = Service())
                return service.GetK2ProcessDataForTask(k2Server, workflowName, serialNumber, clientUserLogon).OuterXml;
        }

        /// <summary>The worklist items (as text) the logged-in user may open on behalf of the shared user.</summary>
        public static ArrayList GetWorkListSharedUsers(string k2Server, string loggedInUser, string sharedUser, string serialNumber, string metaData)
        {
            using (SharePointService service = Service())
                return new ArrayList(service.GetWorkListSharedUsers(k2Server, loggedInUser, sharedUser, serialNumber, metaData) ?? new object[0]);
        }

        /// <summary>As above; a managed user stands in for the shared user when no shared user is given.</summary>
        public static ArrayList GetWorkListSharedUsers(string k2Server, string loggedInUser, string sharedUser, string managedUser, string serialNumber, string metaData)
        {
            return GetWorkListSharedUsers(k2Server, loggedInUser, string.IsNullOrEmpty(sharedUser) ? managedUser : sharedUser, serialNumber, metaData);
        }

        public static void ActionWFIntegrationWLI(string k2Server, string serialNumber, string actionResult, string actionResponse, bool finishItem, string taskData, string commentsXml, string clientUserLogon)
        {
            using (SharePointService service = Service())
                service.ActionWFIntegrationWorklistItem(k2Server, serialNumber, actionResult, actionResponse, string.Empty, finishItem, taskData, commentsXml, clientUserLogon);
        }

        public static string GetProcessXmlField(string k2Server, string processName, string serialNumber, string xmlFieldName, string clientUserLogon)
        {
            using (SharePointService service = Service())
                return service.GetProcessXmlField(k2Server, processName, serialNumber, xmlFieldName, clientUserLogon);
        }

        public static string GetProcessDataField(string k2Server, string processName, string serialNumber, string dataFieldName, string clientUserLogon)
        {
            using (SharePointService service = Service())
                return service.GetProcessDataField(k2Server, processName, serialNumber, dataFieldName, clientUserLogon);
        }
    }

    /// <summary>Worklist-item calls of the client event pages, through the same runtime service.</summary>
    public static class ClientEventServiceFunctions
    {
        public static string GetWorkListItem(string k2Server, string userName, string worklistXml)
        {
            using (SharePointService service = SharePointServiceFunctions.Service())
                return service.GetK2WorkListItem(k2Server, userName, worklistXml);
        }

        public static void ActionWorkListItem(string k2Server, string userName, string worklistXml)
        {
            using (SharePointService service = SharePointServiceFunctions.Service())
                service.ActionWFIWorklistItem(worklistXml);
        }
    }
}

/*
 * Console tool that registers, validates or refreshes a CRM service instance on a host server, and
 * returns 0 on success and 1 on failure. Main reads positional arguments: either "Refresh" with an
 * instance GUID and connection string, or a CRM URL, organization, connection string and a
 * command. Validate and InstanceExists each walk the same XML of service types and their
 * instances, matching on server URL and organization. Create calls InstanceExists first, so an
 * existing match is reused rather than registered twice. Each step opens its own connection with
 * the same connection string.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;

using SourceCode.Install.Logging;

using Sc = SourceCode.SmartObjects.Services.Management;
using So = SourceCode.SmartObjects.Management;

namespace TeldaVel.Install.ServiceRegister
{
    internal static class Program
    {
        /// <summary>
        /// Returns the process exit code: 0 for a completed refresh, a passed validation or a
        /// finished create, and 1 for a failed refresh or validation or any exception. Missing
        /// arguments throw IndexOutOfRangeException inside the try, so they also end as 1.
        /// </summary>
        private static int Main(string[] args)
        {
            try
            {
                Log.Instantiate(new InstallTrace(String.Empty, "ServiceRegister", false));

                // Only "Refresh", in any case, selects the refresh path. Any other first argument
                // is taken as the CRM URL.
                if (args[0].Equals("Refresh", StringComparison.InvariantCultureIgnoreCase))
                {
                    var serviceInstanceGuid = args[1];
                    var connectionString = args[2];

                    Log.Write("Refresh instance");
                    // The connection string is masked before logging so passwords never reach the
                    // install log.
                    Log.Write(String.Format("Connection: {0}", MaskSecrets(connectionString)));
                    Log.Write(String.Format("Service Guid: {0}", serviceInstanceGuid));
                    return Refresh(connectionString, serviceInstanceGuid) ? 0 : 1;
                }
                else
                {
                    Log.Write("Register CRM Instance");

                    var crmUrl = args[0];
                    Log.Write("CrmUrl: {0}", crmUrl);
                    var crmOrganization = args[1];
                    Log.Write("CrmOrganization: {0}", crmOrganization);
                    var hostConnectionString = args[2];
                    Log.Write("HostConnectionString: {0}", MaskSecrets(hostConnectionString));
                    var command = args[3];
                    Log.Write("command: {0}", command);

                    // With "Validate" the tool only checks and never creates. Any other fourth
                    // argument falls through to Create.
                    if (command.Equals("Validate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (!Validate(hostConnectionString, crmUrl, crmOrganization))
                        {
                            Log.Write("Validation failed");
                            return 1;
                        }

                        return 0;
                    }

                    // Create has no return value, so reaching "Done" means success. Its failures
                    // surface only as exceptions caught below.
                    Create(hostConnectionString, crmUrl, crmOrganization);
                }
            }
            catch (Exception ex)
            {
                Log.Write("Error: {0}", ex);
                return 1;
            }

            Log.Write("Done");

            return 0;
        }

        /// <summary>
        /// Replaces the value after each Password or Pwd key, up to the next semicolon, with
        /// asterisks. It keeps the key's original casing and drops spaces around '='. Example:
        /// "Server=h;pwd = abc;Port=1" becomes "Server=h;pwd=*****;Port=1". Null or empty input is
        /// returned unchanged.
        /// </summary>
        private static string MaskSecrets(string connectionString)
        {
            if (String.IsNullOrEmpty(connectionString)) { return connectionString; }
            return Regex.Replace(connectionString, @"(Password|Pwd)\s*=\s*[^;]*", "$1=*****", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Opens a service management connection and a SmartObject management connection on the
        /// same host, then asks the latter to refresh the given instance. A malformed GUID string
        /// makes new Guid throw FormatException, which Main reports as exit code 1.
        /// </summary>
        private static bool Refresh(string hostConnectionString, string serviceInstanceGuid)
        {
            Log.WriteIndent("Start");

            var smSvc = new Sc.ServiceManagementServer();
            var som = new So.SmartObjectManagementServer();
            Log.Write("Create connection");
            smSvc.CreateConnection();
            Log.Write("Open connection");
            smSvc.Connection.Open(hostConnectionString);
            using (som.Connection)
            {
                som.CreateConnection();
                som.Connection.Open(hostConnectionString);
                Log.Write("Refreshing");
                som.RefreshService(new Guid(serviceInstanceGuid));

                Log.Write("Refresh complete");
            }


            Log.WriteUnindent("End");

            // Failures show only as exceptions, never as a false result.
            return true;
        }

        /// <summary>
        /// Returns true only when a registered instance matches both the URL and the organization
        /// and that instance has at least one SmartObject. Any exception, such as unparsable XML or
        /// a missing setting key, is logged and leaves the result false.
        /// </summary>
        private static bool Validate(string hostConnectionString, string crmUrl, string crmOrganization)
        {
            bool exisits = false;
            bool hasSmartObjects = false;
            bool isValid = false;
            string instanceName = string.Empty;
            try
            {
                Log.WriteIndent("Start Validate CrmSmartOjects");

                var svm = new Sc.ServiceManagementServer();
                var som = new So.SmartObjectManagementServer();
                Log.Write("Create connection");
                svm.CreateConnection();
                Log.Write("Open connection");
                svm.Connection.Open(hostConnectionString);
                Log.Write("Get Service types");
                var serviceTypesXml = svm.GetServiceTypes();
                Log.Write("Got Service type xml: {0}", serviceTypesXml);
                // Each child element of the service-types XML is one service type. Only the one
                // whose name attribute equals the CRM entity service type name is examined
                // further.
                foreach (var serviceType in XElement.Parse(serviceTypesXml).Elements())
                {
                    Log.Write("Checking servicetype: {0}", serviceType.FirstAttribute.Value);
                    if (serviceType.Attribute("name").Value.Equals("SourceCode.SmartObjects.CRM5Entity.CRMEntityService"))
                    {
                        Log.Write("Found service type");
                        var typeGuid = new Guid(serviceType.Attribute("guid").Value);
                        Log.Write("Checking type for guid: {0}", typeGuid);
                        var serviceInstancesXml = svm.GetServiceInstancesCompact(typeGuid);
                        Log.Write("Found service instance xml: {0}", serviceInstancesXml);
                        // An empty instance list for the type skips the inner loop, so the flags
                        // stay false.
                        if (!string.IsNullOrEmpty(serviceInstancesXml))
                        {
                            Log.Write("Found instance XML");
                            foreach (var serviceInstance in XElement.Parse(serviceInstancesXml).Elements())
                            {
                                Log.Write("Checking instance: {0}", serviceInstance.Name);
                                // XPathSelectElement returns null when the key is absent, so the
                                // .Value access throws and the catch ends validation with false.
                                var serviceUrl = serviceInstance.XPathSelectElement("serviceconfig/settings/key[@name='CRMServerURL']").Value;
                                var serviceOrg = serviceInstance.XPathSelectElement("serviceconfig/settings/key[@name='OrganizationName']").Value;
                                var serviceInstanceGuid = new Guid(serviceInstance.Attribute("guid").Value);
                                Log.Write("serviceInstance.Attribute(guid).Value) {0}", serviceInstance.Attribute("guid").Value);
                                Log.Write("serverUrl: {0}", serviceUrl);
                                Log.Write("CrmUrl: {0}", crmUrl);
                                Log.Write("org: {0}", serviceOrg);
                                Log.Write("CrmOrganization: {0}", crmOrganization);

                                //check match and if there are SmartObjects
                                if (serviceUrl.TrimEnd('/').Equals(crmUrl.TrimEnd('/'), StringComparison.InvariantCultureIgnoreCase) &&
                                    serviceOrg.Equals(crmOrganization, StringComparison.InvariantCultureIgnoreCase))
                                {

                                    //get its smartobjects
                                    using (som.Connection)
                                    {
                                        // Connects to the SmartObject management server only for a
                                        // matching instance, to count the SmartObjects bound to
                                        // it.
                                        som.CreateConnection();
                                        som.Connection.Open(hostConnectionString);
                                        var soExplorer = som.GetSmartObjects(serviceInstanceGuid);
                                        Log.Write("smoCOunt {0}", soExplorer.SmartObjects.Count);
                                        // The flag is only ever set, never cleared. Once a
                                        // matching instance has SmartObjects, later matching
                                        // instances without any do not undo it.
                                        if (soExplorer.SmartObjects.Count > 0) { hasSmartObjects = true; }
                                        Log.Write(hasSmartObjects ? "Instance has smartobjects" : "Instance doesnt have any  smartobjects associated with it");

                                    }


                                    exisits = true;
                                    // When several instances match, the name of the last one
                                    // checked is kept.
                                    instanceName = serviceInstance.Name.ToString();
                                }
                            }
                        }
                    }
                    // Checked after all instances of a type have been processed. The
                    // non-short-circuit & only combines the two flags here, and a true result
                    // stops scanning further service types.
                    if (exisits & hasSmartObjects)
                    {

                        isValid = true;
                        break;
                    }
                    
                }
            }
            catch (Exception ex)
            {

                Log.Write("Exception trying to validate CRM smart objects: {0}", ex.ToString());
            }
            Log.Write("Instance {0} found: {1}", instanceName, exisits);
            Log.Write("Instance has smartObjects {0}", isValid);
            Log.WriteUnindent("End Validate CrmSmartOjects");
            return isValid;
        }

        /// <summary>
        /// Either reuses the instance found by InstanceExists or registers a new one, then
        /// generates SmartObjects for that instance.
        /// </summary>
        private static void Create(string hostConnectionString, string crmUrl, string crmOrganization)
        {
            Log.Write("Create service management connection");
            // This fixed GUID is used both to fetch the configuration template and as the first
            // argument of RegisterServiceInstance.
            Guid CreateCRMServiceGuid = new Guid("8C00E5E4-1396-478C-8B92-D4D492A94CEC");
            // Used only when no matching instance exists; otherwise it is replaced by the found
            // GUID.
            var serviceInstanceGuid = Guid.NewGuid();

            //check if instance exist
            var existingInstance = InstanceExists(hostConnectionString, crmUrl, crmOrganization);
            // InstanceExists also returns an empty string when its lookup threw, so a failed
            // lookup leads to registering a new instance.
            if (String.IsNullOrEmpty(existingInstance))
            {
                var smSvc = new SourceCode.SmartObjects.Services.Management.ServiceManagementServer();
                smSvc.CreateConnection();
                smSvc.Connection.Open(hostConnectionString);
                Log.Write("Create service instance: {0}", CreateCRMServiceGuid);
                // Starts from the template configuration and overwrites only the server URL and
                // organization. These are the same two keys that Validate and InstanceExists later
                // match on.
                var serviceConfig = Sc.ServiceConfigInfo.Create(smSvc.GetServiceInstanceConfig(CreateCRMServiceGuid));
                serviceConfig.ConfigSettings["CRMServerURL"].Value = crmUrl;
                serviceConfig.ConfigSettings["OrganizationName"].Value = crmOrganization;
                Log.Write("Register service instance");
                // The instance is named "CRM_" plus the organization and shown with the
                // organization as its display name. For example, "Sales" gives "CRM_Sales".
                smSvc.RegisterServiceInstance(CreateCRMServiceGuid, serviceInstanceGuid, "CRM_" + crmOrganization, crmOrganization,
                    "ServiceInstance created via a console app", serviceConfig.WriteXml());

                smSvc.Connection.Close();
            }
            else
            {
                serviceInstanceGuid = new Guid(existingInstance);
            }

            var som = new So.SmartObjectManagementServer();
            // The using block disposes the SmartObject connection after generation, whether it
            // succeeds or throws.
            using (var connection = som.CreateConnection())
            {
                Log.Write("Open connection to hosterver");
                connection.Open(hostConnectionString);
                Log.Write("Generate SmartObjects");
                som.GenerateSmartObjects(serviceInstanceGuid, true, true, true);
            }
        }

        private static string InstanceExists(string hostConnectionString, string crmUrl, string crmOrganization)
        {
            string result = string.Empty;

            try
            {
                Log.Write("Start Validate CrmSmartOjects");

                var svm = new Sc.ServiceManagementServer();
                Log.Write("Create connection");
                svm.CreateConnection();
                Log.Write("Open connection");
                svm.Connection.Open(hostConnectionString);
                Log.Write("Get Service types");
                var serviceTypesXml = svm.GetServiceTypes();
                Log.Write("Got Service type xml: {0}", serviceTypesXml);
                foreach (var serviceType in XElement.Parse(serviceTypesXml).Elements())
                {
                    Log.Write("Checking servicetype: {0}", serviceType.FirstAttribute.Value);
                    if (serviceType.Attribute("name").Value.Equals("SourceCode.SmartObjects.CRM5Entity.CRMEntityService"))
                    {
                        Log.Write("Found service type");
                        var typeGuid = new Guid(serviceType.Attribute("guid").Value);
                        Log.Write("Checking type for guid: {0}", typeGuid);
                        var serviceInstancesXml = svm.GetServiceInstancesCompact(typeGuid);
                        Log.Write("Found service instance xml: {0}", serviceInstancesXml);
                        if (!string.IsNullOrEmpty(serviceInstancesXml))
                        {
                            Log.Write("Found instance XML");
                            var serviceInstances = XElement.Parse(serviceInstancesXml);

                            foreach (var serviceInstance in serviceInstances.Elements())
                            {
                                Log.Write("Checking instance: {0}", serviceInstance.Name);
                                var serviceUrl = serviceInstance.XPathSelectElement("serviceconfig/settings/key[@name='CRMServerURL']").Value;
                                var serviceOrg = serviceInstance.XPathSelectElement("serviceconfig/settings/key[@name='OrganizationName']").Value;
                                if (serviceUrl.TrimEnd('/').Equals(crmUrl.TrimEnd('/'), StringComparison.InvariantCultureIgnoreCase) &&
                                    serviceOrg.Equals(crmOrganization, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    Log.Write("Instance found");
                                    result = serviceInstance.Attribute("guid").Value;
                                    Log.Write("Instance GUID: {0}", result);
                                    // Stops at the first match, so with duplicate registrations
                                    // the earliest one in the XML wins.
                                    break;
                                }
                            }
                        }
                    }
                    // Ends the scan of service types once a GUID has been found.
                    if (!string.IsNullOrEmpty(result)) { break; }
                }
            }
            catch (Exception ex)
            {

                Log.Write("Exception trying to valiate CRM smart objects: {0}", ex.ToString());
            }

            Log.Write("End Validate CrmSmartOjects");

            return result;
        }
    }
}

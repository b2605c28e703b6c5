/*
 * Reads design-time data for the AD_User SmartObject from a SmartObject server reached through the
 * stored connection string. GetInputProperties resolves the SmartObject by name to its GUID and
 * yields the input properties of one of its methods. GetServiceConfig opens a management
 * connection and returns the configuration of one fixed service instance. With a null or empty
 * connection string neither method contacts a server: the first yields nothing and the second
 * returns an empty string.
 */
using System;
using System.Collections.Generic;
using SourceCode.SmartObjects.Services.Management;
using SourceCode.Workflow.Common.HostedServers;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public class ActiveDirectoryUserSmartObject : IActiveDirectorySmartObject
    {
        private string _connectionString;

        public const string SmartObjectName = "AD_User";
        public const string CreateMethodName = "Create";
        public const string UpdateMethodName = "Update";
        public const string SERVICEINSTANCEGUID = "cd3804d6-973d-4de4-bf78-8427f6761011";

        public ActiveDirectoryUserSmartObject(string connectionString)
        {
            _connectionString = connectionString;
        }


        /// <summary>
        /// This is an iterator, so nothing runs, not even the connection, until the result is
        /// enumerated. Each enumeration builds a new client, so connection failures surface while
        /// enumerating rather than at the call.
        /// </summary>
        public IEnumerable<SourceCode.SmartObjects.Client.SmartProperty> GetInputProperties(string methodName)
        {
            if (!String.IsNullOrEmpty(_connectionString))
            {
                SourceCode.Workflow.Common.HostedServers.SmartObjects _services;
                try
                {
                    _services = new SourceCode.Workflow.Common.HostedServers.SmartObjects(_connectionString);
                }
                catch (Exception)
                {
                    // Any failure while creating the client is rethrown as a plain Exception with
                    // a fixed message.
                    throw new Exception("Could not connect to SmartObject server");
                }

                Guid adSmartObject = _services.GetSmartObjectGuid(SmartObjectName);
                PropertyReferenceCollection methodprops = _services.GetSmartObject(adSmartObject).Methods[methodName].InputProperties;
                foreach (SmartProperty prop in methodprops)
                    yield return prop;
            }
            yield break;
        }

        public string GetServiceConfig()
        {
            if (!String.IsNullOrEmpty(_connectionString))
            {
                ServiceManagementServer svr = new ServiceManagementServer();
                try
                {
                    svr.CreateConnection();
                    svr.Connection.Open(_connectionString);
                    // The finally block closes the connection whether this lookup returns or
                    // throws.
                    return svr.GetExistingServiceInstanceConfiguration(new Guid(SERVICEINSTANCEGUID));
                }
                finally
                {
                    if (svr != null)
                    {
                        if (svr.Connection != null)
                        {
                            svr.Connection.Close();
                            svr.CreateConnection();
                        }
                        svr = null;
                    }
                }
            }
            return string.Empty;
        }
    }
}

/*
 * Client-side proxy for a hosted environment-settings service. Each data method forwards its
 * arguments, by method name, to the host named in _cHostName through the inherited
 * RemoteSessionCall, then casts the returned object to the expected type. Connect and Disconnect
 * wrap the inherited Connection and record each outcome in a state field that
 * EnvironmentConnectionState exposes. The constructor connects at once when asked to, so a failed
 * connection surfaces as an exception from construction. The two name-map methods are built
 * locally and make no remote call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Sockets;
using SourceCode.EnvironmentLibrary.Management.Properties;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.Hosting.Exceptions;

namespace SourceCode.EnvironmentLibrary.Management
{
    public class EnvironmentLibraryManagementServer : BaseAPI
    {
        private ConnectionState _environmentConnectionState;
        private string _connectionString;
        private bool _connectToServer;
        /// <summary>
        /// Type name of the hosted service that every RemoteSessionCall here targets; the
        /// method-name strings passed with it are not checked at compile time.
        /// </summary>
        private const string _cHostName = "SourceCode.EnvironmentSettings.Runtime.EnvironmentSettingsHostableServer";

        /// <summary>
        /// When connectToServer is false, only the settings are stored and the state stays Closed;
        /// when it is true, Connect runs and any exception it rethrows escapes the constructor.
        /// </summary>
        public EnvironmentLibraryManagementServer(string connectionString, bool connectToServer)
        {
            _environmentConnectionState = ConnectionState.Closed;
            _connectionString = connectionString;
            _connectToServer = connectToServer;
            if (connectToServer)
            {
                Connect();
            }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        private bool ConnectToServer
        {
            get { return _connectToServer; }
            set { _connectToServer = value; }
        }

        public ConnectionState EnvironmentConnectionState
        {
            get { return _environmentConnectionState; }
            internal set { _environmentConnectionState = value; }
        }

        /// <summary>
        /// Reads the live inherited connection, so it can disagree with EnvironmentConnectionState,
        /// which changes only in Connect, Disconnect or through its internal setter.
        /// </summary>
        public bool IsConnected
        {
            get { return Connection != null && Connection.IsConnected; }
        }

        /// <summary>
        /// Returns true whenever nothing is thrown, even if Open leaves the connection closed; in
        /// that case the state stays Closed rather than Online, so check the state or IsConnected,
        /// not only the return value.
        /// </summary>
        internal bool Connect()
        {
            try
            {
                // Reset first so that no path out of this method leaves a stale Online from an
                // earlier connection.
                _environmentConnectionState = ConnectionState.Closed;
                CreateConnection();
                // Open is called only when the connection reports that it is not connected.
                if (!Connection.IsConnected)
                {
                    Connection.Open(_connectionString);
                }
                // Checked again because Open may return without connecting; only a confirmed
                // connection sets Online.
                if (Connection.IsConnected)
                {
                    _environmentConnectionState = ConnectionState.Online;
                }
                return true;
            }
            catch (SocketException ex)
            {
                // Network-level socket failures map to Closed before the exception is rethrown.
                _environmentConnectionState = ConnectionState.Closed;
                throw ex;
            }
            catch (AuthenticationException ex)
            {
                // Authentication failures map to AuthenticationRequired, which lets a caller tell
                // a credentials problem from a network one.
                _environmentConnectionState = ConnectionState.AuthenticationRequired;
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception maps to HasErrors; this general catch must stay last,
                // because C# rejects a catch for a derived type placed after a catch for
                // Exception.
                _environmentConnectionState = ConnectionState.HasErrors;
                throw ex;
            }
        }

        /// <summary>
        /// Never throws: success sets Closed and returns true, while a failed Close marks the state
        /// Broken and returns false.
        /// </summary>
        internal bool Disconnect()
        {
            try
            {
                Connection.Close();
                _environmentConnectionState = ConnectionState.Closed;
                return true;
            }
            catch (Exception)
            {
                _environmentConnectionState = ConnectionState.Broken;
                return false;
            }
        }


        /// <summary>
        /// In this class, Online follows a confirmed open; Closed is the initial value and also
        /// follows a close or a socket error; Broken follows a failed close; HasErrors and
        /// AuthenticationRequired follow other failed connects.
        /// </summary>
        public enum ConnectionState
        {
            Online,

            Broken,

            HasErrors,

            Closed,

            AuthenticationRequired
        }

        /// <summary>
        /// Built from resource strings, not from the server: the keys are fixed identifiers and the
        /// values are the localized display text.
        /// </summary>
        public Dictionary<string, string> GetSystemManagementNames()
        {
            return new Dictionary<string, string>
            {
                {"SystemAction_ReadOnly", Resources.Action_ReadOnly},
                {"SystemAction_Modify", Resources.Action_Modify}
            };
        }

        /// <summary>
        /// Same two display strings as GetSystemManagementNames, keyed with the object prefix
        /// instead.
        /// </summary>
        public Dictionary<string, string> GetObjectManagementNames()
        {
            return new Dictionary<string, string>
            {
                {"ObjectAction_ReadOnly", Resources.Action_ReadOnly},
                {"ObjectAction_Modify", Resources.Action_Modify}
            };
        }

        /// <summary>
        /// Forwards the action table and object id to the service method of the same name and
        /// returns its table; a null result passes through, while a result of another type throws
        /// InvalidCastException.
        /// </summary>
        public DataTable GetObjectUserMappings(DataTable dtActions, string objectId)
        {
            try
            {
                return (DataTable) RemoteSessionCall(_cHostName, "GetObjectUserMappings", dtActions, objectId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetObjectRoleMappings(DataTable dtActions, string objectId)
        {
            try
            {
                return (DataTable) RemoteSessionCall(_cHostName, "GetObjectRoleMappings", dtActions, objectId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Save methods unbox the service's boolean result, so a null result would throw
        /// NullReferenceException at the cast.
        /// </summary>
        public bool SaveApplicationRoleMappings(DataTable dtActions, string objectId)
        {
            try
            {
                return (bool) RemoteSessionCall(_cHostName, "SaveApplicationRoleMappings", dtActions, objectId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool SaveObjectRoleMappings(DataTable dtActions, string objectId)
        {
            try
            {
                return (bool) RemoteSessionCall(_cHostName, "SaveObjectRoleMappings", dtActions, objectId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like GetApplicationRoleMappings and GetApplicationUserMappings, this call forwards only
        /// the action table, with no object id.
        /// </summary>
        public bool SaveApplicationUserMappings(DataTable dtActions)
        {
            try
            {
                return (bool) RemoteSessionCall(_cHostName, "SaveApplicationUserMappings", dtActions);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool SaveObjectUserMappings(DataTable dtActions, string objectId)
        {
            try
            {
                return (bool) RemoteSessionCall(_cHostName, "SaveObjectUserMappings", dtActions, objectId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetApplicationRoleMappings(DataTable dtActions)
        {
            try
            {
                return (DataTable) RemoteSessionCall(_cHostName, "GetApplicationRoleMappings", dtActions);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetApplicationUserMappings(DataTable dtActions)
        {
            try
            {
                return (DataTable) RemoteSessionCall(_cHostName, "GetApplicationUserMappings", dtActions);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the limit only when it is positive: 5 is forwarded, while null, 0 or -3 make the
        /// call with a null argument array.
        /// </summary>
        public List<ServerUpdate> GetServerUpdateHistoryInfo(int? maxResults)
        {
            if (maxResults.HasValue && maxResults.Value > 0)
            {
                return (List<ServerUpdate>) RemoteSessionCall(_cHostName, "GetServerUpdateHistoryInfo", new object[] {maxResults});
            }
            return (List<ServerUpdate>) RemoteSessionCall(_cHostName, "GetServerUpdateHistoryInfo", null);
        }

        /// <summary>
        /// The guard differs from GetServerUpdateHistoryInfo: any non-zero value, negative ones
        /// included, is forwarded, so -3 reaches the service here but not there.
        /// </summary>
        public List<ServerUpdate> GetServerUpdateHistoryInfoFiltered(int? maxResults)
        {
            if (maxResults.HasValue && maxResults.Value != 0)
            {
                return (List<ServerUpdate>) RemoteSessionCall(_cHostName, "GetServerUpdateHistoryInfoFiltered", new object[] {maxResults});
            }
            return (List<ServerUpdate>) RemoteSessionCall(_cHostName, "GetServerUpdateHistoryInfoFiltered", null);
        }

        public AutoDiscoverResponse GetAutoDiscoverServerInfo()
        {
            try
            {
                // Returns typed objects; GetAutoDiscoverServerInfoAsJson calls the service's
                // separate JSON method and returns its string unparsed.
                return (AutoDiscoverResponse) RemoteSessionCall(_cHostName, "GetAutoDiscoverServerInfo");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public OAuthResourceInfo GetOAuthResourceForAad()
        {
            try
            {
                // The remote method name is GetAuthResourceForAad, which differs from this
                // wrapper's own name, so a rename on either side must keep this string in step.
                return (OAuthResourceInfo) RemoteSessionCall(_cHostName, "GetAuthResourceForAad");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetAutoDiscoverServerInfoAsJson()
        {
            try
            {
                return (string) RemoteSessionCall(_cHostName, "GetAutoDiscoverServerInfoAsJson");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

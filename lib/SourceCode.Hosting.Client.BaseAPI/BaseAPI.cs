using System;

namespace SourceCode.Hosting.Client.BaseAPI
{
    /// <summary>
    /// Base of every host server client: owns one connection and forwards calls to a hosted
    /// server on the host named by the connection string.
    /// </summary>
    public class BaseAPI
    {
        public BaseAPIConnection Connection { get; set; }

        public BaseAPIConnection CreateConnection()
        {
            Connection = new BaseAPIConnection();
            return Connection;
        }

        public void DeleteConnection()
        {
            if (Connection != null)
            {
                Connection.Dispose();
            }
            Connection = null;
        }

        /// <summary>
        /// Calls <paramref name="methodName"/> of the hosted server <paramref name="serverName"/>
        /// with the given arguments and returns its result; a server-side exception is rethrown.
        /// </summary>
        protected internal object RemoteSessionCall(string serverName, string methodName, params object[] args)
        {
            if (Connection == null || !Connection.IsConnected)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            return Connection.Call(serverName, methodName, args ?? new object[0]);
        }
    }
}

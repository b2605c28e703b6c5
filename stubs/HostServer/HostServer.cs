// Stands in for the host server: a TCP listener on loopback that answers the client API calls
// (BaseAPI.RemoteSessionCall) from the hosted servers of this assembly and the data they hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using SourceCode.Hosting.Client.BaseAPI;

namespace HostServer
{
    /// <summary>Marks a class of this assembly as the hosted server answering calls sent to Name.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HostedServerAttribute : Attribute
    {
        public HostedServerAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>One client connection: who opened it and with which connection string.</summary>
    public class Session
    {
        [ThreadStatic]
        private static Session _current;

        public static Session Current { get { return _current; } internal set { _current = value; } }

        public SCConnectionStringBuilder ConnectionString { get; internal set; }

        /// <summary>The user the session runs as: the login of the connection string, else the process user.</summary>
        public string UserName
        {
            get
            {
                if (ConnectionString == null || ConnectionString.Integrated || string.IsNullOrEmpty(ConnectionString.UserID))
                    return Environment.UserName;
                return ConnectionString.UserID;
            }
        }

        /// <summary>Per-session values a hosted server keeps (an impersonated user, for example).</summary>
        public Dictionary<string, object> Items { get; } = new Dictionary<string, object>();
    }

    /// <summary>
    /// The stand-in host server. Start(port) listens on 127.0.0.1; each hosted server class (see
    /// HostedServerAttribute) gets one instance per HostServer, sharing the Store.
    /// </summary>
    public sealed class HostServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Dictionary<string, object> _servers = new Dictionary<string, object>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private WorkflowProtocol _workflow;
        private volatile bool _stopped;

        private HostServer(int port)
        {
            Store = new Store();
            foreach (var type in typeof(HostServer).Assembly.GetTypes())
            {
                var attribute = type.GetCustomAttribute<HostedServerAttribute>();
                if (attribute != null)
                    _servers[attribute.Name] = Activator.CreateInstance(type, this);
            }
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public Store Store { get; private set; }
        public int Port { get; private set; }

        /// <summary>The port of the workflow server's own protocol (see WorkflowProtocol).</summary>
        public int WorkflowPort { get { return _workflow.Port; } }

        public IEnumerable<string> HostedServers
        {
            get { return _servers.Keys.Where(k => k.Length > 0); }
        }

        /// <summary>
        /// Starts listening on 127.0.0.1:port (0 picks a free port, see Port), and for the workflow
        /// server's protocol on 127.0.0.1:workflowPort (see WorkflowPort).
        /// </summary>
        public static HostServer Start(int port, int workflowPort = 0)
        {
            var server = new HostServer(port);
            server._listener.Start();
            server.Port = ((IPEndPoint)server._listener.LocalEndpoint).Port;
            server._workflow = new WorkflowProtocol(server.Store.Workflow, server.Store, workflowPort);
            server._workflow.Start();
            new Thread(server.AcceptLoop) { IsBackground = true, Name = "HostServer accept" }.Start();
            return server;
        }

        private void AcceptLoop()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                lock (_clients) _clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true, Name = "HostServer session" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            Session.Current = new Session();
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    while (!_stopped)
                    {
                        var request = (object[])BaseAPIConnection.ReadMessage(stream);
                        if (request == null) break;
                        object[] answer;
                        try
                        {
                            answer = new object[] { true, Dispatch((string)request[0], (string)request[1], (object[])request[2]) };
                        }
                        catch (Exception ex)
                        {
                            var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                            answer = new object[] { false, inner };
                        }
                        BaseAPIConnection.WriteMessage(stream, answer);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (_clients) _clients.Remove(client);
            }
        }

        private object Dispatch(string serverName, string methodName, object[] args)
        {
            object target;
            if (!_servers.TryGetValue(serverName ?? string.Empty, out target))
                throw new InvalidOperationException(string.Format("The host server does not host '{0}'.", serverName));
            var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == methodName && Matches(m.GetParameters(), args));
            if (method == null)
                throw new MissingMethodException(serverName, methodName);
            lock (Store)
            {
                return method.Invoke(target, args);
            }
        }

        private static bool Matches(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length) return false;
            for (int i = 0; i < args.Length; i++)
            {
                var type = parameters[i].ParameterType;
                if (args[i] == null ? type.IsValueType && Nullable.GetUnderlyingType(type) == null : !type.IsInstanceOfType(args[i]))
                    return false;
            }
            return true;
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            _workflow.Dispose();
            lock (_clients)
            {
                foreach (var client in _clients.ToArray())
                    client.Close();
            }
        }
    }

    /// <summary>The host's own calls: opening and authenticating a session, listing hosted servers.</summary>
    [HostedServer("")]
    internal class HostManagement
    {
        private readonly HostServer _host;

        public HostManagement(HostServer host)
        {
            _host = host;
        }

        public bool Open(string connectionString)
        {
            return Authenticate(connectionString);
        }

        public bool Authenticate(string connectionString)
        {
            var builder = new SCConnectionStringBuilder(connectionString);
            Session.Current.ConnectionString = builder;
            if (!string.IsNullOrEmpty(builder.SecurityLabelName))
                _host.Store.SecurityLabels.Add(builder.SecurityLabelName);
            return true;
        }

        public string[] ListHostedServers()
        {
            return _host.HostedServers.ToArray();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SourceCode.Workflow.Runtime;

namespace SourceCode.Workflow.Client
{
    /// <summary>What a message to the workflow server asks for; the server checks the caller's rights by it.</summary>
    public enum MessageType
    {
        Request = 1,
        Admin = 2,
        Update = 3,
        Security = 4
    }

    /// <summary>Where and as whom to connect to the workflow server.</summary>
    public class ConnectionSetup
    {
        public enum ParamKeys
        {
            Host,
            Port,
            Integrated,
            UserID,
            Password,
            WindowsDomain,
            SecurityLabelName
        }

        public const int DefaultPort = 5252;

        public Dictionary<ParamKeys, string> ConnectionParameters { get; } = new Dictionary<ParamKeys, string>();

        /// <summary>"Key=Value;..." over the parameters; setting it sets the keys it names.</summary>
        public string ConnectionString
        {
            get { return string.Join(";", ConnectionParameters.Select(p => p.Key + "=" + p.Value)); }
            set
            {
                foreach (var pair in (value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = pair.Split(new[] { '=' }, 2);
                    ParamKeys key;
                    if (parts.Length == 2 && Enum.TryParse(parts[0].Trim(), true, out key))
                        ConnectionParameters[key] = parts[1].Trim();
                }
            }
        }
    }

    /// <summary>
    /// A connection to the workflow server. A call is framed as its length, the message type and
    /// the archive; the answer as a status byte (0 ok, 1 failed), its length and the archive (or
    /// the server's error message).
    /// </summary>
    public class InternalConnection
    {
        private TcpClient _client;
        private Stream _stream;
        private Dictionary<ConnectionSetup.ParamKeys, string> _parameters;

        /// <summary>The protocol version of the server, known once authenticated.</summary>
        public int Version { get; private set; }

        public void Connect(Dictionary<ConnectionSetup.ParamKeys, string> parameters)
        {
            _parameters = new Dictionary<ConnectionSetup.ParamKeys, string>(parameters);
            string host, port;
            parameters.TryGetValue(ConnectionSetup.ParamKeys.Host, out host);
            parameters.TryGetValue(ConnectionSetup.ParamKeys.Port, out port);
            var client = new TcpClient();
            try
            {
                if (string.IsNullOrEmpty(host) || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                    client.Connect(IPAddress.Loopback, string.IsNullOrEmpty(port) ? ConnectionSetup.DefaultPort : int.Parse(port));
                else
                    client.Connect(host, string.IsNullOrEmpty(port) ? ConnectionSetup.DefaultPort : int.Parse(port));
            }
            catch
            {
                client.Close();
                throw;
            }
            _client = client;
            _stream = client.GetStream();
        }

        /// <summary>Logs on as the connection's user (UserID, with its domain) or, integrated, as the process user.</summary>
        public void Authenticate()
        {
            string user, domain, password, integrated;
            _parameters.TryGetValue(ConnectionSetup.ParamKeys.UserID, out user);
            _parameters.TryGetValue(ConnectionSetup.ParamKeys.WindowsDomain, out domain);
            _parameters.TryGetValue(ConnectionSetup.ParamKeys.Password, out password);
            _parameters.TryGetValue(ConnectionSetup.ParamKeys.Integrated, out integrated);
            if (string.IsNullOrEmpty(user) || string.Equals(integrated, "true", StringComparison.OrdinalIgnoreCase))
                user = Environment.UserName;
            else if (!string.IsNullOrEmpty(domain))
                user = domain + "\\" + user;
            var archive = new ArchiveX();
            archive.AddString("Authenticate");
            archive.AddString(user);
            archive.AddString(password ?? string.Empty);
            archive.Update();
            Version = Call(archive, MessageType.Request).GetVersion();
        }

        public ArchiveX Call(ArchiveX archive, MessageType type)
        {
            if (_stream == null)
                throw new InvalidOperationException("The connection is not open.");
            var body = archive.ToBytes();
            var writer = new BinaryWriter(_stream);
            writer.Write(body.Length);
            writer.Write((byte)type);
            writer.Write(body);
            writer.Flush();
            var reader = new BinaryReader(_stream);
            var status = reader.ReadByte();
            var answer = reader.ReadBytes(reader.ReadInt32());
            if (status != 0)
                throw new Exception(Encoding.UTF8.GetString(answer));
            return ArchiveX.FromBytes(answer);
        }

        public void Close()
        {
            if (_client != null)
                _client.Close();
            _client = null;
            _stream = null;
        }
    }
}

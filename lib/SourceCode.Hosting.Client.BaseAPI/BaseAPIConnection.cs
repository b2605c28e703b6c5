using System;
using System.Data.SqlTypes;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SourceCode.Hosting.Client.BaseAPI
{
    /// <summary>
    /// One TCP session with the host server. Each call is a length-prefixed binary-serialized
    /// object[] { server, method, args }; the answer is object[] { ok, result-or-exception }.
    /// </summary>
    public class BaseAPIConnection : IDisposable
    {
        public const uint DefaultPort = 5555;
        private TcpClient _client;
        private Stream _stream;
        private readonly object _sync = new object();

        public bool IsConnected
        {
            get { return _client != null && _client.Connected; }
        }

        public string ConnectionString { get; private set; }

        public bool Open(string connectionString)
        {
            var builder = new SCConnectionStringBuilder(connectionString);
            var host = string.IsNullOrEmpty(builder.Host) ? "localhost" : builder.Host;
            var port = builder.Port == 0 ? DefaultPort : builder.Port;
            var client = new TcpClient();
            try
            {
                if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                    client.Connect(IPAddress.Loopback, (int)port);
                else
                    client.Connect(host, (int)port);
            }
            catch
            {
                client.Close();
                throw;
            }
            _client = client;
            _stream = client.GetStream();
            ConnectionString = connectionString;
            try
            {
                Call(string.Empty, "Open", new object[] { connectionString });
            }
            catch
            {
                Close();
                throw;
            }
            return true;
        }

        /// <summary>Authenticates the session again with another connection string (a security label, for example).</summary>
        public void Authenticate(string connectionString)
        {
            Call(string.Empty, "Authenticate", new object[] { connectionString });
        }

        public void Close()
        {
            if (_client != null)
            {
                _client.Close();
                _client = null;
                _stream = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        internal object Call(string serverName, string methodName, object[] args)
        {
            lock (_sync)
            {
                if (_stream == null)
                    throw new InvalidOperationException("The connection is not open.");
                WriteMessage(_stream, new object[] { serverName, methodName, args });
                var answer = (object[])ReadMessage(_stream);
                if ((bool)answer[0])
                    return answer[1];
                throw (Exception)answer[1];
            }
        }

        /// <summary>Writes one length-prefixed binary-serialized message; shared with the host server.</summary>
        public static void WriteMessage(Stream stream, object message)
        {
            using (var buffer = new MemoryStream())
            {
                Formatter().Serialize(buffer, message);
                var length = BitConverter.GetBytes((int)buffer.Length);
                stream.Write(length, 0, 4);
                buffer.Position = 0;
                buffer.CopyTo(stream);
                stream.Flush();
            }
        }

        /// <summary>Reads one message written by <see cref="WriteMessage"/>; null when the peer closed the stream.</summary>
        public static object ReadMessage(Stream stream)
        {
            var length = ReadExactly(stream, 4);
            if (length == null)
                return null;
            var body = ReadExactly(stream, BitConverter.ToInt32(length, 0));
            if (body == null)
                throw new IOException("The connection was closed in the middle of a message.");
            using (var buffer = new MemoryStream(body))
            {
                return Formatter().Deserialize(buffer);
            }
        }

        /// <summary>SqlBytes travel as their bytes (Mono cannot binary-serialize SqlBytes itself).</summary>
        private static BinaryFormatter Formatter()
        {
            var selector = new SurrogateSelector();
            selector.AddSurrogate(typeof(SqlBytes), new StreamingContext(StreamingContextStates.All), new SqlBytesSurrogate());
            return new BinaryFormatter { SurrogateSelector = selector };
        }

        private sealed class SqlBytesSurrogate : ISerializationSurrogate
        {
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                var bytes = (SqlBytes)obj;
                info.AddValue("Value", bytes.IsNull ? null : bytes.Value);
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                var value = (byte[])info.GetValue("Value", typeof(byte[]));
                return value == null ? SqlBytes.Null : new SqlBytes(value);
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(data, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return data;
        }
    }
}

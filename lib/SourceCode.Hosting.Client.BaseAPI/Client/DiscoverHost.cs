using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SourceCode.Hosting.Client
{
    /// <summary>
    /// Finds host servers on the network: broadcasts a discovery request on a UDP port and
    /// collects the "server|port" answers that arrive within the timeout.
    /// </summary>
    public static class DiscoverHost
    {
        public const string Request = "DISCOVER HOSTSERVER";

        public static List<string> Seek(int port, int timeoutMilliseconds)
        {
            var found = new List<string>();
            using (var udp = new UdpClient { EnableBroadcast = true })
            {
                var request = Encoding.UTF8.GetBytes(Request);
                udp.Send(request, request.Length, new IPEndPoint(IPAddress.Broadcast, port));
                var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
                while (DateTime.UtcNow < deadline)
                {
                    udp.Client.ReceiveTimeout = Math.Max(1, (int)(deadline - DateTime.UtcNow).TotalMilliseconds);
                    try
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var answer = Encoding.UTF8.GetString(udp.Receive(ref from));
                        if (answer.Contains("|") && !found.Contains(answer))
                            found.Add(answer);
                    }
                    catch (SocketException)
                    {
                        break;
                    }
                }
            }
            return found;
        }
    }
}

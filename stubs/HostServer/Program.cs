// Stands in for the host server process: serves the hosted servers of this folder on loopback.
using System;
using System.Threading;

namespace HostServer
{
    internal static class Program
    {
        /// <summary>HostServer.exe [port]: listens on 127.0.0.1 (port 5555 by default, 0 for a free one) until killed.</summary>
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5555;
            using (var server = HostServer.Start(port))
            {
                Console.WriteLine("HostServer listening on 127.0.0.1:{0}", server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}

// Stands in for the host server process: serves the hosted servers of this folder on loopback.
using System;
using System.Threading;

namespace HostServer
{
    internal static class Program
    {
        /// <summary>
        /// HostServer.exe [port [workflowPort [data.xml]]]: listens on 127.0.0.1 (port 5555 and, for
        /// the workflow server's protocol, 5252 by default; 0 for a free one) until killed, starting
        /// with what the data file holds (see StartingData).
        /// </summary>
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5555;
            int workflowPort = args.Length > 1 ? int.Parse(args[1]) : 5252;
            using (var server = HostServer.Start(port, workflowPort))
            {
                if (args.Length > 2)
                    StartingData.Load(server, args[2]);
                Console.WriteLine("HostServer listening on 127.0.0.1:{0}, workflow server on 127.0.0.1:{1}", server.Port, server.WorkflowPort);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}

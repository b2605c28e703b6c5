// Does a web server's part for the project's ASP.NET pages and web services (Debian's xsp4 does not
// start on this Mono): each application folder is copied, with this program in its bin, to a
// temporary folder and served from there as an ASP.NET application (System.Web.Hosting.ApplicationHost,
// as stubs/ManagementPortal hosts its console) behind one HttpListener on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebServer
{
    /// <summary>An ASP.NET application in its own application domain, running the requests it is handed.</summary>
    public class Application : MarshalByRefObject, IDisposable
    {
        /// <summary>Serves a copy of the folder at the virtual path, as an application of the type (this class or one derived from it).</summary>
        public static Application Create(Type type, string folder, string virtualPath)
        {
            string copy = Path.Combine(Path.GetTempPath(), "WebServer-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(copy, file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(Path.Combine(copy, "bin"));
            foreach (Assembly assembly in new[] { typeof(Application).Assembly, type.Assembly })
                File.Copy(assembly.Location, Path.Combine(copy, "bin", Path.GetFileName(assembly.Location)), true);
            return (Application)ApplicationHost.CreateApplicationHost(type, virtualPath, copy);
        }

        /// <summary>Gives the SharePoint server object model of this application the site at siteUrl, from its site file.</summary>
        public void LoadSite(string siteUrl, string siteFile)
        {
            Microsoft.SharePoint.SPSite.Load(siteUrl, siteFile);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>Runs one request for the URL through the ASP.NET pipeline and gives the response's status, headers and body.</summary>
        public byte[] Process(string verb, string url, string[][] headers, byte[] body, out int status, out string[][] responseHeaders)
        {
            Request request = new Request(new Uri(url), verb, headers, body);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            status = request.Status;
            responseHeaders = request.ResponseHeaders.ToArray();
            return request.Body.ToArray();
        }

        public void Dispose()
        {
            Directory.Delete(HttpRuntime.AppDomainAppPath, true);
        }
    }

    /// <summary>A request as the listener received it, and the response ASP.NET sends for it.</summary>
    internal class Request : SimpleWorkerRequest
    {
        private readonly Uri _url;
        private readonly string _verb;
        private readonly string[][] _headers;
        private readonly byte[] _body;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public readonly List<string[]> ResponseHeaders = new List<string[]>();
        public readonly MemoryStream Body = new MemoryStream();
        public int Status = 200;

        public Request(Uri url, string verb, string[][] headers, byte[] body)
            : base(url.AbsolutePath.Substring(HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/').Length).TrimStart('/'), url.Query.TrimStart('?'), TextWriter.Null)
        {
            _url = url;
            _verb = verb;
            _headers = headers;
            _body = body ?? new byte[0];
        }

        public override string GetHttpVerbName() { return _verb; }
        public override string GetServerName() { return _url.Host; }
        public override int GetLocalPort() { return _url.Port; }
        public override string GetKnownRequestHeader(int index)
        {
            string name = GetKnownRequestHeaderName(index);
            if (index == HeaderContentLength) return _body.Length.ToString();
            if (index == HeaderHost) return _url.Authority;
            return _headers.Where(h => string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase)).Select(h => h[1]).FirstOrDefault();
        }
        public override string[][] GetUnknownRequestHeaders() { return _headers.Where(h => GetKnownRequestHeaderIndex(h[0]) < 0).ToArray(); }
        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { ResponseHeaders.Add(new[] { GetKnownResponseHeaderName(index), value }); }
        public override void SendUnknownResponseHeader(string name, string value) { ResponseHeaders.Add(new[] { name, value }); }
        public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            byte[] data = File.ReadAllBytes(filename);
            Body.Write(data, (int)offset, length < 0 ? data.Length - (int)offset : (int)length);
        }
        public override void EndOfRequest() { Done.Set(); }
    }

    internal static class Program
    {
        /// <summary>
        /// WebServer.exe [url [siteUrl [siteFile]]]: listens on url (http://127.0.0.1:8081/) and serves
        /// 061's _layouts pages and the process data services of 033 (/SP15) and 074 (/SA), from the
        /// repository root. Given a SharePoint site's address, the pages are served as that site's own
        /// (their requests carry its address), as one web front end serves a site's _layouts pages and
        /// its _vti_bin services; given its site file too, the pages' server object model holds its content.
        /// </summary>
        private static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8081/", site = args.Length > 1 ? args[1] : null;
            string[] folders = { "/_layouts=SourceCode.SharePoint.Workflow.WebControls/site", "/SP15=SourceCode.WebDesigner.Process.SP15/site", "/SA=SourceCode.WebDesigner.Process.SA/site" };
            Dictionary<string, Application> applications = folders.Select(f => f.Split('='))
                .ToDictionary(f => f[0], f => Application.Create(typeof(Application), Path.GetFullPath(f[1]), f[0]), StringComparer.OrdinalIgnoreCase);
            if (args.Length > 2)
                applications["/_layouts"].LoadSite(site, Path.GetFullPath(args[2]));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine("Web server listening on " + url + ", serving " + string.Join(", ", folders) + " until stopped");
            ThreadPool.QueueUserWorkItem(_ =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    // A thread of its own for each request: on Mono the thread abort of a page's Response.End
                    // (a redirect) can come again on the thread's next request, as an empty 500.
                    new Thread(() => Serve(applications, site, context)).Start();
                }
            });
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void Serve(Dictionary<string, Application> applications, string site, HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                string path = request.Url.AbsolutePath;
                string application = applications.Keys.FirstOrDefault(v => path.StartsWith(v + "/", StringComparison.OrdinalIgnoreCase));
                if (application == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] body;
                using (MemoryStream input = new MemoryStream())
                {
                    request.InputStream.CopyTo(input);
                    body = input.ToArray();
                }
                string requestUrl = site == null ? request.Url.AbsoluteUri : site.TrimEnd('/') + request.Url.PathAndQuery;
                int status;
                string[][] headers;
                byte[] answer = applications[application].Process(request.HttpMethod, requestUrl, request.Headers.AllKeys.Select(k => new[] { k, request.Headers[k] }).ToArray(), body, out status, out headers);
                response.StatusCode = status;
                foreach (string[] header in headers.Where(h => !WebHeaderCollection.IsRestricted(h[0], true)))
                    response.AddHeader(header[0], header[1]);
                response.ContentLength64 = answer.Length;
                response.OutputStream.Write(answer, 0, answer.Length);
            }
            catch (Exception ex)
            {
                response.StatusCode = 500;
                Console.Error.WriteLine(ex);
            }
            finally
            {
                response.Close();
            }
        }
    }
}

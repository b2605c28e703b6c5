using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;
using SourceCode.WebDesigner.Process;
using Xunit;

namespace SourceCode.Tests
{
    public class Part074ProcessSATests
    {
        /// <summary>
        /// Serves a copy of a part's site folder (its .asmx and bin) as an ASP.NET application in
        /// this process, as stubs/ManagementPortal hosts its console (ApplicationHost), and runs
        /// SOAP requests through the ASP.NET pipeline (HttpRuntime).
        /// </summary>
        public class Site : MarshalByRefObject, IDisposable
        {
            internal static Site Serve(string part, [CallerFilePath] string source = "")
            {
                string site = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(source))), part, "site");
                string folder = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(folder, "bin"));
                foreach (string file in Directory.GetFiles(site).Concat(Directory.GetFiles(Path.Combine(site, "bin"))).Append(typeof(Site).Assembly.Location))
                    File.Copy(file, Path.Combine(folder, file.EndsWith(".dll") ? "bin" : "", Path.GetFileName(file)));
                return (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", folder);
            }

            /// <summary>Posts a SOAP 1.1 call of the method to the page and gives the method's response element.</summary>
            public string Call(string page, string method, string parameters)
            {
                byte[] body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + method
                    + " xmlns=\"http://tempuri.org/\">" + parameters + "</" + method + "></soap:Body></soap:Envelope>");
                var output = new StringWriter();
                HttpRuntime.ProcessRequest(new SoapRequest(page, "\"http://tempuri.org/" + method + "\"", body, output));
                return XDocument.Parse(output.ToString()).Descendants(XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/")).Single().Elements().Single().ToString();
            }

            public void Dispose() => Directory.Delete(HttpRuntime.AppDomainAppPath, true);

            private class SoapRequest : SimpleWorkerRequest
            {
                private readonly string action;
                private readonly byte[] body;

                public SoapRequest(string page, string action, byte[] body, TextWriter output) : base(page, "", output)
                {
                    this.action = action;
                    this.body = body;
                }

                public override string GetHttpVerbName() => "POST";
                public override string GetKnownRequestHeader(int index) =>
                    index == HeaderContentType ? "text/xml; charset=utf-8" : index == HeaderContentLength ? body.Length.ToString() : base.GetKnownRequestHeader(index);
                public override string[][] GetUnknownRequestHeaders() => new[] { new[] { "SOAPAction", action } };
                public override byte[] GetPreloadedEntityBody() => body;
                public override bool IsEntireEntityBodyIsPreloaded() => true;
            }
        }

        static ProcessDataField Field(string name, string type, string value) => new ProcessDataField { Name = name, DataType = type, Value = value };

        [Fact]
        public void SAEndpointKeepsTheDataFieldsOfAProcess()
        {
            using (Site site = Site.Serve("074_SourceCodeWebDesignerProcessSA"))
            {
                site.Call("ProcessDataService.asmx", "SaveProcessDataField", "<processName>Leave074</processName><field><Name>Days</Name><DataType>Integer</DataType><Value>3</Value></field>");

                XElement answer = XElement.Parse(site.Call("ProcessDataService.asmx", "GetProcessData", "<processName>leave074</processName>"));
                Assert.Equal(new[] { "Days", "Integer", "3" }, answer.Descendants().Single(e => e.Name.LocalName == "ProcessDataField").Elements().Select(e => e.Value));
            }
        }

        [Fact]
        public void SavingAFieldOfTheSameNameReplacesIt()
        {
            var service = new SourceCode.WebDesigner.Process.SA.ProcessDataService();
            service.SaveProcessDataField("Replace074", Field("Days", "Integer", "3"));
            service.SaveProcessDataField("Replace074", Field("Reason", "String", ""));
            service.SaveProcessDataField("Replace074", Field("DAYS", "Decimal", "2.5"));

            Assert.Equal(new[] { "DAYS:2.5", "Reason:" }, service.GetProcessData("Replace074").Select(f => f.Name + ":" + f.Value).OrderBy(s => s));
        }

        [Fact]
        public void DeletingReportsWhetherTheFieldWasThere()
        {
            var service = new SourceCode.WebDesigner.Process.SA.ProcessDataService();
            service.SaveProcessDataField("Delete074", Field("Days", "Integer", "3"));

            Assert.True(service.DeleteProcessDataField("Delete074", "days"));
            Assert.False(service.DeleteProcessDataField("Delete074", "days"));
            Assert.False(service.DeleteProcessDataField("Unknown074", "days"));
            Assert.Empty(service.GetProcessData("Delete074"));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void AFieldWithoutANameIsRefused(string name)
        {
            var service = new SourceCode.WebDesigner.Process.SA.ProcessDataService();
            Assert.Throws<ArgumentException>(() => service.SaveProcessDataField("Unnamed074", Field(name, "String", "x")));
            Assert.Empty(service.GetProcessData("Unnamed074"));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SourceCode.WebDesigner.Process;
using Xunit;

namespace SourceCode.Tests
{
    public class Part074ProcessSATests
    {
        /// <summary>A part's site folder (its .asmx and bin), served as stubs/WebServer serves it.</summary>
        internal static WebServer.Application Serve(string part)
        {
            return WebServer.Application.Create(typeof(WebServer.Application), Path.Combine(Part061SharePointWorkflowWebControlsTests.Root(), part, "site"), "/");
        }

        /// <summary>Posts a SOAP 1.1 call of the method to the site's service and gives the method's response element.</summary>
        internal static string Call(WebServer.Application site, string method, string parameters)
        {
            byte[] body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + method
                + " xmlns=\"http://tempuri.org/\">" + parameters + "</" + method + "></soap:Body></soap:Envelope>");
            string[][] headers = { new[] { "Content-Type", "text/xml; charset=utf-8" }, new[] { "SOAPAction", "\"http://tempuri.org/" + method + "\"" } };
            byte[] answer = site.Process("POST", "http://127.0.0.1/ProcessDataService.asmx", headers, body, out int status, out headers);
            return XDocument.Parse(Encoding.UTF8.GetString(answer)).Descendants(XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/")).Single().Elements().Single().ToString();
        }

        static ProcessDataField Field(string name, string type, string value) => new ProcessDataField { Name = name, DataType = type, Value = value };

        [Fact]
        public void SAEndpointKeepsTheDataFieldsOfAProcess()
        {
            using (WebServer.Application site = Serve("SourceCode.WebDesigner.Process.SA"))
            {
                Call(site, "SaveProcessDataField", "<processName>Leave074</processName><field><Name>Days</Name><DataType>Integer</DataType><Value>3</Value></field>");

                XElement answer = XElement.Parse(Call(site, "GetProcessData", "<processName>leave074</processName>"));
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

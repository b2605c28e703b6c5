using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SourceCode.Tests
{
    public class Part033ProcessSP15Tests
    {
        [Fact]
        public void SP15EndpointKeepsTheDataFieldsOfAProcess()
        {
            using (WebServer.Application site = Part074ProcessSATests.Serve("SourceCode.WebDesigner.Process.SP15"))
            {
                Part074ProcessSATests.Call(site, "SaveProcessDataField", "<processName>Expense033</processName><field><Name>Amount</Name><DataType>Decimal</DataType><Value>12.50</Value></field>");

                XElement answer = XElement.Parse(Part074ProcessSATests.Call(site, "GetProcessData", "<processName>Expense033</processName>"));
                Assert.Equal("12.50", answer.Descendants(XName.Get("Value", "http://tempuri.org/")).Single().Value);
            }
        }
    }
}

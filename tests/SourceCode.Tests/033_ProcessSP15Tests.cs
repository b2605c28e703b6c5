using SourceCode.WebDesigner.Process;
using Xunit;

namespace SourceCode.Tests
{
    public class Part033ProcessSP15Tests
    {
        [Fact]
        public void SP15EndpointKeepsTheDataFieldsOfAProcess()
        {
            ProcessDataService service = Part074ProcessSATests.HostEndpoint("033_SourceCodeWebDesignerProcessSP15");
            Assert.Equal("SourceCode.WebDesigner.Process.SP15.ProcessDataService", service.GetType().FullName);

            service.SaveProcessDataField("Expense033", new ProcessDataField { Name = "Amount", DataType = "Decimal", Value = "12.50" });

            Assert.Equal("12.50", Assert.Single(service.GetProcessData("Expense033")).Value);
        }
    }
}

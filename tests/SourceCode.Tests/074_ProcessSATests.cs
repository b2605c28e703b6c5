using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using SourceCode.WebDesigner.Process;
using Xunit;

namespace SourceCode.Tests
{
    public class Part074ProcessSATests
    {
        /// <summary>
        /// Hosts the class that the part's endpoint file site/ProcessDataService.asmx names, found in
        /// the assemblies of the site's bin folder, as an ASP.NET host would.
        /// </summary>
        internal static ProcessDataService HostEndpoint(string part, [CallerFilePath] string source = "")
        {
            string site = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(source))), part, "site");
            string className = Regex.Match(File.ReadAllText(Path.Combine(site, "ProcessDataService.asmx")), "Class=\"([^\"]+)\"").Groups[1].Value;
            Type type = Directory.GetFiles(Path.Combine(site, "bin"), "*.dll")
                .Select(dll => Type.GetType(className + ", " + Path.GetFileNameWithoutExtension(dll))).Single(t => t != null);
            return (ProcessDataService)Activator.CreateInstance(type);
        }

        static ProcessDataField Field(string name, string type, string value) => new ProcessDataField { Name = name, DataType = type, Value = value };

        [Fact]
        public void SAEndpointKeepsTheDataFieldsOfAProcess()
        {
            ProcessDataService service = HostEndpoint("074_SourceCodeWebDesignerProcessSA");
            Assert.Equal("SourceCode.WebDesigner.Process.SA.ProcessDataService", service.GetType().FullName);

            service.SaveProcessDataField("Leave074", Field("Days", "Integer", "3"));

            ProcessDataField field = Assert.Single(service.GetProcessData("leave074"));
            Assert.Equal(new[] { "Days", "Integer", "3" }, new[] { field.Name, field.DataType, field.Value });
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

using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CSharp;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.DataEvent;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part017DataEventTests
    {
        /// <summary>A transfer step mapping process field Amount to process field Total.</summary>
        static DataEvent Transfer(EventHost host, DataEvent e)
        {
            var amount = new DataField(DataTypes.Integer) { Name = "Amount" };
            var total = new DataField(DataTypes.Integer) { Name = "Total" };
            host.Process.DataFields.Add(amount);
            host.Process.DataFields.Add(total);
            var mapping = new Mapping(e.EventItem) { MappingMode = MappingMode.Standard };
            mapping.Source = new SolriVo(new DataFieldPart(amount) { ValueType = typeof(int) });
            mapping.Destination = new SolriVo(new DataFieldPart(total) { ValueType = typeof(int) });
            e.EventItem.MappingCollection.Add(mapping);
            return e;
        }

        [Fact]
        public void TheMappingsSurviveSaveAndLoadAndBuildIntoTheEventXml()
        {
            var e = new DataEvent();
            using (var host = new EventHost(e))
            {
                Transfer(host, e);

                var item = ((DataEvent)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single()).EventItem;
                var mapping = item.MappingCollection.Cast<Mapping>().Single();
                Assert.Equal(DataEventItem.eAction.TRANSFERDATA, item.Action);
                Assert.Equal("Amount", ((DataFieldPart)mapping.Source.Parts[0]).DataFieldName);

                var build = item.PrepareForBuild();

                Assert.Equal(new[] { "EventItem.cs", "EventItem.mappings.cs" }, item.Extender.CodeFiles.Select(f => f.OriginalFileName));
                Assert.Contains("PerformMapping0", item.Extender.CodeFiles[1].Content);
                var eventXml = BuildConfiguration.Item(build, "EventCode");
                Assert.Contains("MappingCollection", eventXml);
                Assert.Contains("DATAFIELD", eventXml);
            }
        }

        [Fact]
        public void TheGeneratedMappingCodeCompiles()
        {
            var e = new DataEvent();
            using (var host = new EventHost(e))
            {
                Transfer(host, e);
                var code = new CodeFile();
                e.EventItem.GenerateCode(code, false);
                string source = code.Content.Replace("$rootnamespace$", "Generated").Replace("$safeitemname$", "Mappings");
                const string context = "namespace Generated { partial class Mappings { public Context K2 = new Context(); } public class Context { public SourceCode.Framework.Data.ResolverManager ResolverManager; } }";

                var options = new CompilerParameters(new[] { "System.dll", "System.Xml.dll", typeof(SourceCode.Framework.Data.ResolverManager).Assembly.Location }) { GenerateInMemory = true };
                var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source, context);

                Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>()) + "\n" + source);
                Assert.NotNull(results.CompiledAssembly.GetType("Generated.Mappings").GetMethod("PerformMapping0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));

                // The generated nil marker removes an attribute node from its element.
                var xml = new System.Xml.XmlDocument();
                xml.LoadXml("<order id=\"7\" total=\"12\" />");
                Type mappings = results.CompiledAssembly.GetType("Generated.Mappings");
                mappings.GetMethod("AddNilAttribute", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Activator.CreateInstance(mappings), new object[] { xml.DocumentElement.Attributes["total"] });
                Assert.Equal("<order id=\"7\" />", xml.OuterXml);
            }
        }

        [Fact]
        public void AnElementsInnerXmlMappedToAnAttributeIsCopied()
        {
            var e = new DataEvent();
            using (var host = new EventHost(e))
            {
                var order = new XmlField("Order");
                var invoice = new XmlField("Invoice");
                host.Process.XmlFields.Add(order);
                host.Process.XmlFields.Add(invoice);
                e.EventItem.Action = DataEventItem.eAction.MANIPULATEXMLDATA;
                var mapping = new Mapping(e.EventItem) { Source = new SolriVo(new XmlFieldPart(order)), Destination = new SolriVo(new XmlFieldPart(invoice)) };
                mapping.MappingNodes.Add(new MappingNode(mapping)
                {
                    MappingMode = MappingMode.Standard,
                    SourceExtendedXPath = "*[local-name()='order']/*[local-name()='note']",
                    SourceXMLOption = MappingNode.eDataOption.InnerXml,
                    DestinationExtendedXPath = "*[local-name()='invoice']/attribute::*[local-name()='note']",
                    DestinationXMLOption = MappingNode.eDataOption.Value
                });
                e.EventItem.MappingCollection.Add(mapping);
                var code = new CodeFile();
                e.EventItem.GenerateCode(code, false);

                Assert.Contains("destElement.Value = sourceElement.InnerXml;", code.Content);
            }
        }

        [Fact]
        public void ADefinitionMadeForARegisteredWizardClones()
        {
            var definition = new DataEventWizardDefinition(new SourceCode.Configuration.WizardElement()) { IsWizardConfigured = true };

            Assert.True(definition.Clone<DataEventWizardDefinition>().IsWizardConfigured);
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CSharp;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.ReferenceEvent;
using Xunit;

/// <summary>A class a reference step calls (a static field, an instance property and a method).</summary>
public class Part082Counter
{
    public static int Seed;
    public int Total { get; set; }
    public int Add(int value) { return Total += value; }
}

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part082ReferenceEventTests
    {
        static readonly XNamespace Ref = ReferenceEvent.NamespaceUri;

        /// <summary>The steps document inside the resolver XML of the "Steps" setting.</summary>
        static XElement Steps(EventItemBuildData build)
        {
            XElement x = XElement.Parse(BuildConfiguration.Item(build, "Steps"));
            while (x.Name.LocalName != "steps")
                x = XDocument.Parse((x.Descendants().LastOrDefault() ?? x).Value).Root;
            return x;
        }

        static SolriVo Field(Process process, string name)
        {
            var field = process.DataFields[name] ?? new DataField(name, DataTypes.Integer);
            if (field.Container == null)
                process.DataFields.Add(field);
            return new SolriVo(new DataFieldPart(field));
        }

        [Fact]
        public void AMethodStepPickedByReflectionIsSavedLoadedAndWrittenWithItsMappings()
        {
            var e = new ReferenceEvent();
            using (var host = new EventHost(e))
            {
                var step = RuntimeMethodInformation.FromMethodBase(typeof(Part082Counter).GetMethod("Add")).CreateStep(null);
                step.InstanceCall = "counter";
                step.Parameters[0].RetrieveField = Field(host.Process, "Amount");
                step.Parameters.Cast<ReferenceEventParameter>().OfType<ReferenceEventReturnParameter>().Single().StoreField = Field(host.Process, "Result");
                step.BeforeProperties.Cast<ReferenceEventProperty>().Single(p => p.Name == "Seed").RetrieveField = Field(host.Process, "Start");
                step.AfterProperties.Cast<ReferenceEventProperty>().Single(p => p.Name == "Total").StoreInstance = "total";
                e.EventItem.Steps.Add(step);

                var loaded = (ReferenceEvent)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single();
                var build = loaded.EventItem.PrepareForBuild();

                var steps = Steps(build);
                var written = steps.Element(Ref + "step");
                Assert.Equal("1", (string)written.Attribute("paramCount"));
                Assert.Equal("0", (string)written.Attribute("against"));
                Assert.Equal(new[] { "set", "input", "call", "return", "get" }, written.Elements().Select(x => x.Name.LocalName));
                Assert.Equal("Seed", (string)written.Element(Ref + "set").Attribute("name"));
                Assert.Contains("Amount", (string)written.Element(Ref + "input").Element(Ref + "retrieve").Attribute("field"));
                var call = written.Element(Ref + "call");
                Assert.Equal(new[] { "method", "false", "Int32 Add(Int32)" }, new[] { (string)call.Attribute("on"), (string)call.Attribute("static"), (string)call.Attribute("name") });
                Assert.Contains("Result", (string)written.Element(Ref + "return").Element(Ref + "store").Attribute("field"));
                Assert.Contains("tc=\"9\"", (string)written.Element(Ref + "return").Element(Ref + "store").Attribute("field"));
                Assert.Equal("1", (string)written.Element(Ref + "get").Element(Ref + "store").Attribute("instance"));
                Assert.Equal("2", (string)steps.Element(Ref + "meta").Attribute("instanceCount"));
                Assert.Equal("EventItem.cs", loaded.EventItem.Extender.CodeFiles.Single().OriginalFileName);
            }
        }

        [Fact]
        public void AConstructorStepRunsAgainstTheInstanceItCreates()
        {
            var e = new ReferenceEvent();
            using (var host = new EventHost(e))
            {
                var step = RuntimeMethodInformation.FromMethodBase(typeof(Part082Counter).GetConstructor(Type.EmptyTypes)).CreateStep(null);
                step.Parameters.Cast<ReferenceEventParameter>().OfType<ReferenceEventReturnParameter>().Single().StoreInstance = "counter";
                e.EventItem.Steps.Add(step);

                var written = Steps(e.EventItem.PrepareForBuild()).Element(Ref + "step");

                Assert.Equal(new[] { "0", "0" }, new[] { (string)written.Attribute("against"), (string)written.Attribute("paramCount") });
                Assert.Equal("constructor", (string)written.Element(Ref + "call").Attribute("on"));
                Assert.Equal("0", (string)written.Element(Ref + "return").Element(Ref + "store").Attribute("instance"));
            }
        }

        [Fact]
        public void RenamesAndDependenciesFollowTheNearestStoreOfAName()
        {
            var e = new ReferenceEvent();
            using (var host = new EventHost(e))
            {
                Func<string, ReferenceEventStep> create = store =>
                {
                    var created = RuntimeMethodInformation.FromMethodBase(typeof(Part082Counter).GetConstructor(Type.EmptyTypes)).CreateStep(null);
                    created.Parameters.Cast<ReferenceEventParameter>().OfType<ReferenceEventReturnParameter>().Single().StoreInstance = store;
                    return created;
                };
                Func<string, ReferenceEventStep> add = against =>
                {
                    var called = RuntimeMethodInformation.FromMethodBase(typeof(Part082Counter).GetMethod("Add")).CreateStep(null);
                    called.InstanceCall = against;
                    return called;
                };
                var steps = new[] { create("x"), add("x"), create("x"), add("x") };
                foreach (var step in steps)
                    e.EventItem.Steps.Add(step);

                Assert.Same(steps[2], steps[3].GatherDependancies()["x"]);

                steps[0].Parameters.Cast<ReferenceEventParameter>().OfType<ReferenceEventReturnParameter>().Single().StoreInstance = "y";
                steps[0].RenamedOutputParameters.Add(new System.Collections.Generic.KeyValuePair<string, string>("x", "y"));
                steps[0].ApplyRenames();

                Assert.Equal(new[] { "y", "x" }, new[] { steps[1].InstanceCall, steps[3].InstanceCall });
            }
        }

        [Fact]
        public void ATypeOfAnAssemblyOnlyTheProcessReferencesIsResolvedThroughTheReference()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p082-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string name = "Part082Lib" + Guid.NewGuid().ToString("N");
                string file = Path.Combine(folder, name + ".dll");
                var results = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll" }, file), "public class Part082Lib { public int Twice(int x) { return x * 2; } }");
                Assert.False(results.Errors.HasErrors);

                var process = new Process { Name = "P" };
                var activity = new Activity("A");
                process.Activities.Add(activity);
                var e = new ReferenceEvent();
                activity.Events.Add(e);
                var type = new RuntimeTypeInformation { AssemblyQualifiedTypeName = "Part082Lib, " + name + ", Version=0.0.0.0, Culture=neutral, PublicKeyToken=null", Name = "Part082Lib" };
                var method = new RuntimeMethodInformation { ContainingType = type, MethodSignature = "Int32 Twice(Int32)" };
                var step = new ReferenceEventStep { Method = method };
                e.EventItem.Steps.Add(step);

                Assert.Null(type.CreateType());

                var reference = new AssemblyReference(file);
                Assert.Equal(name, reference.Name);
                Assert.False(reference.GlobalAssemblyCache);
                process.References.Add(reference);

                Assert.Equal(name + ".dll", Path.GetFileName(type.CreateType().Assembly.Location));
                Assert.Equal("Twice", step.Method.CreateMethod().Name);

                var gone = new RuntimeTypeInformation { AssemblyQualifiedTypeName = "Part082Gone, " + name + ", Version=0.0.0.0, Culture=neutral, PublicKeyToken=null", Name = "Part082Gone" };
                gone.GenericArguments.Add(RuntimeTypeInformation.FromType(typeof(int)));
                Assert.Null(gone.CreateType());
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }
    }
}

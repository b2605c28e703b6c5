using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;
using SourceCode.Framework.Data;
using SourceCode.Workflow.Design;
using SourceCode.KO;
using SourceCode.Workflow.Runtime;
using SourceCode.Workflow.Runtime.Extenders;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>What the workflow server hands an extender: named values plus the KO objects.</summary>
    public class Part063ServerContext : Dictionary<string, object>
    {
        public ProcessInstance ProcessInstance { get; set; }
        public ActivityInstance ActivityInstance { get; set; }
        public ActivityInstanceDestination ActivityInstanceDestination { get; set; }
    }

    /// <summary>
    /// Does the workflow server's part: builds a process-code assembly and resolves its name to the
    /// built file; the resolvers come from the stand-in resolver assembly.
    /// </summary>
    public class Part063Host : IDisposable
    {
        const string Code = @"
namespace Part063 {
  using SourceCode.Framework.Data;
  using SourceCode.Tests;
  using SourceCode.Workflow.Runtime.Extenders;
  public class Context {
    public Part063ServerContext Server; public ResolverManager Manager;
    public Context(object server, ResolverManager manager) { Server = (Part063ServerContext)server; Manager = manager; }
  }
  public class Process {
    public void Main(Context ctx) { ctx.Server[""greeting""] = ""hello "" + ctx.Manager.GetValue((string)ctx.Server[""nameData""]); }
  }
  public class Step : IExtenderExecution<Part063ServerContext> {
    public void Run(Part063ServerContext ctx, IResolverContext resolver) {
      ctx[""seen""] = resolver.ResolveValue<string>(""Name"") + ""|"" + resolver.GetInputData(""Note"") + ""|"" + string.Join("","", new System.Collections.Generic.List<string>(resolver.Keys).ToArray());
      resolver.SetValue(resolver.GetInputData(""Target""), ""done"");
    }
  }
  public class HalfStep : IExtenderExecution<Part063ServerContext> {
    public void Run(Part063ServerContext ctx, IResolverContext resolver) {
      resolver.SetValue(resolver.GetInputData(""Target""), ""half"");
      throw new System.InvalidOperationException(""step failed"");
    }
  }
  public class Legacy {
    public void Main(object context) {
      var ctx = (Part063ServerContext)context;
      if (ctx.ContainsKey(""fail"")) throw new System.InvalidOperationException(""legacy failed"");
      ctx[""names""] = ctx.ProcessInstance.Originator.FQN + "";"" + ctx.ActivityInstance.Destinations[0].User.FQN + "";"" + ctx.ActivityInstanceDestination.User.FQN;
    }
  }
}";
        readonly string _dir = Path.Combine(Path.GetTempPath(), "part063-" + Guid.NewGuid().ToString("N"));
        readonly Dictionary<string, Assembly> _built = new Dictionary<string, Assembly>();

        public Part063Host()
        {
            Directory.CreateDirectory(_dir);
            Build("Part063Code", Code);
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        }

        void Build(string name, string source)
        {
            var references = new[] { typeof(object), typeof(Enumerable), typeof(System.Xml.XmlNode), typeof(ResolverManager), typeof(ResolverExtenderBase), typeof(User), typeof(IK2Extender), typeof(Part063Host) }
                .Select(t => t.Assembly.Location).Distinct().ToArray();
            var options = new CompilerParameters(references, Path.Combine(_dir, name + ".dll"));
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            _built[name] = Assembly.LoadFrom(options.OutputAssembly);
        }

        Assembly Resolve(object sender, ResolveEventArgs args)
        {
            _built.TryGetValue(new AssemblyName(args.Name).Name, out var assembly);
            return assembly;
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= Resolve;
            Directory.Delete(_dir, true);
        }
    }

    public class Part063RuntimeExtendersTests : IClassFixture<Part063Host>
    {
        static void Run(IK2Extender extender, object context, string data)
        {
            extender.Init("");
            extender.Execute(context, data);
        }

        static DataFieldPart Field(string name, string scope = "PROCESS")
        {
            return new DataFieldPart { DataFieldName = name, Scope = scope };
        }

        static Part063ServerContext KOContext()
        {
            var activity = new ActivityInstance();
            activity.Destinations.Add(new ActivityInstanceDestination { User = new User("LBL", @"DOMAIN\dest") });
            return new Part063ServerContext
            {
                ProcessInstance = new ProcessInstance { Originator = new User("LBL", @"DOMAIN\ann") },
                ActivityInstance = activity,
                ActivityInstanceDestination = new ActivityInstanceDestination { User = new User("LBL", @"DOMAIN\me") },
            };
        }

        [Fact]
        public void CodeExtender_RunsTheProcessCodeWithItsContext()
        {
            var server = new Part063ServerContext { ProcessInstance = new ProcessInstance(), ["nameData"] = new SourceCode.Workflow.Authoring.SolriVo(Field("Name"), new ValueTypePart("!")).GetGetRuntimeData() };
            server.ProcessInstance.DataFields.Add(new DataField("Name", "Ann"));
            Run(new CodeExtender(), server, "<Data><WorkflowAssembly>Part063Code</WorkflowAssembly><WorkflowType>Part063.Process</WorkflowType><ContextAssembly>Part063Code</ContextAssembly><ContextType>Part063.Context</ContextType></Data>");
            Assert.Equal("hello Ann!", server["greeting"]);
        }

        [Fact]
        public void AssemblyExtender_RunsTheStepWithItsResolvedInputs()
        {
            var server = new Part063ServerContext { ActivityInstanceDestination = new ActivityInstanceDestination() };
            server.ActivityInstanceDestination.DataFields.Add(new DataField("Name", "Ann"));
            server.ActivityInstanceDestination.DataFields.Add(new DataField("Result", null));
            var data = "<Data assembly=\"Part063Code\" type=\"Part063.Step\"><Name>" + Field("Name", "ACTIVITY").GetGetRuntimeData() + "</Name><Note>n1</Note><Target>"
                + Field("Result", "ACTIVITY").GetSetRuntimeData() + "</Target></Data>";
            Run(new AssemblyExtender(), server, data);
            Assert.Equal("Ann|n1|Name,Note,Target", server["seen"]);
            Assert.Equal("done", server.ActivityInstanceDestination.DataFields["Result"].Value);

            server.ActivityInstanceDestination.DataFields["Result"].Value = null;
            Assert.ThrowsAny<Exception>(() => Run(new AssemblyExtender(), server, data.Replace("Part063.Step", "Part063.HalfStep")));
            Assert.Null(server.ActivityInstanceDestination.DataFields["Result"].Value);

            var skipped = new Part063ServerContext();
            Run(new AssemblyExtender(), skipped, "<Data assembly=\"Part063Code\" type=\"Part063.Process\" />");
            Assert.Empty(skipped);
        }

        [Fact]
        public void CodeExtender_ResolvesContextPropertiesAndDecoratedFields()
        {
            var nameData = new SourceCode.Workflow.Authoring.SolriVo(new WorkflowContextFieldPart(WorkflowContextProperty.ProcessName), new ValueTypePart(" "),
                new WorkflowContextFieldPart(WorkflowContextProperty.ProcessOriginator), new SourceCode.Workflow.Authoring.DecoratorPart(Field("Name"),
                SourceCode.Workflow.Authoring.DecoratorPartOptions.Brackets | SourceCode.Workflow.Authoring.DecoratorPartOptions.Quotes)).GetGetRuntimeData();
            var server = KOContext();
            server["ProcessName"] = "Orders";
            server["nameData"] = nameData;
            server.ProcessInstance.DataFields.Add(new DataField("Name", "Ann"));
            Run(new CodeExtender(), server, "<Data><WorkflowAssembly>Part063Code</WorkflowAssembly><WorkflowType>Part063.Process</WorkflowType><ContextAssembly>Part063Code</ContextAssembly><ContextType>Part063.Context</ContextType></Data>");
            Assert.Equal("hello Orders LBL:DOMAIN\\ann[\"Ann\"]", server["greeting"]);
        }

        [Theory]
        [InlineData(typeof(InteropCodeExtender), "<Data><WorkflowAssembly>Part063Code</WorkflowAssembly><WorkflowType>Part063.Legacy</WorkflowType></Data>")]
        [InlineData(typeof(K2_2003Extender), "Part063Code,Part063.Legacy")]
        public void LegacyExtenders_RunMainWithUnlabelledNames(Type extender, string data)
        {
            var context = KOContext();
            Run((IK2Extender)Activator.CreateInstance(extender), context, data);
            Assert.Equal(@"DOMAIN\ann;DOMAIN\dest;DOMAIN\me", context["names"]);
            Assert.Equal(@"LBL:DOMAIN\ann", context.ProcessInstance.Originator.FQN);

            context["fail"] = true;
            var ex = Assert.Throws<ExtenderException>(() => Run((IK2Extender)Activator.CreateInstance(extender), context, data));
            Assert.Equal("legacy failed", ex.InnerException.InnerException.Message);
            Assert.Equal(@"LBL:DOMAIN\dest", context.ActivityInstance.Destinations[0].User.FQN);
        }

        [Theory]
        [InlineData(typeof(CodeExtender), "<Data><WorkflowAssembly>Part063Code</WorkflowAssembly><WorkflowType>Part063.Process</WorkflowType></Data>", typeof(NullReferenceException), null)]
        [InlineData(typeof(AssemblyExtender), "<Data type=\"Part063.Step\" />", typeof(InvalidOperationException), "Assembly name cannot be null")]
        [InlineData(typeof(AssemblyExtender), "<Data assembly=\"Part063Code\" />", typeof(InvalidOperationException), "Type name cannot be null")]
        [InlineData(typeof(K2_2003Extender), "Part063Code", typeof(IndexOutOfRangeException), null)]
        public void IncompleteSetup_FailsAsAnExtenderError(Type extender, string data, Type inner, string message)
        {
            var ex = Assert.Throws<ExtenderException>(() => Run((IK2Extender)Activator.CreateInstance(extender), KOContext(), data));
            Assert.Equal("Failed to execute the extender.", ex.Message);
            Assert.IsType(inner, ex.InnerException);
            if (message != null) Assert.Equal(message, ex.InnerException.Message);
        }

        [Fact]
        public void ResolverExtenders_RefuseEmptyData()
        {
            Assert.Throws<ArgumentNullException>(() => Run(new CodeExtender(), new Part063ServerContext(), ""));
        }
    }
}

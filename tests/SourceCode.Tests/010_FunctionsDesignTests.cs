using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CSharp;
using SourceCode.Configuration;
using SourceCode.Expressions;
using SourceCode.Expressions.Sceil;
using SourceCode.Framework;
using SourceCode.Framework.Data;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Expressions.Design;
using SourceCode.Workflow.Functions.Design;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// Tests that point ConfigurationManager at their own folder run one after the other.
    /// </summary>
    [CollectionDefinition("ConfigurationManager")]
    public class ConfigurationManagerCollection { }

    /// <summary>Saves and loads persistable objects the way the process file does.</summary>
    public static class ModelPersistence
    {
        public static string Save(PersistableObject value)
        {
            using (var stream = new MemoryStream())
            {
                using (var provider = new SerializationInfoProvider())
                    provider.Save(value, stream);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T RoundTrip<T>(T value) where T : PersistableObject
        {
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Save(value))))
            using (var provider = new SerializationInfoProvider())
                return (T)provider.Load(stream);
        }
    }

    [Collection("ConfigurationManager")]
    public class Part010FunctionsDesignTests : IDisposable
    {
        const string Library = @"
using SourceCode.Framework;
[Category(""None"", ""Part 010"", typeof(Part010Functions))]
public class Part010Functions
{
    [DisplayName(""None"", ""Twice"", typeof(Part010Functions)), Description(""None"", ""Doubles a number"", typeof(Part010Functions))]
    public static int Twice(int value) { return value * 2; }
    [DisplayName(""None"", ""Twice"", typeof(Part010Functions))]
    public static string Twice(string value) { return value + value; }
    public int NotStatic() { return 0; }
}
public static class Part010Uncategorised { public static int Nothing() { return 0; } }";

        readonly string _folder = Path.Combine(Path.GetTempPath(), "p010-" + Guid.NewGuid().ToString("N"));
        readonly string _oldFolder = ConfigurationManager.ConfigurationFolder;

        public Part010FunctionsDesignTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "Functions"));
            var options = new CompilerParameters(new[] { typeof(CategoryAttribute).Assembly.Location, "System.dll" },
                Path.Combine(_folder, "Functions", "Part010Functions.dll"));
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, Library);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>()));
            ConfigurationManager.ConfigurationFolder = _folder;
            FunctionCache.Reload();
        }

        public void Dispose()
        {
            ConfigurationManager.ConfigurationFolder = _oldFolder;
            FunctionCache.Reload();
        }

        [Fact]
        public void FunctionsOfTheLibrariesInTheFunctionsFolderAreListedAndRun()
        {
            var functions = FunctionCache.GetFunctions().ToList();

            var twice = Assert.Single(functions);
            Assert.Equal("Part010.Twice", twice.FullyQualifiedName);
            Assert.Equal("Doubles a number", twice.Description);
            Assert.Equal(2, twice.Overloads.Count);
            Assert.Same(twice, FunctionCache.GetInformation("Part010.Twice"));
            Assert.Null(FunctionCache.GetInformation("Part010.Twice.Again"));
            // a long argument picks the numeric overload and is converted to int
            Assert.Equal(14, twice.Execute(new object[] { 7L }));
            Assert.Equal("abab", twice.Execute(new object[] { "ab" }));
            Assert.Null(twice.GetReturnType(new[] { typeof(bool) }));
            Assert.Null(twice.FindOverload(new[] { typeof(int), typeof(int) }));
        }

        [Fact]
        public void AnExpressionWithAFieldAndAFunctionCompilesAndRuns()
        {
            var field = new FunctionFieldPart(typeof(Math).GetMethod("Abs", new[] { typeof(int) })) { ValueType = typeof(int) };
            var expression = new ExpressionFieldPart();
            expression.Expression.Parts.AddRange(new SolriVoPart[] { new ValueTypePart("Part010.Twice("), field, new ValueTypePart(") + 1") });

            ExpressionCompilerResults results = expression.Compile();

            Assert.False(results.Errors.HasErrors, results.ToString());
            Assert.Equal(typeof(long), expression.ValueType);
            var program = new SceilProgram();
            program.Load(new MemoryStream(results.ByteCode));
            program.PlaceholderRequested += (s, e) => e.Value = 20L;
            program.FunctionCalled += (s, e) => e.ReturnValue = FunctionCache.GetInformation(e.Name).Execute(e.Arguments);
            Assert.Equal(41L, Convert.ToInt64(program.Execute()));

            // the runtime data carries the byte code and one field per placeholder
            var value = XElement.Parse(expression.OnGetGetRuntimeData());
            Assert.Equal(results.ByteCode, Convert.FromBase64String((string)value.Element("Code")));
            Assert.Single(value.Element("Fields").Elements("Field"));
        }

        [Fact]
        public void AParserThatGivesNoResultsLeavesTheRuntimeDataWithoutCode()
        {
            if (!LanguageParserFactory.GetParsers().Any(p => p.Identifier == "Part010.NoResults"))
                LanguageParserFactory.AddParser(new NoResultsParser());
            var expression = new ExpressionFieldPart { Language = "Part010.NoResults" };
            expression.Expression.Parts.Add(new ValueTypePart("1"));

            var value = XElement.Parse(expression.OnGetGetRuntimeData());

            Assert.Null(value.Element("Code"));
            Assert.Equal(typeof(object), expression.ValueType);
        }

        /// <summary>A language whose parser gives no compiler results.</summary>
        class NoResultsParser : ILanguageParser
        {
            public event EventHandler<FunctionTypeRequestEventArgs> FunctionTypeRequested { add { } remove { } }
            public string Name { get { return "No results"; } }
            public string Identifier { get { return "Part010.NoResults"; } }
            public ExpressionCompilerResults Parse(Stream stream) { return null; }
        }

        [Fact]
        public void AnEmptyArgumentDoesNotStopTheFunctionFromRunning()
        {
            Assert.Null(Record.Exception(() => FunctionCache.GetInformation("Part010.Twice").Execute(new object[] { null })));
        }

        [Fact]
        public void AMisspeltExpressionGivesErrorsAndNoCode()
        {
            var expression = new ExpressionFieldPart();
            expression.Expression.Parts.Add(new ValueTypePart("1 + + "));

            var results = expression.Compile();

            Assert.True(results.Errors.HasErrors);
            Assert.Empty(results.ByteCode ?? new byte[0]);
        }

        [Fact]
        public void AFunctionCallIsSavedLoadedAndWrittenAsRuntimeData()
        {
            var method = typeof(Math).GetMethod("Abs", new[] { typeof(int) });
            var part = new FunctionFieldPart(method) { Name = "Abs", MethodDescription = "absolute", ValueType = typeof(int) };
            part.Inputs.Add(new FunctionInput { Name = "value", Type = typeof(RuntimeData<int>), Value = new SolriVo(new ValueTypePart(-3)) });

            var loaded = ModelPersistence.RoundTrip(part);

            Assert.Equal(part.MethodPath, loaded.MethodPath);
            Assert.Equal("Abs", loaded.Method);
            Assert.Equal("Math", loaded.Class);
            Assert.Equal(typeof(int), loaded.ReturnType);
            var input = Assert.Single(loaded.Inputs);
            Assert.True(input.IsDeferred);
            Assert.Equal(typeof(int), input.Type);
            Assert.Equal(-3, ((ValueTypePart)input.Value.Parts[0]).Value);
            Assert.Equal("Abs(-3)", loaded.Text);

            var function = XElement.Parse(loaded.OnGetGetRuntimeData());
            Assert.Equal(typeof(int).FullName, (string)function.Element("ReturnType"));
            Assert.Equal(part.MethodPath, (string)function.Element("MethodPath"));
            var runtimeInput = function.Element("Inputs").Element("Input");
            Assert.Equal("true", (string)runtimeInput.Element("Deferred"));
            Assert.Contains("PartData", (string)runtimeInput.Element("Value"));
        }

        [Fact]
        public void AReturnTypeFromOutsideTheCoreLibraryIsLoadedAgain()
        {
            var part = new FunctionFieldPart(typeof(XElement).GetMethod("Parse", new[] { typeof(string) }));

            var loaded = ModelPersistence.RoundTrip(part);

            Assert.Equal(typeof(XElement), loaded.ReturnType);
            Assert.Equal(typeof(XElement).FullName, (string)XElement.Parse(loaded.OnGetGetRuntimeData()).Element("ReturnType"));
        }

        [Fact]
        public void ACloneOwnsCopiesOfTheInputs()
        {
            var part = new FunctionFieldPart(typeof(Math).GetMethod("Abs", new[] { typeof(int) })) { Name = "Abs" };
            part.Inputs.Add(new FunctionInput { Name = "value", Type = typeof(int), Value = new SolriVo(new ValueTypePart(1)) });

            var clone = part.Clone<FunctionFieldPart>();
            clone.Inputs[0].Value.Parts.Add(new ValueTypePart(2));

            Assert.Single(part.Inputs);
            Assert.Single(part.Inputs[0].Value.Parts);
            Assert.Equal(part.MethodPath, clone.MethodPath);
        }

        [Theory]
        [InlineData("ab\r\n\tc", "ab¶»c")]
        [InlineData("a\t\tb\n\nc", "a»b¶c")]
        [InlineData("abcdefghijklmnopqrstuvwxyz0123", "abcdefghijklmnopqrstuvwx…")]
        [InlineData("", "")]
        public void ShortTextCollapsesLineBreaksAndTabs(string text, string expected)
        {
            Assert.Equal(expected, ExpressionFieldPart.BuildShortText(new[] { new ValueTypePart(text) }));
        }

        [Theory]
        [InlineData(typeof(string), "String")]
        [InlineData(typeof(long), "Long")]
        [InlineData(typeof(byte[]), "Byte Array")]
        [InlineData(typeof(int[]), "IntegerList")]
        [InlineData(typeof(List<int>), "ObjectList")]
        [InlineData(typeof(Guid), "Guid")]
        public void TypesGetFriendlyNames(Type type, string expected)
        {
            Assert.Equal(expected, FriendlyTypes.GetNameFromType(type));
        }
    }
}

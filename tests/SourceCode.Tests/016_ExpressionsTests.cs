using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SourceCode.Expressions;
using SourceCode.Expressions.Sceil;
using Xunit;

namespace SourceCode.Tests
{
    public static class Part016TextFunctions
    {
        public static string Upper(string value) { return value.ToUpperInvariant(); }
        public static string Nothing() { return null; }
    }

    public class Part016ExpressionsTests
    {
        static ExpressionCompilerResults Compile(string code, EventHandler<FunctionTypeRequestEventArgs> functions = null)
        {
            ILanguageParser parser = LanguageParserFactory.GetParser("SourceCode.Boel");
            functions = functions ?? ((s, e) => { });
            parser.FunctionTypeRequested += functions;
            try { return parser.Parse(code); }
            finally { parser.FunctionTypeRequested -= functions; }
        }

        /// <summary>Loads the saved byte code into a new program and runs it, as a host does.</summary>
        static object Run(ExpressionCompilerResults results, Func<int, object> fields = null, List<string> calls = null)
        {
            Assert.False(results.Errors.HasErrors, results.ToString());
            var program = new SceilProgram();
            program.Load(new MemoryStream(results.ByteCode));
            if (fields != null) program.PlaceholderRequested += (s, e) => e.Value = fields(e.Index);
            program.FunctionCalled += (s, e) =>
            {
                calls?.Add(e.Name);
                e.ReturnValue = typeof(Part016TextFunctions).GetMethod(e.Name.Split('.')[1]).Invoke(null, e.Arguments);
            };
            return program.Execute();
        }

        [Theory]
        [InlineData("when 3 > 2 then \"big\" otherwise \"small\"", "big", typeof(string))]
        [InlineData("when 1 > 2 then 1 when 2 > 1 then 2.5 otherwise 3", "2.5", typeof(decimal))]
        [InlineData("when YES then 1 otherwise 2.5", "1", typeof(decimal))]
        [InlineData("1 + 2 * 3 - 4", "3", typeof(long))]
        [InlineData("(1 + 2) * 3", "9", typeof(long))]
        [InlineData("10 / 4", "2", typeof(long))]
        [InlineData("10 / 4.0", "2.5", typeof(decimal))]
        [InlineData("17 mod 5", "2", typeof(long))]
        [InlineData("-2 pow 2 pow 3", "-256", typeof(double))]
        [InlineData("1 < 2 and not (2 <= 1) or no", "True", typeof(bool))]
        [InlineData("true xor yes", "False", typeof(bool))]
        [InlineData("\"abc\" <> \"abd\"", "True", typeof(bool))]
        [InlineData("1 = 1.0", "True", typeof(bool))]
        [InlineData("\"a\" & 1 & yes", "a1True", typeof(string))]
        [InlineData("\"3\" + 4", "7", typeof(long))]
        [InlineData("\"3\" + \"4\"", "34", typeof(string))]
        [InlineData("\"say \"\"hi\"\"\"", "say \"hi\"", typeof(string))]
        [InlineData("[2010-12-31] + [1:02:03:04]", "01/01/2011 02:03:04", typeof(DateTime))]
        [InlineData("[2010-12-31 at 13:45:10] - [2010-12-31]", "13:45:10", typeof(TimeSpan))]
        [InlineData("[2010-12-31 at 13:45] > [2010-12-31]", "True", typeof(bool))]
        [InlineData("format([2010-12-31], \"yyyyMMdd\") & format(42, \"00000\")", "2010123100042", typeof(string))]
        [InlineData("1; \"last\"", "last", typeof(string))]
        public void CompilesAndRunsToTheValue(string code, string expected, Type type)
        {
            var results = Compile(code);
            object value = Run(results);
            Assert.Equal(expected, Convert.ToString(value, CultureInfo.InvariantCulture));
            Assert.Equal(type, value.GetType());
            Assert.Equal(type, results.ReturnType);
        }

        [Theory]
        [InlineData("when 1 > 2 them 3 otherwise 4", 1, 12, "'then' expected")]
        [InlineData("1 +\n  * 2", 2, 3, "invalid value")]
        [InlineData("when yes then 1 then 2", 1, 17, "invalid condition")]
        [InlineData("[2010 / 5]", 1, 7, "invalid date or time")]
        [InlineData("(1 + 2", 1, 7, "')' expected")]
        [InlineData("1 2", 1, 3, "end of expression expected")]
        [InlineData("Text.Upper", 1, 11, "'(' expected")]
        [InlineData("1 + yes", 1, 3, "operator '+' cannot be applied to Integer and Boolean")]
        [InlineData("\"a\" & [1:00:00]", 1, 5, "operator '&' cannot be applied to System.TimeSpan and String")]
        [InlineData("99999999999999999999999999999999", 1, 1, "'99999999999999999999999999999999' is not a valid number")]
        [InlineData("[2010-1.5-3]", 1, 7, "'1.5' is not a valid number")]
        [InlineData("when 1 then 2 otherwise 3", 1, 6, "a value of type Boolean is required here, not Integer")]
        [InlineData("when yes then 1 otherwise \"x\"", 1, 15, "must have the same type, not Integer and String")]
        [InlineData("format(1, 2)", 1, 11, "the format pattern must be text, not Integer")]
        [InlineData(" @# ", 1, 2, "'@#' is not a valid field")]
        [InlineData(" @No.Such.Type# ", 1, 2, "fields of type 'No.Such.Type' cannot be used")]
        [InlineData("Text.Missing(1)", 1, 1, "function 'Text.Missing' could not be found")]
        public void MisspeltExpressionGivesErrors(string code, int line, int column, string message)
        {
            var results = Compile(code);
            Assert.Empty(results.ByteCode);
            var error = results.Errors.SelectErrors().First();
            Assert.Equal(line, error.Line);
            Assert.Equal(column, error.Column);
            Assert.Contains(message, error.DefaultMessage);
        }

        [Fact]
        public void PlaceholdersAndFunctionCallsGoThroughTheHost()
        {
            var asked = new List<Type>();
            var results = Compile("when  @System.Int64#  > 10 then Text.Upper( @System.String# ) otherwise \"small\"", (s, e) =>
            {
                asked.AddRange(e.Types);
                if (e.Name == "Text.Upper") e.MethodInfo = typeof(Part016TextFunctions).GetMethod("Upper");
            });
            Assert.Equal(new[] { typeof(string) }, asked);

            var calls = new List<string>();
            var fieldsAsked = new List<int>();
            object value = Run(results, index =>
            {
                fieldsAsked.Add(index);
                return index == 0 ? (object)42 : new List<object> { "abc" };
            }, calls);

            Assert.Equal("ABC", value);
            Assert.Equal(new[] { 0, 1 }, fieldsAsked);
            Assert.Equal("Text.Upper", calls.Single());
        }

        [Fact]
        public void TextJoinedToANullFunctionResultIsNullNotDoubled()
        {
            var results = Compile("Text.Nothing() & \"ab\"", (s, e) => e.MethodInfo = typeof(Part016TextFunctions).GetMethod("Nothing"));
            Assert.Null(Run(results));
        }

        [Fact]
        public void AConstantOfAnotherTypeIsSavedAndLoadedThroughItsText()
        {
            var id = new Guid("6f9619ff-8b86-d011-b42d-00c04fc964ff");
            var table = new ConstantTable();
            int index = table.Get(id);
            var saved = new MemoryStream();
            table.Save(saved);
            var loaded = new ConstantTable();
            loaded.Load(new MemoryStream(saved.ToArray()));
            Assert.Equal(id, loaded[index]);
        }

        [Theory]
        [InlineData("@System.String# + 1", "abc", "The value 'abc' cannot be converted to a number.")]
        [InlineData("@System.String# and yes", "maybe", "The value 'maybe' cannot be converted to a yes/no value.")]
        [InlineData("@System.String# & \"\"", null, "No value was supplied for a field of the expression.")]
        [InlineData("@System.String# & \"\"", "list", "A field value is a list that does not hold exactly one item.")]
        public void RunTimeErrorsCarryTheirMessages(string code, string field, string message)
        {
            var results = Compile(code);
            object value = field == "list" ? new List<string> { "a", "b" } : (object)field;
            var error = Assert.Throws<ExpressionExecutionException>(() => Run(results, index => value));
            Assert.Equal(message, error.Message);
        }
    }
}

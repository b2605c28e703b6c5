using System;
using System.Collections.Generic;
using SourceCode.Framework.Data;
using SourceCode.Workflow.Functions.DataFunctions;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The process's data fields by name, as the workflow server hands them to a function.</summary>
    public class Part064Fields : RuntimeDataResolverBase
    {
        public Part064Fields() { RequiresContext = true; }
        public override string Id => "part064-fields";
        IDictionary<string, object> Fields => (IDictionary<string, object>)ResolverManager.Context;
        public override object OnGetValue(string data) => Fields[data];
        public override void OnSetValue(string data, object value) => Fields[data] = value;
    }

    public class Part064DataFunctionsTests
    {
        static object Update(Dictionary<string, object> fields)
        {
            using (var manager = new ResolverManager(fields, new Part064Fields()))
            {
                Func<string, RuntimeData<object>> field = name =>
                    manager.GetValueDeferred(new RuntimeDataBuilder("part064-fields", name, RuntimeDataValueInfo.Default).ToString()).As<object>();
                var result = Context.UpdateDataField(field("Target"), field("Value"));
                manager.Commit();
                return result;
            }
        }

        [Fact]
        public void AValueIsWrittenIntoTheDataField()
        {
            var fields = new Dictionary<string, object> { ["Target"] = "old", ["Value"] = 42 };

            Assert.Equal(42, Update(fields));
            Assert.Equal(42, fields["Target"]);
        }

        public static TheoryData<object, object, Type, string> Values => new TheoryData<object, object, Type, string>
        {
            { new[] { "ab", "c" }, "abc", null, null },
            { new string[0], "", null, null },
            { new[] { 1, 2 }, "old", typeof(InvalidCastException), "An array of values other than text cannot be written to a single data field." },
            { new object[] { "a" }, "old", typeof(InvalidCastException), "An array of values other than text cannot be written to a single data field." },
            { null, "old", typeof(Exception), "The value to write into the data field is empty." },
        };

        [Theory]
        [MemberData(nameof(Values))]
        public void TextListsAreJoinedAndOtherListsOrNothingAreRefused(object value, object written, Type error, string message)
        {
            var fields = new Dictionary<string, object> { ["Target"] = "old", ["Value"] = value };

            var thrown = Record.Exception(() => Update(fields));

            Assert.Equal(error, thrown?.GetType());
            Assert.Equal(message, thrown?.Message);
            Assert.Equal(written, fields["Target"]);
        }
    }
}

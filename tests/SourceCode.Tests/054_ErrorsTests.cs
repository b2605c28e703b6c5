using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using SourceCode.Errors;
using SourceCode.Errors.SmartObjects.SmartBox;
using Xunit;

namespace SourceCode.Tests
{
    public class Part054ErrorsTests
    {
        static string[] Messages(ErrorChain chain) => chain.Errors.Select(e => ((UnknownErrorInfo)e).Message).ToArray();

        [Fact]
        public void Exception_BecomesAnOrderedChain()
        {
            var chain = new InvalidOperationException("outer", new Exception("inner", new Exception("deeper"))).GetErrorChain();
            Assert.Equal(new[] { "outer", "inner" }, Messages(chain));
            Assert.All(chain.Errors, e => Assert.Equal(UnknownErrorInfo.UnknownErrorInfoIdentifier, e.Identifier));
        }

        [Fact]
        public void Wrappers_AreUnwrapped()
        {
            var aggregate = new AggregateException(new Exception("a"), new AggregateException(new TargetInvocationException(new Exception("b"))), new TargetInvocationException(null));
            Assert.Equal(new[] { "a", "b", "Exception has been thrown by the target of an invocation." }, Messages(aggregate.GetErrorChain()));

            var attached = new ExistingDataErrorInfo("Code", ExistingDataErrorInfo.ExistingDataMismatch.Key);
            var marked = new TargetInvocationException(new Exception("c")).SetErrorInfo(attached);
            Assert.Same(attached, marked.GetErrorChain().Errors.Single());
            Assert.Empty(((Exception)null).GetErrorChain().Errors);
        }

        [Fact]
        public void AttachedErrorInfo_FirstOneWins()
        {
            var first = new ExistingDataErrorInfo("Code", ExistingDataErrorInfo.ExistingDataMismatch.Unique);
            var ex = new Exception("dup").SetErrorInfo(first).SetErrorInfo(new ExistingDataErrorInfo("Other", ExistingDataErrorInfo.ExistingDataMismatch.MaxSize));
            Assert.Same(first, ex.GetErrorChain().Errors.Single());
        }

        [Fact]
        public void Sanitize_DropsNullsAndHidesSensitiveEntries()
        {
            var unknown = new UnknownErrorInfo(new Exception("password=secret"));
            var existing = new ExistingDataErrorInfo("Code", ExistingDataErrorInfo.ExistingDataMismatch.ConstantSize);
            var clean = new ErrorChain(new ErrorInfo[] { unknown, null, existing }).Sanitize();

            Assert.Equal(2, clean.Errors.Count);
            var hidden = Assert.IsType<SantizedErrorInfo>(clean.Errors[0]);
            Assert.Equal(("$sanitized", unknown.CorrelationID), (hidden.Identifier, hidden.CorrelationID));
            Assert.Same(existing, clean.Errors[1]);
        }

        [Fact]
        public void ErrorInfo_SerializesWithItsNames()
        {
            var existing = new ExistingDataErrorInfo("Code", ExistingDataErrorInfo.ExistingDataMismatch.Encrypt);
            var json = JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(new ErrorChain(new ErrorInfo[] { existing })));
            var entry = json["errors"][0];
            Assert.Equal(("smartobjects.smartbox.existingdata", existing.CorrelationID.ToString(), "Code", 4), ((string)entry["$id"], (string)entry["$cid"], (string)entry["property"], (int)entry["mismatch"]));

            var info = new SerializationInfo(typeof(ExistingDataErrorInfo), new FormatterConverter());
            existing.GetObjectData(info, default(StreamingContext));
            var copy = (ExistingDataErrorInfo)Activator.CreateInstance(typeof(ExistingDataErrorInfo), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { info, default(StreamingContext) }, null);
            Assert.Equal((existing.CorrelationID, "Code", ExistingDataErrorInfo.ExistingDataMismatch.Encrypt), (copy.CorrelationID, copy.Property, copy.Mismatch));
        }
    }
}

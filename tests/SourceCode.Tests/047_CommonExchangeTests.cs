using System;
using System.Collections.Generic;
using SourceCode.Workflow.Common.Exchange;
using Xunit;

namespace SourceCode.Tests
{
    public class Part047CommonExchangeTests
    {
        [Fact]
        public void ExchangeSetting_IsBuiltAndParsedBack()
        {
            var builder = new ExchangeConnectionStringBuilder { ExchangeServer = "mail01", DefaultStorageGroup = "First Storage Group", DefaultMailboxDatabase = "Mailbox Database" };
            var parsed = new ExchangeConnectionStringBuilder(builder.GetConnectionString());
            Assert.Equal(("mail01", "First Storage Group", "Mailbox Database"), (parsed.ExchangeServer, parsed.DefaultStorageGroup, parsed.DefaultMailboxDatabase));

            var anyCase = new ExchangeConnectionStringBuilder(builder.GetConnectionString().ToUpperInvariant());
            Assert.Equal("MAIL01", anyCase.ExchangeServer);
        }

        [Fact]
        public void MalformedSetting_IsAFormatError()
        {
            var ex = Assert.Throws<FormatException>(() => new ExchangeConnectionStringBuilder("ExchangeServer=mail01;oops"));
            Assert.Equal("The connection string 'ExchangeServer=mail01;oops' is not valid: each entry must be written as key=value.", ex.Message);
        }

        [Fact]
        public void OtherDelimiters_AreWrittenAsAPrefixAndReadFromIt()
        {
            var text = ConnectionStringBuilder.BuildConnectionString(new Dictionary<string, string> { ["a"] = "1", ["b"] = "x=y" }, "|");
            Assert.Equal("[|]a=1|b=x=y", text);

            var values = new Dictionary<string, string> { ["a"] = "", ["b"] = "", ["c"] = "keep" };
            ConnectionStringBuilder.ParseConnectionString(ref values, ";", text + "|c= |d=4");
            Assert.Equal(new Dictionary<string, string> { ["a"] = "1", ["b"] = "x=y", ["c"] = "keep" }, values);
        }

        [Fact]
        public void ResourceLookup_FindsTheKeyOfAValue()
        {
            var lookup = new ResourceLookupDictionary("<Lookups><ResourceLookup><Server>mail01</Server><Server>dup</Server><Db>Main</Db></ResourceLookup><ResourceLookup><Other>x</Other></ResourceLookup></Lookups>");
            Assert.Equal(new[] { "Server", "Db" }, lookup.Keys);
            Assert.Equal("Db", lookup.GetFirstKeyFromValue("Main"));
            Assert.Equal("main", lookup.GetFirstKeyFromValue("main"));
        }
    }
}

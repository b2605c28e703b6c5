using System;
using SourceCode.KO;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Common.ActiveDirectory;
using Xunit;

namespace SourceCode.Tests
{
    public class Part022CommonActiveDirectoryTests
    {
        static SmartMethod Method()
        {
            var method = new SmartMethod { Name = "Create" };
            foreach (var name in new[] { "UserName", "Groups", "Office", "Title" })
                method.InputProperties.Add(new SmartProperty { Name = name });
            return method;
        }

        [Fact]
        public void TheInputsOfTheSmartObjectMethodAreFilled()
        {
            var method = Method();
            var inputs = new ActiveDirectorySmartObjectMethod(method);

            inputs.MapProperty("UserName", "anna");
            inputs.MapProperty("Title", "");
            inputs.MapDelimitedProperty("Groups", new[] { "Sales", "Staff" });
            inputs.MapAdditionalProperties("<AdditionalProperties><Office>Oslo</Office></AdditionalProperties>");

            Assert.Equal("anna", method.InputProperties["UserName"].Value);
            Assert.Null(method.InputProperties["Title"].Value);
            Assert.Equal("Sales;Staff;", method.InputProperties["Groups"].Value);
            Assert.Equal("Oslo", method.InputProperties["Office"].Value);
        }

        [Fact]
        public void AdditionalPropertiesMustBeWrappedAndKnown()
        {
            var inputs = new ActiveDirectorySmartObjectMethod(Method());
            Assert.ThrowsAny<Exception>(() => inputs.MapAdditionalProperties("<Other><Office>Oslo</Office></Other>"));
            Assert.ThrowsAny<Exception>(() => inputs.MapAdditionalProperties("<AdditionalProperties><Unknown>x</Unknown></AdditionalProperties>"));
        }

#pragma warning disable 618
        [Fact]
        public void LegacyItemReferencesWrapTheProcessReferences()
        {
            var fields = new XmlFields();
            fields.Add(new XmlField("ItemReferences", "<itemReferences><itemReference name=\"User\" type=\"ADUser\"><items><item><userName>anna</userName></item></items></itemReference></itemReferences>"));

            var reference = new SourceCode.Workflow.Common.ActiveDirectory.ItemReferences.ItemReferences(fields).GetItemReference("User", "ADUser");

            Assert.IsType<SourceCode.Workflow.Common.ActiveDirectory.ItemReferences.ItemReference>(reference);
            Assert.Equal("anna", reference.GetItemValue("userName"));
            Assert.Null(SourceCode.Workflow.Common.ActiveDirectory.ItemReferences.ItemReference.Convert(null));
        }
#pragma warning restore 618
    }
}

using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SourceCode.EventBus.Authoring;
using Xunit;

namespace SourceCode.Tests
{
    public class Part043EventBusAuthoringTests
    {
        static T RoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void CustomEvent_WithItsMappings_TravelsSerialized()
        {
            var evt = new CustomEvent(4, "OrderPlaced", "an order", "order.placed", "<data/>", 1);
            var method = new PolicyMapping(1, "Shop, Version=1.0.0.0", "Shop.Handlers", "void Handle(string)");
            var parts = new List<SourceFieldPart> { new SourceFieldPart("System.String", false, true, "<Resolver id=\"x\">a</Resolver>") };
            method.InputMappings.Add(new InputMapping(new PolicyField("order", "System.String", false, true, true), new List<SourceField> { new SourceField(parts) }));
            evt.ActionPolicyMappings.Add(method);
            evt.ConditionalPolicyMappings.Add(new PolicyMapping(2, "Big", "Rules", 3, "Server=127.0.0.1"));

            var copy = RoundTrip(evt);

            Assert.True(copy.Repair && copy.ExternalOwned && !copy.Disabled);
            var action = Assert.Single(copy.ActionPolicyMappings);
            Assert.Equal(2, action.ExecutableTypeID);
            Assert.Equal("order", action.InputMappings[0].PolicyField.Name);
            Assert.Equal("<Resolver id=\"x\">a</Resolver>", action.InputMappings[0].SourceFields[0].SourceFieldParts[0].RuntimeData);
            var rule = Assert.Single(copy.ConditionalPolicyMappings);
            Assert.Equal((0, "Rules", 3), (rule.ExecutableTypeID, rule.PolicyNameSpace, rule.PolicyMajorVersion));
        }

        [Fact]
        public void WorklistItemIdentifier_CarriesItsMailMapping()
        {
            var mail = new PolicyMapping(9, "Mail", "Notify", 1, "Server=127.0.0.1");
            var copy = RoundTrip(new WorklistItemIdentifier(@"Folder\Proc", "Proc", "Approve", "Mail", mail));
            Assert.Equal((@"Folder\Proc", "Approve", "Mail"), (copy.ProcessServerFolderPath, copy.ActivityName, copy.EventName));
            Assert.Equal("Notify", copy.MailPolicyMapping.PolicyNameSpace);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Design.ActiveDirectory.Validation;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part012ActiveDirectoryDesignTests
    {
        static SolriVo Text(string value)
        {
            return new SolriVo(new ValueTypePart(value));
        }

        static string[] ItemReferenceNames(Process process)
        {
            if (!process.XmlFields.Contains("ItemReferences"))
                return new string[0];
            return XElement.Parse(process.XmlFields["ItemReferences"].Value).Elements("itemReference")
                .Select(r => (string)r.Attribute("type") + ":" + (string)r.Attribute("name")).ToArray();
        }

        [Theory]
        [InlineData(ActiveDirectoryEventAction.UpdateUser, typeof(UpdateUserEventItem))]
        [InlineData(ActiveDirectoryEventAction.RemoveUserFromAllGroups, typeof(RemoveUserFromAllGroupsEventItem))]
        [InlineData(ActiveDirectoryEventAction.AddMembersToGroup, typeof(AddMembersToGroupEventItem))]
        public void TheActionSwapsTheStepAndKeepsTheServer(ActiveDirectoryEventAction action, Type itemType)
        {
            var e = new ActiveDirectoryEvent();
            Assert.IsType<CreateUserEventItem>(e.EventItem);
            e.ActiveDirectoryEventItem.SmartObjectServer = Text("Host=127.0.0.1;Port=5555");

            e.Action = action;

            Assert.IsType(itemType, e.EventItem);
            Assert.Equal(action, e.Action);
            Assert.Equal("Host=127.0.0.1;Port=5555", e.ActiveDirectoryEventItem.SmartObjectServer.DesignTimeValue);
            Assert.Throws<InvalidCastException>(() => e.GetCurrentEventItem<CreateGroupEventItem>());
        }

        [Fact]
        public void TheActionSwapsTheStepWhenNoServerIsSet()
        {
            var e = new ActiveDirectoryEvent();
            e.ActiveDirectoryEventItem.SmartObjectServer = null;

            e.Action = ActiveDirectoryEventAction.DisableUser;

            Assert.IsType<DisableUserEventItem>(e.EventItem);
            Assert.Equal(ActiveDirectoryEventAction.DisableUser, e.Action);
        }

        [Fact]
        public void ACreateUserStepIsSavedLoadedBuiltAndItsItemReferenceLeavesWithIt()
        {
            var e = new ActiveDirectoryEvent();
            using (var host = new EventHost(e))
            {
                var item = e.GetCurrentEventItem<CreateUserEventItem>();
                item.Domain = Text("corp.local");
                item.Location = Text("OU=Staff");
                item.SmartObjectServer = Text("Host=127.0.0.1");
                item.UserLogonName = Text("anna");
                item.CreateMailBox = true;
                item.CreateItemReference = true;
                item.ItemReferenceName = "NewUser";

                var loaded = ((ActiveDirectoryEvent)ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single()).GetCurrentEventItem<CreateUserEventItem>();
                Assert.Equal("corp.local", loaded.Domain.DesignTimeValue);
                Assert.Equal("anna", loaded.UserLogonName.DesignTimeValue);
                Assert.True(loaded.CreateMailBox);
                Assert.Equal("NewUser", loaded.ItemReferenceName);

                var build = loaded.PrepareForBuild();
                Assert.Contains("OU=Staff", BuildConfiguration.Item(build, "Location"));
                Assert.Contains("anna", BuildConfiguration.Item(build, "UserLogonName"));
                Assert.Contains("true", BuildConfiguration.Item(build, "CreateMailBox"), StringComparison.OrdinalIgnoreCase);
                Assert.Equal(new[] { "SourceCode.SmartObjects.Client.dll", "SourceCode.HostClientAPI.dll", "SourceCode.Workflow.Common.ActiveDirectory.dll" },
                    build.References.Select(Path.GetFileName));
                Assert.All(build.References, r => Assert.Equal(host.Folder, Path.GetDirectoryName(r)));
                Assert.Equal("EventItem.cs", loaded.Extender.CodeFiles.Single().OriginalFileName);

                // Saving writes the "ADUser" reference into the process; deleting the step takes it out.
                Assert.Equal(new[] { "ADUser:NewUser" }, ItemReferenceNames(host.Process));
                host.Activity.Events.Remove(e);
                Assert.Empty(ItemReferenceNames(host.Process));
            }
        }

        [Fact]
        public void ANewRemoveFromAllGroupsStepIsCopiedBeforeItsLogonNameIsSet()
        {
            var e = new ActiveDirectoryEvent { Action = ActiveDirectoryEventAction.RemoveUserFromAllGroups };

            var copy = e.EventItem.Clone<RemoveUserFromAllGroupsEventItem>();

            Assert.Null(copy.UserLogonName);
        }

        [Fact]
        public void TheServiceInstanceConfigurationIsReadFromTheServer()
        {
            using (var server = HostServer.HostServer.Start(0))
            {
                var guid = new Guid(ActiveDirectoryUserSmartObject.SERVICEINSTANCEGUID);
                server.Store.ServiceInstances[guid] = new HostServer.ServiceInstanceRecord
                {
                    Guid = guid, Name = "AD", DisplayName = "AD", Description = "",
                    Config = XElement.Parse("<serviceconfig><settings><key name=\"LDAPPath\" isrequired=\"true\">LDAP://127.0.0.1/DC=corp</key></settings></serviceconfig>")
                };
                var item = new CreateUserEventItem { SmartObjectServer = Text("Host=localhost;Port=" + server.Port + ";Integrated=True;IsPrimaryLogin=True") };

                var config = XElement.Parse(item.GetServiceConfig());

                Assert.Equal("LDAP://127.0.0.1/DC=corp", (string)config.Element("settings").Elements("key").Single(k => (string)k.Attribute("name") == "LDAPPath"));
                Assert.Equal(string.Empty, new CreateUserEventItem { SmartObjectServer = null }.GetServiceConfig());
            }
        }

        static SmartProperty Property(PropertyType type, string validationClass, string regularExpression = null)
        {
            var property = new SmartProperty { Name = "P", Type = type, Metadata = new Metadata { Name = "P" } };
            if (validationClass != null)
                property.Metadata.ServiceElements.Add("validationClass", "SourceCode.Workflow.Design.ActiveDirectory.Validation." + validationClass);
            if (regularExpression != null)
                property.Metadata.ServiceElements.Add("regularExpression", regularExpression);
            return property;
        }

        [Theory]
        [InlineData(PropertyType.Text, "AdIdentitiyValidator", null, @"corp\anna", true)]
        [InlineData(PropertyType.Text, "AdIdentitiyValidator", null, "an*na", false)]
        [InlineData(PropertyType.Text, "FormatValidator", "^[0-9]+$", "12a", false)]
        [InlineData(PropertyType.Text, "FormatValidator", null, "12", false)]
        [InlineData(PropertyType.Text, "UrlValidator", null, "ftp://127.0.0.1/", false)]
        [InlineData(PropertyType.Text, null, null, "anything", true)]
        [InlineData(PropertyType.DateTime, "RequiredFieldValidator", null, "not a date", false)]
        [InlineData(PropertyType.Bool, null, null, "1", true)]
        [InlineData(PropertyType.Bool, null, null, "yes", false)]
        [InlineData(PropertyType.MultiValue, "AdIdentitiyValidator", null, @"anna;corp\bob", true)]
        [InlineData(PropertyType.MultiValue, "AdIdentitiyValidator", null, "anna;b*b", false)]
        [InlineData(PropertyType.MultiValue, null, null, "anna;;bob", false)]
        public void APropertyIsCheckedByItsTypeThenByTheValidatorItsMetadataNames(PropertyType type, string validationClass, string regularExpression, string value, bool valid)
        {
            var result = new SmartPropertyValidator(Property(type, validationClass, regularExpression)).Validate(value);

            Assert.Equal(valid, result.Succeeded);
            Assert.Equal(valid, result.Message == null);
        }

        [Fact]
        public void AnUnknownValidationClassIsAnError()
        {
            var validator = new SmartPropertyValidator(Property(PropertyType.Text, "NoSuchValidator"));
            Assert.True(validator.HasValidationMetaData);
            Assert.Throws<TypeLoadException>(() => validator.Validate("x"));
            Assert.False(new SmartPropertyValidator(Property(PropertyType.Text, null, "^a$")).HasValidationMetaData);
        }
    }
}

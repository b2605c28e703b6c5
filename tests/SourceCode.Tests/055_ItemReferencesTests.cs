using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Workflow.ItemReferences.Base;
using Xunit;

namespace SourceCode.Tests
{
    public class Part055ItemReferencesTests
    {
        static string TwoReferences()
        {
            var xml = Utilities.CreateItemReference(null, "Cust", "Customer", "SmartObject", "<settings><so>Customer</so></settings>", "<items><item><id>7</id></item></items>");
            return Utilities.CreateItemReference(xml, "Doc", "Document", "List", true);
        }

        [Fact]
        public void CreatedReferences_AreReadBack()
        {
            var xml = TwoReferences();
            Assert.True(Utilities.ItemReferenceExists(xml, "Cust"));
            Assert.False(Utilities.ItemReferenceExists(xml, "Other"));
            var cust = Utilities.GetItemReference(xml, "Cust");
            Assert.Equal(("Customer", "SmartObject", false), (cust.DisplayName, cust.Type, cust.Primary));
            Assert.Equal("Customer", Utilities.GetSettings(xml, "Cust").Elements.Single().Value);
            Assert.Equal("7", Utilities.GetItems(xml, "Cust").Single().Elements.Single().Value);
            Assert.Equal(1, Utilities.GetItemCount(xml, "Cust"));
            Assert.Equal(new[] { "Cust", "Doc" }, Utilities.GetAllItemReferences(xml).Select(r => r.Name));
            Assert.Equal(new[] { "Doc" }, Utilities.GetItemReferences(xml, "List").Select(r => r.Name));
        }

        [Fact]
        public void DuplicateName_IsRefused()
        {
            var ex = Assert.Throws<DuplicateItemReferenceException>(() => Utilities.CreateItemReference(TwoReferences(), "Doc", "Again", "List"));
            Assert.Equal("An item reference with the name 'Doc' has already been created.", ex.Message);

            var stream = new System.IO.MemoryStream();
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, ex);
            stream.Position = 0;
            Assert.Equal(ex.Message, ((DuplicateItemReferenceException)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream)).Message);
        }

        [Fact]
        public void ChangedReferences_KeepTheirItemNumbering()
        {
            var xml = Utilities.AddItem(TwoReferences(), "Cust", new[] { new XElement("id", "8") });
            var items = Utilities.GetItems(xml, "Cust");
            Assert.Equal(new[] { 1, 2 }, items.Select(i => i.ID));

            xml = Utilities.UpdateSettings(xml, "Cust", "<so>Order</so>");
            xml = Utilities.SetDefinition(xml, "Cust", "def");
            Assert.Equal("Order", Utilities.GetSettings(xml, "Cust").Elements.Single().Value);
            Assert.Equal("def", Utilities.GetDefinition(Utilities.GetItemReference(xml, "Cust"), "Cust"));
            Assert.Equal(2, Utilities.GetItemCount(xml, "Cust"));

            xml = Utilities.ClearItems(xml, "Cust");
            Assert.Equal(0, Utilities.GetItemCount(xml, "Cust"));
            Assert.Equal(3, Utilities.GetItems(Utilities.AddItem(xml, "Cust", new[] { new XElement("id", "9") }), "Cust").Single().ID);

            xml = Utilities.DeleteItemReference(xml, "Cust");
            Assert.False(Utilities.ItemReferenceExists(xml, "Cust"));
        }

        [Fact]
        public void Mapping_CarriesItemsToTheNamedTarget()
        {
            var source = TwoReferences();
            var target = Utilities.CreateItemReference(null, "Client", "Client", "SmartObject");
            var mapped = Utilities.MapItemReferences(source, target, new[] { new KeyValuePair<string, string>("Cust", "Client") });
            Assert.Equal("7", Utilities.GetItems(mapped, "Client").Single().Elements.Single().Value);

            var ex = Assert.Throws<Exception>(() => Utilities.MapItemReferences(source, target, new[] { new KeyValuePair<string, string>("Cust", "None") }));
            Assert.Equal("Item reference 'None' not found!", ex.Message);
        }

        [Theory]
        [InlineData("<itemReferences><itemReference name=\"a\" type=\"t\" /></itemReferences>", "An attribute with name 'displayName' is missing.")]
        [InlineData("<itemReference name=\"\" displayName=\"d\" type=\"t\"><items /></itemReference>", "An attribute with name 'name' is missing.")]
        [InlineData("<references><itemReference /></references>", "Invalid Item Reference Xml.")]
        public void MalformedReferences_AreRefusedOnCreate(string xml, string message)
        {
            Assert.Equal(message, Assert.Throws<Exception>(() => Utilities.CreateItemReference(xml, "n", "d", "t")).Message);
        }

        [Fact]
        public void Names_AreMatchedLiterally()
        {
            const string quoted = "a\"b'c";
            var xml = Utilities.CreateItemReference(null, quoted, "Quoted", "T");
            Assert.Equal(quoted, Utilities.GetItemReference(xml, quoted).Name);
            Assert.Null(Utilities.GetItemReference(xml, "a\"b"));
            Assert.Equal("Value cannot be empty.", Assert.Throws<ArgumentNullException>(() => Utilities.ItemReferenceExists(xml, "")).ParamName);
            Assert.Equal("Item reference 'x' not found!", Assert.Throws<Exception>(() => Utilities.GetItems(xml, "x")).Message);
        }
    }
}

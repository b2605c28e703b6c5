using System;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using SourceCode.MelneLin.Common;
using Xunit;

namespace SourceCode.Tests
{
    public class Part020MelneLinCommonTests
    {
        private const string RibbonXml =
            "<RibbonContext xmlns='http://schemas.example/bp/schema/ribbon.xsd' name='Process'>" +
            "<Tab name='Home' keyTip='H'><Group name1='Project' keyTip2='P'>" +
            "<Triple maxsize='medium'><Button name1='Save' type='Check' commandid='Save' tooltip='Save it'>" +
            "<Large resource='SaveLarge'/><Events><Event name='Click' method='OnSave'/></Events></Button></Triple>" +
            "<Lines><GroupCluster><ClusterButton name1='Bold' commandid='B'/></GroupCluster></Lines><Seperator/>" +
            "</Group></Tab></RibbonContext>";

        [Fact]
        public void RibbonDefinitionDeserializesTabsGroupsItemsAndEvents()
        {
            Context context = Context.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(RibbonXml)));

            Assert.Equal("Process", context.Name);
            Tab tab = Assert.Single(context.Tabs);
            Assert.Equal("Home", tab.Name);
            Group group = Assert.Single(tab.Groups);
            Assert.Equal("Project", group.Name1);
            Assert.Equal("P", group.KeyTip2);
            Assert.Equal(3, group.GroupItems.Count);
            GroupTriple triple = Assert.IsType<GroupTriple>(group.GroupItems[0]);
            Assert.Equal("medium", triple.MaxSize);
            GroupButton button = Assert.IsType<GroupButton>(Assert.Single(triple.Items));
            Assert.Equal(GroupButtonType.Check, button.ButtonType);
            Assert.Equal("Save", button.CommandId);
            Assert.Equal("Save it", button.ButtonToolTip);
            Assert.Equal("SaveLarge", button.LargeImage.Resource);
            ControlEventHandler handler = Assert.Single(button.Events);
            Assert.Equal("Click", handler.EventName);
            Assert.Equal("OnSave", handler.HandlerMethod);
            GroupLines lines = Assert.IsType<GroupLines>(group.GroupItems[1]);
            Assert.IsType<GroupClusterButton>(Assert.Single(Assert.Single(lines.Items).Items));
            Assert.IsType<GroupSeperator>(group.GroupItems[2]);
        }

        [Fact]
        public void RibbonDefinitionSerializesWithCallerDataInAButtonTag()
        {
            Context context = Context.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(RibbonXml)));
            GroupButton button = (GroupButton)((GroupTriple)context.Tabs[0].Groups[0].GroupItems[0]).Items[0];
            button.Tag = new StringBuilder("runtime data");

            Assert.Contains("commandid=\"Save\"", context.Serialize());
        }

        [Fact]
        public void RibbonDefinitionOfAnotherSchemaIsRefused()
        {
            Assert.Throws<InvalidOperationException>(() => Context.Deserialize("<RibbonContext xmlns='urn:other'/>"));
        }

        [Fact]
        public void ServiceContainerCreatesOnFirstRequestOnceAndKeepsFirstRegistration()
        {
            K2ServiceProvider services = new K2ServiceProvider();
            int created = 0;
            services.AddService(typeof(IComparable), (container, type) => { created++; return "made"; });
            services.AddService(typeof(IComparable), "second");
            services.AddService(typeof(ICloneable), new object[0]);

            Assert.Equal("made", services.GetService(typeof(IComparable)));
            Assert.Equal("made", services.GetService(typeof(IComparable)));
            Assert.Equal(1, created);
            Assert.Null(services.GetService(typeof(IFormattable)));

            services.RemoveService(typeof(ICloneable));
            services.RemoveService(typeof(IFormattable));
            Assert.Null(services.GetService(typeof(ICloneable)));
            Assert.Single(services.GetAllServices());
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using ComponentFactory.Krypton.Ribbon;
using SourceCode.Configuration;
using SourceCode.MelneLin;
using SourceCode.MelneLin.Resources;
using SourceCode.SmartObjects.Authoring;
using Xunit;
using SmartObjectRibbonEnums = SourceCode.MelneLin.SmartObjects.Shared.ApplicationSmartObjectRibbonEnums;
using SodxRibbon = SourceCode.MelneLin.SmartObjects.SodxRibbon;

namespace SourceCode.Tests
{
    /// <summary>Keeps what is traced; the studio's exception manager traces each error it reports.</summary>
    public sealed class ReportListener : TraceListener
    {
        private readonly StringBuilder _text = new StringBuilder();

        public string Text { get { return _text.ToString(); } }

        public override void Write(string message) { _text.Append(message); }

        public override void WriteLine(string message) { _text.AppendLine(message); }
    }

    [Collection("ConfigurationManager")]
    public class Part027SmartObjectsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "smartobjects-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldFilePath = ConfigurationManager.FilePath;
        private readonly string _oldProfilePath = Shared.ProfileConfigurationPath;
        private readonly ReportListener _reports = new ReportListener();
        private readonly frmMelneLin _form;

        public Part027SmartObjectsTests()
        {
            Directory.CreateDirectory(_folder);
            Trace.Listeners.Add(_reports);
            _form = TestProcessLoader.StartStudio(_folder, "<configuration><environments><environment name='K2Environment'><plugins>" +
                "<plugin name='SmartObjectRibbon' text='SmartObject ribbon' type='SourceCode.MelneLin.SmartObjects.SodxRibbon, SourceCode.MelneLin.SmartObjects'/>" +
                "<plugin name='SmartObjectFileType' text='SmartObject file type' type='SourceCode.MelneLin.SmartObjects.SodxFileTypeHandler, SourceCode.MelneLin.SmartObjects'/>" +
                "</plugins></environment></environments></configuration>");
        }

        public void Dispose()
        {
            _form.Dispose();
            Trace.Listeners.Remove(_reports);
            ConfigurationManager.FilePath = _oldFilePath;
            Shared.ProfileConfigurationPath = _oldProfilePath;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void StudioStartReportsTheLicenceRefusalOfTheFileTypeAndGoesOn()
        {
            K2ApplicationManager manager = _form.K2Env.ApplicationManager;
            Assert.Contains("SmartObject file type: " + Resource2.String_soFeatureNotSupported, _reports.Text);
            Assert.IsType<SodxRibbon>(Assert.Single(manager.Plugins));
        }

        [Fact]
        public void RibbonButtonsSendTheDesignerCommandsOfTheirIds()
        {
            SodxRibbon ribbon = (SodxRibbon)_form.K2Env.ApplicationManager.Plugins.Single();
            KryptonRibbonTab tab = _form.K2RibbonService.K2RibbonTab("SmartObject");
            Assert.Equal(new[] { "SmartObject", "Properties", "Methods" }, tab.Groups.Cast<KryptonRibbonGroup>().Select(g => g.TextLine1).ToArray());
            Assert.Equal(StandardCommands.AddProperty, ribbon.LookupCommand(SmartObjectRibbonEnums.SMARTOBJECT_PROP_ADD));
            Assert.Equal(-1, ribbon.LookupCommand(SmartObjectRibbonEnums.SMARTOBJECT_METHOD_RESET).ID);

            // With no SmartObject open the command goes nowhere; "Remove All" turns itself off.
            KryptonRibbonGroupButton removeAll = _form.K2RibbonService.K2RibbonButton("SmartObject", "Properties", string.Empty, "Remove All");
            removeAll.PerformClick();
            Assert.False(removeAll.Enabled);
        }

        [Fact]
        public void DefinitionSitedInADesignerGivesItsViewsTheDesignersSelectionAndLeavesItWhenDisposed()
        {
            using (System.ComponentModel.Design.DesignSurface surface = new System.ComponentModel.Design.DesignSurface(typeof(System.Windows.Forms.UserControl)))
            {
                System.ComponentModel.Design.IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)surface.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
                SmartObjectDefinition definition = new SmartObjectDefinition();
                host.Container.Add(definition);
                System.ComponentModel.Design.ISelectionService selection = ((SourceCode.Framework.View)definition.CurrentView).Selection;
                Assert.Same(surface.GetService(typeof(System.ComponentModel.Design.ISelectionService)), selection);

                definition.Dispose();
                Assert.DoesNotContain(definition, host.Container.Components.Cast<object>());
                Assert.Null(((SourceCode.Framework.View)definition.CurrentView).Selection);
            }
        }
    }
}

using System;
using SourceCode.Configuration;
using SourceCode.Workflow.Expressions.Wizard;
using SourceCode.Workflow.Functions.Wizard;
using SourceCode.Workflow.Functions.Wizard.Plugin;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.WizardFramework;
using Xunit;

namespace SourceCode.Tests
{
    public class Part039FunctionsWizardTests
    {
        [Theory]
        [InlineData("Function FieldPart Wizard", typeof(FunctionFieldPartWizard))]
        [InlineData("Expression FieldPart Wizard", typeof(ExpressionFieldPartWizard))]
        public void TheStudioFindsTheFieldPartWizardByItsConfigurationName(string name, Type expected)
        {
            Assert.Equal(expected, StudioWizards.Service().GetWizardType(name));
        }

        [Fact]
        public void AFunctionDroppedInAFieldBoxGetsItsWizardFromTheStudiosWizardService()
        {
            var wizards = StudioWizards.Service();
            var activity = new SourceCode.Workflow.Authoring.Activity("A");
            object dragged = new FunctionItem(new FunctionPlugin(), typeof(Guid).GetMethod("NewGuid")).DragData;

            var part = WizardHelper.DroppedFieldPart(dragged);
            var wizard = Assert.IsType<FunctionFieldPartWizard>(WizardHelper.CreateFieldPartWizard(wizards, part, activity));

            Assert.Equal("NewGuid", ((SourceCode.Workflow.Functions.Design.FunctionFieldPart)part).Name);
            Assert.Same(activity, wizard.ContextObject);
            // Its configure page is WPF: where WPF does not load, the wizard cannot take the part.
            Exception page = Record.Exception(() => wizard.InitializeFieldPart(part));
            Assert.True(page == null || page is TypeLoadException, page?.ToString());
        }

        [Fact]
        public void TheStudioObjectBrowserLoadsTheFunctionPluginItIsConfiguredWith()
        {
            StudioWizards.Service();
            string type = ConfigurationManager.Plugins["Functions"].Type;

            ObjectBrowserPlugin plugin = new ObjectBrowserPluginsManager().LoadPlugin(type, null, IntPtr.Zero);

            Assert.IsType<FunctionPlugin>(plugin);
            Assert.Equal("Functions", plugin.Name);
            Assert.IsType<FunctionRootItem>(plugin.RootItem);
        }
    }
}

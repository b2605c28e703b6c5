using System;
using SourceCode.Configuration;
using SourceCode.Workflow.Expressions.Wizard;
using SourceCode.Workflow.Functions.Wizard;
using SourceCode.Workflow.Functions.Wizard.Plugin;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.Plugins.ObjectBrowser;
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

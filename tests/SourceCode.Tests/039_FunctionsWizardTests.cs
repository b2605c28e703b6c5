using System;
using System.IO;
using System.Linq;
using SourceCode.Configuration;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Expressions.Design;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Expressions.Wizard;
using SourceCode.Workflow.Functions.Wizard;
using SourceCode.Workflow.Functions.Wizard.Plugin;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.WizardFramework;
using Xunit;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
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

        [Fact]
        public void TheStudiosFolderHoldsTheFunctionsThePluginListsAndExpressionsCall()
        {
            string old = ConfigurationManager.ConfigurationFolder;
            StudioWizards.Service();
            ConfigurationManager.ConfigurationFolder = Path.Combine(ConfigurationManager.ConfigurationFolder, "bin", "Debug", "net48");
            try
            {
                FunctionPlugin plugin = new FunctionPlugin();
                plugin.RootItem.LoadItems();
                string[] categories = plugin.RootItem.Items.Select(i => i.Text).ToArray();
                Assert.All(new[] { "Data", "Excel Services Functions", "Mathematical", "SharePoint", "Text" }, c => Assert.Contains(c, categories));

                FunctionCache.Reload();
                ExpressionFieldPart expression = new ExpressionFieldPart();
                expression.Expression.Parts.Add(new ValueTypePart("Mathematical.Power(2, 3) + 1"));
                Assert.False(expression.Compile().Errors.HasErrors);
            }
            finally
            {
                ConfigurationManager.ConfigurationFolder = old;
                FunctionCache.Reload();
            }
        }
    }
}

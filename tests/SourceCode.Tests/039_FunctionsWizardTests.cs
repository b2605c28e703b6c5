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
            Assert.Equal("NewGuid", ((SourceCode.Workflow.Functions.Design.FunctionFieldPart)part).Name);

            // The wizard holds WPF pages: where WPF does not load (Mono), Mono may refuse to make it or it cannot take the part.
            Exception wpf = Record.Exception(() =>
            {
                SolriVoPartWizard wizard = WizardHelper.CreateFieldPartWizard(wizards, part, activity);
                Assert.Equal(typeof(FunctionFieldPartWizard), wizard.GetType());
                Assert.Same(activity, wizard.ContainerObject);
                wizard.InitializeFieldPart(part);
            });
            Assert.True(wpf == null || wpf is TypeLoadException && wpf.ToString().Contains("PresentationFramework"), wpf?.ToString());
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
            ConfigurationManager.ConfigurationFolder = Path.Combine(Path.GetDirectoryName(ConfigurationManager.FilePath), "bin", "Debug", "net48");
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

        [Fact]
        public void AFunctionMarkedObsoleteWithAMessageIsLeftOutOfItsCategory()
        {
            string old = ConfigurationManager.ConfigurationFolder;
            string folder = Path.Combine(Path.GetTempPath(), "functions039-" + Guid.NewGuid().ToString("N"));
            StudioWizards.Service();
            Directory.CreateDirectory(Path.Combine(folder, "Functions"));
            var results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", typeof(SourceCode.Framework.CategoryAttribute).Assembly.Location }, Path.Combine(folder, "Functions", "Legacy.dll")),
                "[SourceCode.Framework.Category(null, \"Legacy\", null)] public static class Legacy { public static int Now() { return 1; } [System.Obsolete(\"Use Now\")] public static int Then() { return 0; } }");
            Assert.Empty(results.Errors);
            ConfigurationManager.ConfigurationFolder = folder;
            try
            {
                FunctionPlugin plugin = new FunctionPlugin();
                plugin.RootItem.LoadItems();
                var legacy = (ObjectBrowserItem)plugin.RootItem.Items.Single(i => i.Text == "Legacy");
                legacy.LoadItems();

                Assert.Equal(new[] { "Now(Integer)" }, legacy.Items.Select(i => i.Text).ToArray());
            }
            finally
            {
                ConfigurationManager.ConfigurationFolder = old;
                Directory.Delete(folder, true);
            }
        }
    }
}

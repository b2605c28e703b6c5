using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SourceCode.Workflow.WizardSDK;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// The template wizard's child-project step: Visual Studio's RunStarted reads the answers the
    /// root run saved to ..\params.kwpx. RunStarted itself also holds the WPF dialog, which Mono
    /// cannot compile, so the step is called as RunStarted calls it.
    /// </summary>
    public class Part036WizardSDKTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wizsdk-" + Guid.NewGuid().ToString("N"));

        public Part036WizardSDKTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static void ReadWizardData(SDKWizard wizard, Dictionary<string, string> tokens)
        {
            MethodInfo read = typeof(SDKWizard).GetMethod("ReadWizardData", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Dictionary<string, string>) }, null);
            read.Invoke(wizard, new object[] { tokens });
        }

        // The destination of a child project is <solution>\<project>; the saved answers sit in <solution>.
        private Dictionary<string, string> Tokens()
        {
            return new Dictionary<string, string> { { "$destinationdirectory$", _dir + "\\MyDesign" }, { "$exclusiveproject$", "false" } };
        }

        [Theory]
        [InlineData("True", "WindowsWorkflowExtender")]
        [InlineData("False", "CodeExtender")]
        public void ChildProjectTakesTheSavedAnswers(string wwf, string extender)
        {
            File.WriteAllText(Path.Combine(_dir, "params.kwpx"),
                "{a1b2};MyWizard;MyWizardWizard;MyWizardPropertyWizard;{c3d4};MyDesign;MyEvent;MyEventItem;MyPropDef;MyWizDef;ServerEvent;" +
                "Wizard desc;Design desc;C:\\icons\\w.ico;C:\\icons\\d.ico;" + wwf + ";CodeExt;{e5};{f6};XomlExt;x");
            SDKWizard wizard = new SDKWizard();
            Dictionary<string, string> tokens = Tokens();

            ReadWizardData(wizard, tokens);

            Assert.Equal("a1b2", tokens["$wizardprojectguid$"]);
            Assert.Equal("MyWizard", tokens["$safewizardprojectname$"]);
            Assert.Equal("MyEventItem", tokens["$safedesigneventitemname$"]);
            Assert.Equal("d.ico", tokens["$safedesignicon$"]);
            Assert.Equal("w.ico", tokens["$safewizardicon$"]);
            Assert.Equal(extender, tokens["$safewizardwwfextender$"]);
            Assert.Equal("f6", tokens["$wizardpropertywizardguid$"]);
            Assert.Equal(Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.FilePath), tokens["$buildpath$"]);
            Assert.True(wizard.ShouldAddProjectItem("Event.cs"));
        }

        [Fact]
        public void WithoutSavedAnswersTheGenerationIsRefused()
        {
            SDKWizard wizard = new SDKWizard();
            Dictionary<string, string> tokens = Tokens();

            ReadWizardData(wizard, tokens);

            Assert.False(tokens.ContainsKey("$safewizardprojectname$"));
            Assert.False(wizard.ShouldAddProjectItem("Event.cs"));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Placeholder;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>A process with one activity for an event, and a configuration folder of its own holding the shipped code templates.</summary>
    public sealed class EventHost : IDisposable
    {
        readonly string _oldFolder = ConfigurationManager.ConfigurationFolder;

        public EventHost(Event e)
        {
            Folder = Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            ConfigurationManager.ConfigurationFolder = Folder;
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CodeFileResolver.TemplatesFolderName);
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(Folder, CodeFileResolver.TemplatesFolderName, file.Substring(shipped.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Process = new Process { Name = "P" };
            Activity = new Activity("A");
            Process.Activities.Add(Activity);
            Activity.Events.Add(e);
        }

        public string Folder { get; private set; }
        public Process Process { get; private set; }
        public Activity Activity { get; private set; }

        /// <summary>Writes a code template under the Templates folder.</summary>
        public void AddTemplate(string relativePath, string content)
        {
            string path = Path.Combine(Folder, CodeFileResolver.TemplatesFolderName, relativePath.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }

        public void Dispose()
        {
            ConfigurationManager.ConfigurationFolder = _oldFolder;
            Directory.Delete(Folder, true);
        }
    }

    [Collection("ConfigurationManager")]
    public class Part037PlaceholderTests
    {
        [Fact]
        public void ThePlaceholderStepGetsItsCodeTemplatesOnceAndKeepsThem()
        {
            var e = new PlaceholderEvent();
            using (var host = new EventHost(e))
            {
                host.AddTemplate(@"Design.PlaceHolderEventItem\EventItem.cs", "class EventItem {}");
                host.AddTemplate(@"Design.PlaceHolderEventItem\Other.cs", "class Other {}");

                var build = e.EventItem.PrepareForBuild();
                e.EventItem.PrepareForBuild();

                var file = Assert.Single(e.EventItem.Extender.CodeFiles);
                Assert.Equal("EventItem.cs", file.OriginalFileName);
                Assert.Equal("<Configuration />", build.Configuration);
                Assert.Equal(EventTypes.Server, e.Type);

                var loaded = ModelPersistence.RoundTrip(host.Process).Activities["A"].Events.Single();
                Assert.IsType<PlaceholderEventItem>(loaded.EventItem);
                Assert.Equal("class EventItem {}", loaded.EventItem.Extender.CodeFiles.Single().Content);
            }
        }

        [Fact]
        public void AStepOutsideAProcessGetsNoCode()
        {
            var e = new PlaceholderEvent();
            e.EventItem.PrepareForBuild();
            Assert.Empty(e.EventItem.Extender.CodeFiles);
        }
    }
}

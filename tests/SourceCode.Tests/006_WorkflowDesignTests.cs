using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Framework.Deployment;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using Xunit;

namespace SourceCode.Tests
{
    public class Part006WorkflowDesignTests
    {
        [Fact]
        public void TheWebLayoutIsSavedLoadedAndDeployedWithTheProcess()
        {
            var process = new Process { Name = "Leave", ServerFolderPath = @"HR\Requests" };
            var start = new Activity("Start");
            var approve = new Activity("Approve");
            var submit = new Event { Name = "Submit" };
            approve.Events.Add(submit);
            process.Activities.Add(start);
            process.Activities.Add(approve);
            var line = new Line { Name = "Go" };
            process.Lines.Add(line);
            var view = new WebView();
            process.Views.Add(view);

            var layout = view.ActivityLayoutData(approve);
            layout.Location = new Point(40, 60);
            layout.DisplayName = "Approve";
            layout.IsStart = true;
            layout.Width = 120;
            layout.EventLayoutData(submit);
            var lineLayout = view.LineLayoutData(line);
            lineLayout.EndX = 300;
            lineLayout.Label = "go on";

            var loaded = ModelPersistence.RoundTrip(process);

            var loadedView = Assert.IsType<WebView>(loaded.Views.Single());
            var loadedApprove = loaded.Activities["Approve"];
            var loadedLayout = loadedView.ActivityLayoutData(loadedApprove);
            Assert.Equal(new Point(40, 60), loadedLayout.Location);
            Assert.True(loadedLayout.IsStart);
            Assert.Equal(approve.Guid, loadedLayout.Guid);
            Assert.Single(loadedLayout.EventsLayoutData);
            Assert.Equal(300, loadedView.LineLayoutData(loaded.Lines["Go"]).EndX);

            var package = new DeploymentPackage();
            loaded.PrepareForDeployment(package);

            var resource = Assert.Single(package.Resources);
            Assert.Equal(ResourceGroups.WebLayout, resource.Group);
            Assert.Equal("HR-Requests-Leave-WebView", resource.Name);
            var xml = XElement.Parse(resource.Data);
            var activity = xml.Element("Activities").Elements("Activity").Single();
            Assert.Equal(approve.Guid.ToString("B"), (string)activity.Attribute("guid"));
            Assert.Equal("True", (string)activity.Attribute("isStart"));
            Assert.Equal("40", (string)activity.Element("X"));
            Assert.Equal("go on", (string)xml.Element("Lines").Element("Line").Attribute("displayName"));
        }

        [Fact]
        public void TheEventTypeOfAnActivityLayoutIsKeptThroughSaveAndLoad()
        {
            var process = new Process { Name = "Leave" };
            var approve = new Activity("Approve");
            process.Activities.Add(approve);
            var view = new WebView();
            process.Views.Add(view);
            view.ActivityLayoutData(approve).EventType = "ClientEvent";

            var loaded = ModelPersistence.RoundTrip(process);

            var loadedView = Assert.IsType<WebView>(loaded.Views.Single());
            Assert.Equal("ClientEvent", loadedView.ActivityLayoutData(loaded.Activities["Approve"]).EventType);
        }

        [Fact]
        public void LayoutsAreFoundByNameWhateverTheCase()
        {
            var view = new WebView();
            var activity = new Activity("A");
            var layout = view.ActivityLayoutData(activity);

            Assert.Same(layout, view.ActivitiesLayoutData[activity.Guid.ToString("B").ToUpperInvariant()]);
            Assert.Same(layout, view.ActivityLayoutData(activity));
            view.ActivitiesLayoutData.Remove(activity.Guid.ToString("B"));
            Assert.Empty(view.ActivitiesLayoutData);
        }
    }
}

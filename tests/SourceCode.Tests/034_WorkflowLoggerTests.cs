using System;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using SourceCode.Workflow.Logger;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// ETW is Windows-only and Mono's EventSource sends nothing to listeners, so the events
    /// themselves are followed through their declarations; the start/stop pairs run as the server
    /// calls them.
    /// </summary>
    public class Part034WorkflowLoggerTests
    {
        static readonly Type Source = typeof(WorkflowLogger).GetNestedType("NestedETWWorkflowLogger", BindingFlags.NonPublic);

        [Fact]
        public void ProcessInstance_StartAndStopPairOnOneActivity()
        {
            var logger = new WorkflowLogger(Guid.NewGuid(), 1);
            var outer = EventSource.CurrentThreadActivityId;
            var scope = logger.ExecuteProcessInstanceStart(5, @"Sales\Order", @"DOMAIN\ann");
            Assert.Equal(EventSource.CurrentThreadActivityId, scope.ActivityId);
            logger.ExecuteProcessInstanceStop(scope, 42);
            Assert.Equal(outer, EventSource.CurrentThreadActivityId);
        }

        [Fact]
        public void WorklistAction_StartAndStopPairOnOneActivity()
        {
            var logger = new WorkflowLogger(Guid.NewGuid(), 1);
            var outer = EventSource.CurrentThreadActivityId;
            var scope = logger.ExecuteWorklistActionStart(@"DOMAIN\ann", 5, @"Sales\Order", "Approve");
            Assert.Equal(EventSource.CurrentThreadActivityId, scope.ActivityId);
            logger.ExecuteWorklistActionStop(scope);
            Assert.Equal(outer, EventSource.CurrentThreadActivityId);
        }

        [Theory]
        [InlineData("ExecuteProcessInstanceStart", 1, 1, 5)]
        [InlineData("ExecuteProcessInstanceStop", 2, 1, 2)]
        [InlineData("ExecuteWorklistActionStart", 3, 2, 6)]
        [InlineData("ExecuteWorklistActionStop", 4, 2, 1)]
        public void Events_KeepTheirIdsTasksAndLocalizedMessages(string name, int id, int task, int arguments)
        {
            var method = Source.GetMethod(name);
            var evt = method.GetCustomAttribute<EventAttribute>();
            Assert.Equal((id, (EventTask)task, arguments), (evt.EventId, evt.Task, method.GetParameters().Length));

            var source = Source.GetCustomAttribute<EventSourceAttribute>();
            Assert.Equal("SourceCode-Workflow", source.Name);
            var resources = new ResourceManager(source.LocalizationResources, Source.Assembly);
            var message = resources.GetString("event_" + name, CultureInfo.InvariantCulture);
            Assert.Contains("{" + (arguments - 1) + "}", message);
            Assert.NotNull(resources.GetString("task_" + name.Substring(0, name.Length - (name.EndsWith("Start") ? 5 : 4)), CultureInfo.InvariantCulture));
        }
    }
}

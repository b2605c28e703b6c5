using System.Linq;
using System.Xml;
using SourceCode.Workflow.LogExtensions;
using SourceCode.Workflow.Runtime;
using Xunit;

namespace SourceCode.Tests
{
    [LogType(LogType.ProcInstCreate), LogType(LogType.ProcInstSave)]
    public class Part068ProcessLog : IK2LogService
    {
        public void Start(XmlNode setup) { }
        public void Stop() { }
        public void Initialize() { }
        public bool Execute(IK2LogServiceContext context) => true;
    }

    public class Part068WorkflowContractsTests
    {
        [Fact]
        public void SessionData_HoldsValuesByName()
        {
            var data = new SessionData();
            data["user"] = "ann";
            data["user"] = "bob";
            Assert.Equal("bob", data["user"]);
            Assert.Null(data["missing"]);
        }

        [Fact]
        public void LogService_DeclaresEveryMessageTypeItHandles()
        {
            var handled = typeof(Part068ProcessLog).GetCustomAttributes(typeof(LogTypeAttribute), false).Cast<LogTypeAttribute>().Select(a => (int)a.MessageType).OrderBy(n => n);
            Assert.Equal(new[] { 1, 60 }, handled);
            Assert.Equal(new[] { 8, 29, 30, 38, 39, 56, 62 }, new[] { LogType.EventInstCreate_WithoutListType, LogType.ParticipateRTM, LogType.RemoveLogBatch, LogType.ActInstSlotCreateRTM, LogType.ActInstSlotSaveRTM, LogType.ProcRemoveByName, LogType.EventInstCreate }.Select(t => (int)t));
        }
    }
}

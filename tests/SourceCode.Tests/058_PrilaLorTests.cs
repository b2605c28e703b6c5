using System;
using System.Linq;
using HostServer;
using SourceCode.PrilaLor;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>The admin library against the stand-in's workflow server protocol.</summary>
    public class PrilaLorTests : IDisposable
    {
        private readonly HostServer.HostServer _server = HostServer.HostServer.Start(0);
        private readonly WorkflowStore _workflow;
        private readonly K2Manager _manager = new K2Manager();
        private readonly WfProcess _leave;

        public PrilaLorTests()
        {
            _workflow = _server.Store.Workflow;
            var approve = new WfActivity { Name = "Approve", Events = { new WfEvent { Name = "Manager Approval" } } };
            var archive = new WfActivity { Name = "Archive" };
            _leave = _workflow.Deploy("HR", "Leave", new WfProcess { Activities = { approve, archive } });
            Assert.True(_manager.Login("localhost", _server.WorkflowPort));
        }

        public void Dispose()
        {
            _manager.Logout();
            _server.Dispose();
        }

        private WfInstance Start(string folio, string originator)
        {
            var instance = new WfInstance { ID = _workflow.NextId(), ProcID = _leave.ID, Folio = folio, Originator = originator, Status = WfInstance.Active, StartDate = DateTime.Now, CurrentActivity = "Approve" };
            _workflow.Instances.Add(instance);
            _workflow.Worklist.Add(new WfWorklistItem { ID = _workflow.NextId(), ProcInstID = instance.ID, Destination = "CORP\\ann", ActivityName = "Approve", EventName = "Manager Approval", StartDate = DateTime.Now, Status = 1 });
            return instance;
        }

        [Fact]
        public void Login_GivesTheUserAdminRights_AndANonAdminIsRefused()
        {
            Assert.True(_manager.Server.AdminRights);
            Assert.Equal(Environment.UserName, _manager.Server.LoggedOnUser);

            var other = new K2Manager();
            other.Login("localhost", _server.WorkflowPort, "UserID=bob;Integrated=False");
            var error = Assert.Throws<Exception>(() => other.GetProcSets());
            Assert.Contains("'bob' does not have the necessary rights", error.Message);
            other.Logout();
        }

        [Fact]
        public void ServerSettings_AreSavedAndReadBack_AndNoLicenceIsGranted()
        {
            _manager.Server.LoadServerSettings();
            _manager.Server.DBServer = "db.local";
            _manager.Server.ThreadPoolingCount = 8;
            _manager.Server.UMData = "OU=R&D";
            Assert.Equal("True", _manager.UpdateServerSettings());

            var fresh = new K2Manager();
            fresh.Login("localhost", _server.WorkflowPort);
            fresh.Server.LoadServerSettings();
            Assert.Equal("db.local", fresh.Server.DBServer);
            Assert.Equal(8, fresh.Server.ThreadPoolingCount);
            Assert.Equal("OU=R&D", fresh.Server.UMData);

            Assert.True(fresh.Server.SaveServerInfo(_server.WorkflowPort, "KEY-1", "0,2"));
            fresh.Server.LoadServerInfo();
            Assert.Equal("KEY-1", fresh.Server.LicenseKey);
            Assert.Equal(0, fresh.Server.NumberofUsers);
            Assert.Equal("0,2", fresh.Server.CPUConfig);
            fresh.Logout();
        }

        [Fact]
        public void ProcessSetsVersionsAndFolders_AndSetDefaultVersion()
        {
            var second = _workflow.Deploy("HR", "Leave", new WfProcess { Activities = { new WfActivity { Name = "Approve" } } });

            var set = _manager.GetProcSets().Cast<ProcessSet>().Single();
            Assert.Equal(@"HR\Leave", set.FullName);
            Assert.Equal(second.ID, set.ProcID);
            Assert.Equal(new[] { 1, 2 }, _manager.GetProcessVersions(set.ProcSetID).Cast<Process>().Select(p => p.VersionNumber));
            Assert.Equal("Leave", _manager.GetProcessFolders().Cast<ProcessFolder>().Single().ProcessSets.Cast<ProcessSet>().Single().Name);

            Assert.True(_manager.SetDefaultProcess(@"HR\Leave", _leave.ID));

            Assert.Equal(_leave.ID, _manager.GetProcSets().Cast<ProcessSet>().Single().ProcID);
        }

        [Fact]
        public void ProcessInstances_ListStopStartGotoActivityAndDelete()
        {
            var first = Start("LR-001", "CORP\\joe");
            Start("LR-002", "CORP\\sue");

            Assert.Equal("LR-001", _manager.GetProcessInstancesAll(Originator: "joe").Cast<ProcessInstance>().Single().Folio);
            Assert.Equal(2, _manager.GetProcessInstances().Count);

            Assert.True(_manager.StopProcessInstances(first.ID));
            Assert.Equal(WfInstance.Stopped, first.Status);
            Assert.True(_manager.StartProcessInstances(first.ID));
            Assert.Equal(WfInstance.Active, first.Status);
            Assert.Contains("is not stopped", Assert.Throws<Exception>(() => _manager.StartProcessInstances(first.ID)).Message);

            Assert.True(_manager.GotoActivity(first.ID, "Archive"));
            Assert.Equal("Archive", first.CurrentActivity);
            Assert.DoesNotContain(_workflow.Worklist, w => w.ProcInstID == first.ID);

            Assert.True(_manager.DeleteProcessInstances(first.ID, true));
            Assert.Equal("LR-002", _manager.GetProcessInstancesProcSet(_workflow.ProcessSets[0].ID).Cast<ProcessInstance>().Single().Folio);
        }

        [Fact]
        public void ErrorProfiles_CreateUpdateDelete_AndTheirErrorLogs()
        {
            var instance = Start("LR-003", "CORP\\joe");
            _workflow.Errors.Add(new WfError { ID = 7, ProcInstID = instance.ID, ProcSetID = _workflow.ProcessSets[0].ID, Description = "Destination rule failed", Item = "Approve", Date = DateTime.Now });
            var profile = new ErrorProfile { Name = "HR errors", ProcessSetID = _workflow.ProcessSets[0].ID, ProcessSetName = @"HR\Leave" };

            long id = _manager.CreateErrorProfile(ref profile);

            Assert.Equal("Destination rule failed", _manager.GetErrorLogs(id).Cast<ErrorLogItem>().Single().Description);
            profile.Name = "Leave errors";
            Assert.True(_manager.UpdateErrorProfile(profile));
            Assert.Equal("Leave errors", _manager.GetErrorProfiles().Cast<ErrorProfile>().Single().Name);
            Assert.True(_manager.DeleteErrorProfile(id));
            Assert.Equal(0, _manager.GetErrorProfiles().Count);
        }

        [Fact]
        public void ErrorLogsAndProcessVersionsIndexToTheirItems()
        {
            _workflow.Errors.Add(new WfError { ID = 9, ProcInstID = Start("LR-008", "CORP\\joe").ID, ProcSetID = _workflow.ProcessSets[0].ID, Description = "Escalation failed", Date = DateTime.Now });
            var profile = new ErrorProfile { Name = "All", ProcessSetID = _workflow.ProcessSets[0].ID };
            var logs = _manager.GetErrorLogs(_manager.CreateErrorProfile(ref profile));
            Assert.Same(logs.Cast<ErrorLogItem>().Single(), logs[0]);

            var versions = (ProcessVersions)Activator.CreateInstance(typeof(ProcessVersions), true);
            var version = new ProcessVersion();
            versions.Add(version);
            Assert.Same(version, versions[0]);
        }

        [Fact]
        public void AnIPCErrorOfTheLogLoadsItsCallDetails()
        {
            var instance = Start("LR-007", "CORP\\joe");
            _workflow.Errors.Add(new WfError { ID = 8, TypeID = 20, ObjectID = 8, ProcInstID = instance.ID, ProcSetID = _workflow.ProcessSets[0].ID, Date = DateTime.Now, IPCServer = "wf2", IPCPort = 5253, IPCProcess = @"HR\Archive" });
            var profile = new ErrorProfile { Name = "All", ProcessSetID = _workflow.ProcessSets[0].ID };
            var item = _manager.GetErrorLogs(_manager.CreateErrorProfile(ref profile)).Cast<ErrorLogItem>().Single();

            item.LoadIPCErrorDetails(_manager);
            item.LoadIPCReturnErrorDetails(_manager);

            Assert.Equal(20, item.TypeID);
            Assert.Equal(new object[] { "wf2", 5253, @"HR\Archive" }, new object[] { item.IPCErrorDetails.Server, item.IPCErrorDetails.Port, item.IPCErrorDetails.Process });
            Assert.Equal("wf2", item.IPCReturnErrorDetails.Server);
        }

        [Fact]
        public void Worklist_ListRedirectAndRelease()
        {
            Start("LR-004", "CORP\\joe");

            var item = _manager.GetWorkListItems(Destination: "ann").Cast<WorkListItem>().Single();
            Assert.Equal(WorkListItem.WorklistStatus.Open, item.Status);
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(new System.IO.MemoryStream(), _manager.GetWorkListItems(Destination: "ann"));

            Assert.True(_manager.RedirectWorklistItem((int)item.ID, "CORP\\max"));
            Assert.True(_manager.ReleaseWorklistItem((int)item.ID));

            var moved = _manager.GetWorkListItems(Destination: "max").Cast<WorkListItem>().Single();
            Assert.Equal(WorkListItem.WorklistStatus.Available, moved.Status);
            Assert.Equal(0, _manager.GetWorkListItems(Destination: "ann").Count);
        }

        [Fact]
        public void ProcessAndActivityMetadata_AndTheActivitiesAnInstanceReached()
        {
            _leave.DataFields.Add(new WfField { Name = "Days", Type = "Integer" });
            _leave.Activities[0].XmlFields.Add(new WfField { Name = "Request" });

            var activities = _manager.GetProcActivities(_leave.ID).Cast<Activity>().ToList();
            Assert.Equal(new[] { "Approve", "Archive" }, activities.Select(a => a.Name));
            Assert.Equal("Manager Approval", _manager.GetActivityEvents((int)activities[0].ID).Cast<Event>().Single().Name);
            Assert.Equal(1, _manager.GetProcessDataFields(_leave.ID).Cast<ProcessDataField>().Single().Type);
            Assert.Equal("Request", _manager.GetActivityXmlFields(_leave.ID, (int)activities[0].ID).Cast<ActivityXmlField>().Single().Name);
            Assert.Equal("Approve", _manager.GetProcInstActivities(Start("LR-005", "CORP\\joe").ID).Cast<Activity>().Single().Name);
        }

        [Fact]
        public void RepairError_ReplacesTheFailedCode_AndTheInstanceRunsAgain()
        {
            var instance = Start("LR-006", "CORP\\joe");
            instance.Status = WfInstance.Error;
            _workflow.CodeItems.Add(new WfCodeItem { ID = 40, Name = "Archive", Text = "Save(folder);" });
            _workflow.Errors.Add(new WfError { ID = 41, ProcInstID = instance.ID, ProcSetID = _workflow.ProcessSets[0].ID, CodeID = 40, Date = DateTime.Now });
            Assert.Equal("Save(folder);", _manager.GetCodeItem(40).CodeText);

            Assert.True(_manager.RepairError(41, "Save(fallback);"));

            Assert.Equal("Save(fallback);", _manager.GetCodeItem(40).CodeText);
            Assert.Equal(WfInstance.Active, instance.Status);
            Assert.Contains("Error 41 does not exist", Assert.Throws<Exception>(() => _manager.RepairError(41, "")).Message);
        }

        [Fact]
        public void StringTableEditsAreSentTogether_AndDestinationQueueIntervals()
        {
            _workflow.StringTables["HR"] = new System.Collections.Generic.Dictionary<string, string> { { "Approver", "CORP\\ann" }, { "Archive", "/hr" } };
            _workflow.DestQueues.Add(new WfDestQueue { ID = 50, Name = "HR Managers", Interval = 60 });

            _manager.AddStringTableEntry("HR", "Limit", "5");
            _manager.EditStringTableEntry("HR", "Approver", "Manager", "CORP\\max");
            _manager.DeleteStringTableEntry("HR", "Archive");
            Assert.Equal(2, _manager.GetStringTable("HR").Count);
            Assert.True(_manager.UpdateStringTable());
            Assert.True(_manager.UpdateDestQueue(50, 30));

            var table = _manager.GetStringTableList().Cast<StringTable>().Single();
            Assert.Equal(new[] { "Limit=5", "Manager=CORP\\max" }, table.Cast<StringTableEntry>().Select(e => e.Name + "=" + e.Value).OrderBy(e => e));
            Assert.Equal(30, _manager.GetDestQueues().Cast<DestQueue>().Single().Interval);
        }

        [Fact]
        public void Export_SendsTheXmlAndTheReferencedFiles()
        {
            var file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "ref");
            var export = new Export { Xml = "<export />" };
            export.AddReference(file);

            Assert.True(_manager.Export(export));

            var sent = _workflow.Exports.Single();
            Assert.Equal("<export />", sent.Xml);
            Assert.Equal(System.IO.Path.GetFileName(file), sent.Files.Single().Item1);
            Assert.Equal("ref", System.Text.Encoding.ASCII.GetString(sent.Files.Single().Item3));
            System.IO.File.Delete(file);
        }

        [Fact]
        public void SqlFiltersStayBalanced()
        {
            ExpressionBuilder.ExpressionObjectsCollection Group(params object[] items)
            {
                var group = new ExpressionBuilder.ExpressionObjectsCollection();
                foreach (var item in items) group.Add(item);
                return group;
            }
            string Sql(params object[] items)
            {
                var builder = new ExpressionBuilder();
                foreach (var item in items) builder.ExpressionObjects.Add(item);
                return builder.Generate();
            }
            object and = new ExpressionBuilder.BoolOp(ExpressionBuilder.BoolOpEnum.boAND), or = new ExpressionBuilder.BoolOp(ExpressionBuilder.BoolOpEnum.boOR);
            object a = new ExpressionBuilder.Expression("a", "=", "1"), b = new ExpressionBuilder.Expression("b", "=", "2");

            Assert.Equal("(a=1 AND b=2)", Sql(and, a, or, b));
            Assert.Equal("((a=1)) AND ((b=2))", Sql(and, Group(Group(a)), Group(Group(b))));
        }

        [Fact]
        public void DirectoryFiltersKeepNamesWithNul_AndEscapeTheNulCharacter()
        {
            Assert.Equal("CN=NULL Users", DSHelper.EscapeFilterChars("CN=NULL Users"));
            Assert.Equal(@"a\00b\2A", DSHelper.EscapeFilterChars("a\0b*"));
        }

        [Fact]
        public void TheGroupSearchPathOfADistinguishedNameIsTheNameItself()
        {
            Assert.Equal("DC=corp,DC=example,DC=com", new DSHelper("corp.example.com").GetLDAPDomain());
            Assert.Equal("DC=corp,DC=com", new DSHelper("DC=corp,DC=com").GetLDAPDomain());
        }

        [Fact]
        public void AParentDomainIsNotAnsweredByItsChild()
        {
            var config = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(DSHelper).Assembly.Location), "K2Server.Config");
            System.IO.File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><DataSources>"
                + "<DataSource Path=\"LDAP://DC=eu,DC=corp,DC=com\" NetBiosName=\"EU\" />"
                + "<DataSource Path=\"LDAP://DC=corp,DC=com\" NetBiosName=\"CORP\" /></DataSources></configuration>");
            try
            {
                var helper = new DSHelper();
                Assert.Equal("CORP\\", helper.GetNetBiosNameFromDNS("LDAP://CN=Ann,DC=corp,DC=com"));
                Assert.Equal("EU\\", helper.GetNetBiosNameFromDNS("LDAP://DC=eu,DC=corp,DC=com"));
            }
            finally
            {
                System.IO.File.Delete(config);
            }
        }

        [Fact]
        public void InstancesLoadIntoAFreshProcess()
        {
            var archive = new SourceCode.Workflow.Runtime.ArchiveX();
            archive.AddInt32(0);
            var process = new Process();
            process.LoadInstances(archive);
            Assert.Empty(process.Instances);
        }

        [Fact]
        public void UsersGroupsAndProcessRights()
        {
            _workflow.Principals.Add(new WfPrincipal { Name = "CORP\\ann", Description = "Ann", Email = "ann@corp" });
            _workflow.Principals.Add(new WfPrincipal { Name = "CORP\\HR", Description = "Human resources", IsGroup = true });
            var procSetID = _workflow.ProcessSets[0].ID;

            Assert.Equal("CORP\\ann", _manager.GetUsers("ann").Cast<User>().Single().Name);
            Assert.Equal("CORP\\HR", _manager.GetGroups("HR").Cast<Group>().Single().Name);

            var rights = new Permissions();
            rights.Add(new ProcSetPermissions { UserName = "CORP\\ann", Start = true, View = true });
            Assert.True(_manager.UpdateProcUserPermissions(procSetID, rights));

            var saved = _manager.GetProcessUserPermissions(procSetID).Cast<ProcSetPermissions>().Single();
            Assert.Equal(new[] { true, true, false }, new[] { saved.Start, saved.View, saved.Admin });
            Assert.Equal(@"HR\Leave", _manager.GetUserPermissions("CORP\\ann").Cast<ProcSetPermissions>().Single().ProcessFullName);
        }
    }
}

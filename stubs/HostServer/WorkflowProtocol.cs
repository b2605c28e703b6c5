// Stands in for the workflow server's own binary protocol (SourceCode.Workflow.Client's
// InternalConnection): a second loopback listener answering the administration calls from the
// Store's WorkflowStore. Each answer is written in the order the client's Load methods read it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SourceCode.Workflow.Client;
using SourceCode.Workflow.Management;
using SourceCode.Workflow.Runtime;

namespace HostServer
{
    public sealed class WorkflowProtocol : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly WorkflowStore _workflow;
        private readonly object _sync;
        private readonly Dictionary<string, Action<Call>> _commands;
        private volatile bool _stopped;

        /// <summary>One request: who sends it, what it holds and the answer being written.</summary>
        private sealed class Call
        {
            public string User;
            public MessageType Type;
            public ArchiveX Request, Answer = new ArchiveX();
        }

        public WorkflowProtocol(WorkflowStore workflow, object sync, int port)
        {
            _workflow = workflow;
            _sync = sync;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _commands = new Dictionary<string, Action<Call>>
            {
                { "ValidateAdmin", c => { c.Answer.AddBool(IsAdmin(c.User)); c.Answer.AddString(c.User); } },
                { "GetServerSettingsLight", c => { SaveLight(c.Answer); c.Answer.AddBool(IsAdmin(c.User)); c.Answer.AddString(c.User); } },
                { "GetServerSettings", c => Admin(c, SaveSettings) },
                { "GetServerInfo", c => Admin(c, GetServerInfo) },
                { "SaveServerInfo", c => Admin(c, SaveServerInfo) },
                { "UpdateServerSettings", c => Admin(c, UpdateServerSettings) },
                { "SaveAnonymous", c => Admin(c, x => _workflow.Settings["AllowAnonymous"] = x.Request.GetBool()) },
                { "GetServerList", c => Admin(c, x => { x.Answer.AddInt32(1); x.Answer.AddString(Dns.GetHostName()); x.Answer.AddInt32(Port); }) },
                { "GetProcSets", c => Admin(c, x => SaveProcessSets(x.Answer, _workflow.ProcessSets)) },
                { "GetProcessVersions", c => Admin(c, GetProcessVersions) },
                { "GetProcessFolders", c => Admin(c, GetProcessFolders) },
                { "SaveProcVerDefault", c => Admin(c, SaveProcVerDefault) },
                { "GetProcessInstances", c => Admin(c, GetProcessInstances) },
                { "GetProcessInstancesProcSet", c => Admin(c, GetProcessInstancesProcSet) },
                { "GetProcessInstancesAll", c => Admin(c, GetProcessInstancesAll) },
                { "StartStoppedProcessInstance", c => Admin(c, StartStoppedProcessInstance) },
                { "StopProcessInstance", c => Admin(c, x => _workflow.GetInstance(x.Request.GetInt32()).Status = WfInstance.Stopped) },
                { "RemoveProcessInstance", c => Admin(c, RemoveProcessInstance) },
                { "GotoActivity", c => Admin(c, GotoActivity) },
                { "GetErrorProfiles", c => Admin(c, GetErrorProfiles) },
                { "InsertErrorProfile", c => Admin(c, x => x.Answer.AddInt64(SaveErrorProfile(x.Request, true))) },
                { "UpdateErrorProfile", c => Admin(c, x => x.Answer.AddBool(SaveErrorProfile(x.Request, false) > 0)) },
                { "DeleteErrorProfile", c => Admin(c, x => { var id = (int)x.Request.GetInt64(); x.Answer.AddBool(_workflow.ErrorProfiles.RemoveAll(p => p.ID == id) > 0); }) },
                { "GetErrorLogs", c => Admin(c, GetErrorLogs) },
                { "GetWorkListItems", c => Admin(c, GetWorkListItems) },
                { "RedirectWorklistItem", c => Admin(c, x => { var item = WorklistItem(x.Request.GetInt32()); item.Destination = x.Request.GetString(); item.Status = 0; }) },
                { "ReleaseWorklistItem", c => Admin(c, x => WorklistItem(x.Request.GetInt32()).Status = 0) },
                { "GetUserManagerType", c => c.Answer.AddString(Setting("UMType", "External")) },
                { "GetUsers", c => GetPrincipals(c, false) },
                { "GetGroups", c => GetPrincipals(c, true) },
                { "GetUserPermissions", c => Admin(c, x => { var name = x.Request.GetString(); SaveRights(x.Answer, _workflow.Rights.Where(r => r.ProcSetID > 0 && !r.IsGroup && Same(r.Principal, name))); }) },
                { "GetGroupPermissions", c => Admin(c, x => { var name = x.Request.GetString(); SaveRights(x.Answer, _workflow.Rights.Where(r => r.ProcSetID > 0 && r.IsGroup && Same(r.Principal, name))); }) },
                { "GetProcSetUserPermissions", c => Admin(c, x => { var id = x.Request.GetInt32(); SaveRights(x.Answer, _workflow.Rights.Where(r => r.ProcSetID == id && !r.IsGroup)); }) },
                { "GetProcSetGroupPermissions", c => Admin(c, x => { var id = x.Request.GetInt32(); SaveRights(x.Answer, _workflow.Rights.Where(r => r.ProcSetID == id && r.IsGroup)); }) },
                { "SaveRights", c => Admin(c, SaveRights) },
                { "GetAdminExportUsers", c => Admin(c, GetAdminExportUsers) },
                { "SaveServerUsers", c => Admin(c, SaveServerUsers) },
                { "RemoveAdminUsers", c => Admin(c, x => { var name = x.Request.GetString(); x.Answer.AddBool(_workflow.Rights.RemoveAll(r => r.ProcSetID == 0 && Same(r.Principal, name)) > 0); }) },
                { "GetProcActivities", c => Admin(c, x => { var id = x.Request.GetInt32(); SaveActivities(x.Answer, id, _workflow.GetProcess(id).Activities); }) },
                { "GetProcInstActivities", c => Admin(c, GetProcInstActivities) },
                { "GetActivityEvents", c => Admin(c, GetActivityEvents) },
                { "GetProcessDataFields", c => Admin(c, x => { var id = x.Request.GetInt32(); SaveFields(x.Answer, id, null, _workflow.GetProcess(id).DataFields, false); }) },
                { "GetProcessXmlFields", c => Admin(c, x => { var id = x.Request.GetInt32(); SaveFields(x.Answer, id, null, _workflow.GetProcess(id).XmlFields, true); }) },
                { "GetActivityDataFields", c => Admin(c, x => GetActivityFields(x, false)) },
                { "GetActivityXmlFields", c => Admin(c, x => GetActivityFields(x, true)) },
                { "GetCodeItem", c => Admin(c, x => { var code = CodeItem((int)x.Request.GetInt64()); x.Answer.AddInt64(code.ID); x.Answer.AddString(code.Text); x.Answer.AddString(code.Name); x.Answer.AddInt32(code.Type); }) },
                { "GetIPCErrorDetails", c => Admin(c, x => { var e = Error((int)x.Request.GetInt64()); x.Answer.AddInt64(e.ID); x.Answer.AddString(e.IPCServer); x.Answer.AddInt32(e.IPCPort); x.Answer.AddString(e.IPCConnectionString); x.Answer.AddString(e.IPCProcess); }) },
                { "GetIPCReturnErrorDetails", c => Admin(c, x => { var e = Error((int)x.Request.GetInt64()); x.Answer.AddInt64(e.ID); x.Answer.AddString(e.IPCServer); x.Answer.AddInt32(e.IPCPort); }) },
                { "RepairError", c => Admin(c, RepairError) },
                { "RepairIPCError", c => Admin(c, x => { var e = Error(x.Request.GetInt32()); e.IPCServer = x.Request.GetString(); e.IPCPort = x.Request.GetInt32(); e.IPCConnectionString = x.Request.GetString(); e.IPCProcess = x.Request.GetString(); Repaired(e); }) },
                { "RepairIPCReturnError", c => Admin(c, x => { var e = Error(x.Request.GetInt32()); e.IPCServer = x.Request.GetString(); e.IPCPort = x.Request.GetInt32(); Repaired(e); }) },
                { "GetStringTableList", c => Admin(c, x => { x.Answer.AddInt32(_workflow.StringTables.Count); foreach (var folder in _workflow.StringTables.Keys) SaveStringTable(x.Answer, folder); }) },
                { "GetStringTable", c => Admin(c, x => SaveStringTable(x.Answer, x.Request.GetString())) },
                { "SaveStringTable", c => Admin(c, SaveStringTable) },
                { "GetDestQueues", c => Admin(c, GetDestQueues) },
                { "SaveDestQueue", c => Admin(c, x => DestQueue(x.Request.GetInt32()).Interval = x.Request.GetInt32()) },
                { "RefreshDestQueue", c => Admin(c, x => DestQueue(x.Request.GetInt32())) },
                { "GetDomains", c => { c.Answer.AddInt32(_workflow.Domains.Count); foreach (var d in _workflow.Domains) { c.Answer.AddString(d.Name); c.Answer.AddString(d.Path); } } },
                { "Export", Export },
            };
        }

        public int Port { get; private set; }

        public void Start()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "Workflow protocol accept" }.Start();
        }

        private void AcceptLoop()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "Workflow protocol session" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            string user = null;
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var reader = new BinaryReader(stream);
                    var writer = new BinaryWriter(stream);
                    while (!_stopped)
                    {
                        var length = reader.ReadInt32();
                        var call = new Call { User = user, Type = (MessageType)reader.ReadByte(), Request = ArchiveX.FromBytes(reader.ReadBytes(length)) };
                        byte[] answer;
                        byte status = 0;
                        try
                        {
                            lock (_sync)
                                user = Dispatch(call) ?? user;
                            answer = call.Answer.ToBytes();
                        }
                        catch (Exception ex)
                        {
                            status = 1;
                            answer = Encoding.UTF8.GetBytes(ex.Message);
                        }
                        writer.Write(status);
                        writer.Write(answer.Length);
                        writer.Write(answer);
                        writer.Flush();
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>Runs the request's command; returns the user it authenticated, if it was the logon.</summary>
        private string Dispatch(Call call)
        {
            if (call.Request.NextIsVersion)
                call.Request.GetVersion();
            var command = call.Request.GetString();
            if (command == "Authenticate")
            {
                var user = call.Request.GetString();
                call.Answer.AddVersion(ArchiveX.CurrentVersion);
                return user;
            }
            if (call.User == null)
                throw new InvalidOperationException("The connection is not authenticated.");
            Action<Call> handler;
            if (!_commands.TryGetValue(command, out handler))
                throw new NotSupportedException(string.Format("The workflow server does not support '{0}'.", command));
            handler(call);
            return null;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Server administrators: the process user of the server, and whoever has server admin rights.</summary>
        private bool IsAdmin(string user)
        {
            return Same(user, Environment.UserName) || _workflow.Rights.Any(r => r.ProcSetID == 0 && r.Admin && Same(r.Principal, user));
        }

        private void Admin(Call call, Action<Call> handler)
        {
            if (!IsAdmin(call.User))
                throw new UnauthorizedAccessException(call.User + " does not have the necessary rights to perform this action, please contact your Administrator");
            handler(call);
        }

        private string Setting(string name, string defaultValue)
        {
            object value;
            return _workflow.Settings.TryGetValue(name, out value) ? (string)value : defaultValue;
        }

        private T Setting<T>(string name, T defaultValue)
        {
            object value;
            return _workflow.Settings.TryGetValue(name, out value) ? (T)value : defaultValue;
        }

        private static readonly string[] DatabaseSettings = { "DBServer", "DBName", "DBUser", "DBPassword" };
        private static readonly string[] LogDatabaseSettings = { "LogDBServer", "LogDBName", "LogDBUser", "LogDBPassword" };
        private static readonly string[] UserManagerSettings = { "UMName", "UMAssembly", "UMType", "UMData" };

        private void SaveLight(ArchiveX answer)
        {
            answer.AddInt32(Setting("ServerID", 1));
            answer.AddString(Dns.GetHostName());
            answer.AddString(Port.ToString());
            answer.AddBool(Setting("AllowAnonymous", false));
            foreach (var name in UserManagerSettings)
                answer.AddString(Setting(name, name == "UMType" ? "External" : ""));
            answer.AddBool(Setting("ManagedUsers", false));
        }

        private void SaveSettings(Call call)
        {
            var answer = call.Answer;
            answer.AddInt32(Setting("ServerID", 1));
            answer.AddString(Dns.GetHostName());
            answer.AddString(Port.ToString());
            foreach (var name in DatabaseSettings)
                answer.AddString(Setting(name, ""));
            answer.AddBool(Setting("DBUseWinAuth", true));
            foreach (var name in LogDatabaseSettings)
                answer.AddString(Setting(name, ""));
            answer.AddBool(Setting("LogDBUseWinAuth", true));
            answer.AddBool(Setting("AllowAnonymous", false));
            foreach (var name in UserManagerSettings)
                answer.AddString(Setting(name, name == "UMType" ? "External" : ""));
            answer.AddString(Setting("ThreadPooling", ""));
            answer.AddInt16(Setting("ThreadPoolingCount", (short)0));
            answer.AddString(Setting("LogThreadPoolingPriority", ""));
            answer.AddInt16(Setting("LogThreadPoolingCount", (short)0));
            answer.AddString(Setting("FrameworkVersion", Environment.Version.ToString()));
            answer.AddBool(Setting("Trace", false));
            answer.AddString(Setting("TraceFile", ""));
            answer.AddInt32(int.Parse(Setting("IPCRetryCount", "0")));
            answer.AddInt32(int.Parse(Setting("IPCRetryInterval", "0")));
        }

        private void UpdateServerSettings(Call call)
        {
            var request = call.Request;
            _workflow.Settings["ServerID"] = request.GetInt32();
            foreach (var setting in System.Xml.Linq.XElement.Parse(request.GetString()).Elements("ServerSetting"))
                _workflow.Settings[(string)setting.Attribute("Name")] = (string)setting.Attribute("Value");
            _workflow.Settings["AllowAnonymous"] = bool.Parse(Setting("Anonymous", "False"));
            _workflow.Settings["ManagedUsers"] = bool.Parse(Setting("ManagedUsers", "False"));
            foreach (var name in DatabaseSettings)
                _workflow.Settings[name] = request.GetString();
            _workflow.Settings["DBUseWinAuth"] = request.GetBool();
            foreach (var name in LogDatabaseSettings)
                _workflow.Settings[name] = request.GetString();
            _workflow.Settings["LogDBUseWinAuth"] = request.GetBool();
            _workflow.Settings["ThreadPooling"] = request.GetString();
            _workflow.Settings["ThreadPoolingCount"] = request.GetInt16();
            _workflow.Settings["LogThreadPoolingPriority"] = request.GetString();
            _workflow.Settings["LogThreadPoolingCount"] = request.GetInt16();
            _workflow.Settings["FrameworkVersion"] = request.GetString();
            _workflow.Settings["Trace"] = request.GetBool();
            _workflow.Settings["TraceFile"] = request.GetString();
        }

        /// <summary>The licence details: whatever key was saved, under no licence type (the licence check refuses every key).</summary>
        private void GetServerInfo(Call call)
        {
            call.Answer.AddInt32(Port);
            call.Answer.AddString(Setting("LicenseKey", ""));
            call.Answer.AddString(Setting("SystemKey", ""));
            call.Answer.AddByte(0);
            foreach (var cpu in Setting("CPUConfig", new byte[0]))
                call.Answer.AddByte(cpu);
        }

        private void SaveServerInfo(Call call)
        {
            call.Request.GetInt32();
            _workflow.Settings["LicenseKey"] = call.Request.GetString();
            var cpus = new List<byte>();
            while (call.Request.Position < call.Request.Size)
                cpus.Add(call.Request.GetByte());
            _workflow.Settings["CPUConfig"] = cpus.ToArray();
        }

        private static void SaveProcessSet(ArchiveX answer, WfProcessSet set)
        {
            answer.AddString(set.Name);
            answer.AddString(set.Description);
            answer.AddString(set.FullName);
            answer.AddString(set.Folder);
            answer.AddInt32(set.ID);
            answer.AddInt32(set.Default == null ? 0 : set.Default.ID);
            answer.AddString(set.StringTable);
        }

        private static void SaveProcessSets(ArchiveX answer, ICollection<WfProcessSet> sets)
        {
            answer.AddInt32(sets.Count);
            foreach (var set in sets)
                SaveProcessSet(answer, set);
        }

        private void GetProcessVersions(Call call)
        {
            var set = _workflow.GetProcessSet(call.Request.GetInt32());
            call.Answer.AddInt32(set.Versions.Count);
            foreach (var process in set.Versions)
            {
                call.Answer.AddInt32(process.ID);
                call.Answer.AddString(process.Description);
                call.Answer.AddInt16(0);
                call.Answer.AddInt32(0);
                call.Answer.AddString("");
                call.Answer.AddString("");
                call.Answer.AddString("");
                call.Answer.AddInt16((short)process.Version);
                call.Answer.AddDateTime(process.Date);
                call.Answer.AddBool(process.IsDefault);
            }
        }

        /// <summary>Folders are the first part of the process sets' folder paths; each lists its sets.</summary>
        private void GetProcessFolders(Call call)
        {
            var folders = _workflow.ProcessSets.GroupBy(s => s.Folder, StringComparer.OrdinalIgnoreCase).ToList();
            call.Answer.AddInt32(folders.Count);
            foreach (var folder in folders)
            {
                call.Answer.AddString(folder.First().Folder);
                call.Answer.AddBool(true);
                call.Answer.AddInt32(0);
                SaveProcessSets(call.Answer, folder.ToList());
            }
        }

        private void SaveProcVerDefault(Call call)
        {
            var name = call.Request.GetString();
            var procID = call.Request.GetInt32();
            var set = _workflow.ProcessSets.FirstOrDefault(s => Same(s.FullName, name) || Same(s.Name, name));
            if (set == null || set.Versions.All(v => v.ID != procID))
                throw new ArgumentException(string.Format("Process set '{0}' has no version {1}.", name, procID));
            foreach (var version in set.Versions)
                version.IsDefault = version.ID == procID;
        }

        private void SaveInstances(ArchiveX answer, List<WfInstance> instances)
        {
            answer.AddInt32(instances.Count);
            foreach (var instance in instances)
            {
                answer.AddInt32(instance.ID);
                answer.AddInt32(instance.ProcID);
                answer.AddInt16(instance.Status);
                answer.AddDateTime(instance.StartDate);
                answer.AddDateTime(instance.FinishDate);
                answer.AddString(instance.Originator);
                answer.AddInt16((short)instance.Priority);
                answer.AddInt32(instance.ExpectedDuration);
                answer.AddString(instance.Folio);
                answer.AddString(_workflow.SetOf(_workflow.GetProcess(instance.ProcID)).FullName);
            }
        }

        /// <summary>Text filters match a part of the value (empty: any); date filters bound the start date (MinValue: open).</summary>
        private static bool Matches(string value, string filter)
        {
            return string.IsNullOrEmpty(filter) || (value ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool Within(DateTime value, DateTime from, DateTime to)
        {
            return (from == DateTime.MinValue || value >= from) && (to == DateTime.MinValue || value <= to);
        }

        private void GetProcessInstances(Call call)
        {
            var procID = call.Request.GetInt32();
            var folio = call.Request.GetString();
            SaveInstances(call.Answer, _workflow.Instances.Where(i => (procID == 0 || i.ProcID == procID) && Matches(i.Folio, folio)).ToList());
        }

        private void GetProcessInstancesProcSet(Call call)
        {
            var set = _workflow.GetProcessSet(call.Request.GetInt32());
            string folio = call.Request.GetString(), originator = call.Request.GetString();
            DateTime from = call.Request.GetDateTime(), to = call.Request.GetDateTime();
            SaveInstances(call.Answer, _workflow.Instances.Where(i => set.Versions.Any(v => v.ID == i.ProcID) && Matches(i.Folio, folio) && Matches(i.Originator, originator) && Within(i.StartDate, from, to)).ToList());
        }

        private void GetProcessInstancesAll(Call call)
        {
            string fullName = call.Request.GetString(), folio = call.Request.GetString(), originator = call.Request.GetString();
            DateTime from = call.Request.GetDateTime(), to = call.Request.GetDateTime();
            SaveInstances(call.Answer, _workflow.Instances.Where(i => Matches(_workflow.SetOf(_workflow.GetProcess(i.ProcID)).FullName, fullName)
                && Matches(i.Folio, folio) && Matches(i.Originator, originator) && Within(i.StartDate, from, to)).ToList());
        }

        private void StartStoppedProcessInstance(Call call)
        {
            var instance = _workflow.GetInstance(call.Request.GetInt32());
            if (instance.Status != WfInstance.Stopped)
                throw new InvalidOperationException(string.Format("Process instance {0} is not stopped.", instance.ID));
            instance.Status = WfInstance.Active;
        }

        private void RemoveProcessInstance(Call call)
        {
            var instance = _workflow.GetInstance(call.Request.GetInt32());
            var deleteLog = call.Request.GetBool();
            _workflow.Instances.Remove(instance);
            _workflow.Worklist.RemoveAll(w => w.ProcInstID == instance.ID);
            if (deleteLog)
                _workflow.Errors.RemoveAll(e => e.ProcInstID == instance.ID);
        }

        /// <summary>Moves the instance to the named activity of its process: its open worklist items are withdrawn.</summary>
        private void GotoActivity(Call call)
        {
            var instance = _workflow.GetInstance(call.Request.GetInt32());
            var activity = call.Request.GetString();
            if (_workflow.GetProcess(instance.ProcID).Activities.All(a => !Same(a.Name, activity)))
                throw new ArgumentException(string.Format("The process of instance {0} has no activity '{1}'.", instance.ID, activity));
            _workflow.Worklist.RemoveAll(w => w.ProcInstID == instance.ID);
            instance.CurrentActivity = activity;
            instance.Status = WfInstance.Active;
        }

        private void GetErrorProfiles(Call call)
        {
            call.Answer.AddInt32(_workflow.ErrorProfiles.Count);
            foreach (var profile in _workflow.ErrorProfiles)
            {
                call.Answer.AddInt64(profile.ID);
                foreach (var value in profile.Values)
                    call.Answer.AddObject(value);
            }
        }

        /// <summary>Keeps the profile's fields as sent (from its name on); a new one gets an id. Returns the id (0: no such profile).</summary>
        private long SaveErrorProfile(ArchiveX request, bool insert)
        {
            var id = (int)request.GetInt64();
            var values = new List<object>();
            while (request.Position < request.Size)
                values.Add(request.GetObject());
            var profile = insert ? new WfErrorProfile { ID = _workflow.NextId() } : _workflow.ErrorProfiles.FirstOrDefault(p => p.ID == id);
            if (profile == null)
                return 0;
            if (insert)
                _workflow.ErrorProfiles.Add(profile);
            profile.Values = values;
            profile.Name = (string)values[0];
            profile.ProcSetID = (int)(long)values[1];
            profile.AllProcesses = profile.ProcSetID == 0;
            return profile.ID;
        }

        /// <summary>The errors of the profile's process set (all sets when it has none), within its dates when it uses them.</summary>
        private void GetErrorLogs(Call call)
        {
            var id = (int)call.Request.GetInt64();
            var profile = _workflow.ErrorProfiles.FirstOrDefault(p => p.ID == id);
            if (profile == null)
                throw new ArgumentException(string.Format("Error profile {0} does not exist.", id));
            DateTime from = (bool)profile.Values[3] ? (DateTime)profile.Values[4] : DateTime.MinValue, to = (bool)profile.Values[5] ? (DateTime)profile.Values[6] : DateTime.MinValue;
            var errors = _workflow.Errors.Where(e => (profile.AllProcesses || e.ProcSetID == profile.ProcSetID) && Within(e.Date, from, to)).ToList();
            call.Answer.AddInt32(errors.Count);
            foreach (var error in errors)
            {
                call.Answer.AddInt64(error.ID);
                call.Answer.AddInt64(error.TypeID);
                call.Answer.AddString("Error");
                call.Answer.AddString(error.Description);
                call.Answer.AddDateTime(error.Date);
                call.Answer.AddString(_workflow.GetProcessSet(error.ProcSetID).FullName);
                call.Answer.AddString(error.Item);
                call.Answer.AddInt64(error.CodeID);
                call.Answer.AddInt64(error.ProcInstID);
                call.Answer.AddInt64(error.ObjectID);
            }
        }

        private WfWorklistItem WorklistItem(int id)
        {
            var item = _workflow.Worklist.FirstOrDefault(w => w.ID == id);
            if (item == null)
                throw new ArgumentException(string.Format("Worklist item {0} does not exist.", id));
            return item;
        }

        private void GetWorkListItems(Call call)
        {
            string destination = call.Request.GetString(), process = call.Request.GetString(), activity = call.Request.GetString(), eventName = call.Request.GetString(), folio = call.Request.GetString();
            DateTime from = call.Request.GetDateTime(), to = call.Request.GetDateTime();
            var items = _workflow.Worklist.Select(w => new { Item = w, Instance = _workflow.GetInstance(w.ProcInstID) })
                .Select(x => new { x.Item, x.Instance, Process = _workflow.SetOf(_workflow.GetProcess(x.Instance.ProcID)).FullName })
                .Where(x => Matches(x.Item.Destination, destination) && Matches(x.Process, process) && Matches(x.Item.ActivityName, activity) && Matches(x.Item.EventName, eventName)
                    && Matches(x.Instance.Folio, folio) && Within(x.Item.StartDate, from, to)).ToList();
            call.Answer.AddInt32(items.Count);
            foreach (var x in items)
            {
                call.Answer.AddInt32(x.Item.ID);
                call.Answer.AddString(x.Process);
                call.Answer.AddString(x.Item.ActivityName);
                call.Answer.AddString(x.Item.EventName);
                call.Answer.AddString(x.Instance.Folio);
                call.Answer.AddDateTime(x.Item.StartDate);
                call.Answer.AddString(x.Item.Destination);
                call.Answer.AddByte((byte)x.Item.Status);
            }
        }

        private void GetPrincipals(Call call, bool groups)
        {
            var name = call.Request.GetString();
            var description = call.Request.GetString();
            var email = groups ? null : call.Request.GetString();
            var found = _workflow.Principals.Where(p => p.IsGroup == groups && Matches(p.Name, name) && Matches(p.Description, description) && Matches(p.Email, email)).ToList();
            call.Answer.AddInt32(found.Count);
            foreach (var principal in found)
            {
                call.Answer.AddString(principal.Name);
                call.Answer.AddString(principal.Description);
                if (!groups)
                    call.Answer.AddString(principal.Email);
            }
        }

        private void SaveRights(ArchiveX answer, IEnumerable<WfRight> rights)
        {
            var list = rights.ToList();
            answer.AddInt32(list.Count);
            foreach (var right in list)
            {
                var set = _workflow.GetProcessSet(right.ProcSetID);
                answer.AddInt32(right.ProcSetID);
                answer.AddString(set.Name);
                answer.AddString(set.FullName);
                answer.AddString(right.IsGroup ? "" : right.Principal);
                answer.AddString(right.IsGroup ? right.Principal : "");
                answer.AddBool(right.Admin);
                answer.AddBool(right.Start);
                answer.AddBool(right.View);
                answer.AddBool(right.ViewParticipate);
                answer.AddBool(right.ServerEvent);
            }
        }

        /// <summary>
        /// Replaces rights: kind 0 / 1 the users' / groups' rights on one process set, 2 / 3 one
        /// user's / group's rights on the process sets listed.
        /// </summary>
        private void SaveRights(Call call)
        {
            var request = call.Request;
            var kind = request.GetByte();
            bool isGroup = kind == 1 || kind == 3;
            int procSetID = 0;
            string principal = null;
            if (kind <= 1)
            {
                procSetID = request.GetInt32();
                _workflow.GetProcessSet(procSetID);
                _workflow.Rights.RemoveAll(r => r.ProcSetID == procSetID && r.IsGroup == isGroup);
            }
            else
            {
                principal = request.GetString();
                _workflow.Rights.RemoveAll(r => r.ProcSetID > 0 && r.IsGroup == isGroup && Same(r.Principal, principal));
            }
            while (request.Position < request.Size)
            {
                var right = new WfRight { IsGroup = isGroup };
                if (kind <= 1)
                {
                    right.ProcSetID = procSetID;
                    right.Principal = request.GetString();
                }
                else
                {
                    right.ProcSetID = request.GetInt32();
                    right.Principal = principal;
                    _workflow.GetProcessSet(right.ProcSetID);
                }
                right.Admin = request.GetBool();
                right.Start = request.GetBool();
                right.View = request.GetBool();
                right.ViewParticipate = request.GetBool();
                right.ServerEvent = request.GetBool();
                _workflow.Rights.Add(right);
            }
        }

        private void GetAdminExportUsers(Call call)
        {
            var admins = _workflow.Rights.Where(r => r.ProcSetID == 0).ToList();
            call.Answer.AddInt32(admins.Count);
            foreach (var admin in admins)
            {
                call.Answer.AddString(admin.Principal);
                call.Answer.AddBool(admin.Admin);
                call.Answer.AddBool(admin.Export);
                call.Answer.AddBool(admin.Impersonate);
            }
        }

        /// <summary>Sets the server rights (admin, export, impersonate) of each user listed.</summary>
        private void SaveServerUsers(Call call)
        {
            var request = call.Request;
            while (request.Position < request.Size)
            {
                var name = request.GetString();
                var right = _workflow.Rights.FirstOrDefault(r => r.ProcSetID == 0 && Same(r.Principal, name));
                if (right == null)
                    _workflow.Rights.Add(right = new WfRight { Principal = name });
                right.Admin = request.GetBool();
                right.Export = request.GetBool();
                right.Impersonate = request.GetBool();
            }
        }

        private void SaveActivities(ArchiveX answer, int procID, IEnumerable<WfActivity> activities)
        {
            var list = activities.ToList();
            answer.AddInt32(list.Count);
            foreach (var activity in list)
            {
                answer.AddInt64(activity.ID);
                answer.AddInt64(procID);
                answer.AddString(activity.Name);
                answer.AddString(activity.Description);
                answer.AddString("");
                answer.AddInt32(activity.Priority);
                answer.AddInt32(0);
            }
        }

        /// <summary>The activities of the instance's process, from the first up to the one it is at (all when it is at none).</summary>
        private void GetProcInstActivities(Call call)
        {
            var instance = _workflow.GetInstance(call.Request.GetInt32());
            var activities = _workflow.GetProcess(instance.ProcID).Activities;
            var at = activities.FindIndex(a => Same(a.Name, instance.CurrentActivity));
            SaveActivities(call.Answer, instance.ProcID, at < 0 ? activities : activities.Take(at + 1));
        }

        private void GetActivityEvents(Call call)
        {
            var activity = _workflow.GetActivity(call.Request.GetInt32());
            var process = _workflow.Processes.First(p => p.Activities.Contains(activity));
            call.Answer.AddInt32(activity.Events.Count);
            for (int i = 0; i < activity.Events.Count; i++)
            {
                var e = activity.Events[i];
                call.Answer.AddInt64(e.ID);
                call.Answer.AddInt64(process.ID);
                call.Answer.AddInt64(activity.ID);
                call.Answer.AddString(e.Name);
                call.Answer.AddString("");
                call.Answer.AddString("");
                call.Answer.AddInt32(0);
                call.Answer.AddInt32(0);
                call.Answer.AddInt32(i + 1);
                call.Answer.AddInt32((int)(EventTypes)Enum.Parse(typeof(EventTypes), e.Type));
                call.Answer.AddBool(false);
                call.Answer.AddGuid(Guid.Empty);
                call.Answer.AddGuid(Guid.Empty);
            }
        }

        /// <summary>Process (activityID null) or activity data or XML fields, in the layout their Load methods read.</summary>
        private static void SaveFields(ArchiveX answer, int procID, int? activityID, List<WfField> fields, bool xml)
        {
            answer.AddInt32(fields.Count);
            foreach (var field in fields)
            {
                answer.AddInt32(procID);
                if (activityID.HasValue)
                    answer.AddInt32(activityID.Value);
                answer.AddString(field.Name);
                answer.AddBool(false);
                answer.AddBool(false);
                answer.AddBool(false);
                if (!xml)
                    answer.AddInt16((short)WorkflowServer.TypeOf(field));
                answer.AddObject(field.InitialValue);
                answer.AddString("");
                if (xml)
                {
                    answer.AddString("");
                    answer.AddString("");
                }
                if (activityID.HasValue)
                    answer.AddBool(false);
                if (xml)
                    answer.AddString("");
            }
        }

        private void GetActivityFields(Call call, bool xml)
        {
            var procID = call.Request.GetInt32();
            var activityID = call.Request.GetInt32();
            var activity = _workflow.GetProcess(procID).Activities.FirstOrDefault(a => a.ID == activityID);
            if (activity == null)
                throw new ArgumentException(string.Format("Process {0} has no activity {1}.", procID, activityID));
            SaveFields(call.Answer, procID, activityID, xml ? activity.XmlFields : activity.DataFields, xml);
        }

        private WfError Error(int id)
        {
            var error = _workflow.Errors.FirstOrDefault(e => e.ID == id);
            if (error == null)
                throw new ArgumentException(string.Format("Error {0} does not exist.", id));
            return error;
        }

        private WfCodeItem CodeItem(int id)
        {
            var code = _workflow.CodeItems.FirstOrDefault(c => c.ID == id);
            if (code == null)
                throw new ArgumentException(string.Format("Code item {0} does not exist.", id));
            return code;
        }

        /// <summary>A repaired error leaves the log and its instance runs again.</summary>
        private void Repaired(WfError error)
        {
            _workflow.Errors.Remove(error);
            _workflow.GetInstance(error.ProcInstID).Status = WfInstance.Active;
        }

        /// <summary>Replaces the code of the error's item (the instance is sent first; 0 for the error's own) and retries it.</summary>
        private void RepairError(Call call)
        {
            var procInstID = call.Request.GetInt32();
            var error = Error(call.Request.GetInt32());
            if (procInstID != 0 && procInstID != error.ProcInstID)
                throw new ArgumentException(string.Format("Error {0} is not of process instance {1}.", error.ID, procInstID));
            CodeItem(error.CodeID).Text = call.Request.GetString();
            Repaired(error);
        }

        /// <summary>A table's entry count, folder and entries; a folder without a table has none.</summary>
        private void SaveStringTable(ArchiveX answer, string folder)
        {
            Dictionary<string, string> table;
            _workflow.StringTables.TryGetValue(folder, out table);
            answer.AddInt32(table == null ? 0 : table.Count);
            answer.AddString(folder);
            foreach (var entry in table ?? new Dictionary<string, string>())
            {
                answer.AddString(entry.Key);
                answer.AddString(entry.Value);
            }
        }

        /// <summary>Applies the queued edits: 1 adds (folder, name, value), 2 renames and sets (folder, old name, name, value), 3 deletes (folder, name).</summary>
        private void SaveStringTable(Call call)
        {
            var request = call.Request;
            while (request.Position < request.Size)
            {
                var operation = request.GetByte();
                var folder = request.GetString();
                Dictionary<string, string> table;
                if (!_workflow.StringTables.TryGetValue(folder, out table))
                    _workflow.StringTables[folder] = table = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var name = request.GetString();
                if (operation != 1 && !table.ContainsKey(name))
                    throw new ArgumentException(string.Format("String table '{0}' has no entry '{1}'.", folder, name));
                if (operation != 1)
                    table.Remove(name);
                if (operation == 2)
                    name = request.GetString();
                if (operation != 3)
                    table[name] = request.GetString();
            }
        }

        private WfDestQueue DestQueue(int id)
        {
            var queue = _workflow.DestQueues.FirstOrDefault(q => q.ID == id);
            if (queue == null)
                throw new ArgumentException(string.Format("Destination queue {0} does not exist.", id));
            return queue;
        }

        private void GetDestQueues(Call call)
        {
            call.Answer.AddInt32(_workflow.DestQueues.Count);
            foreach (var queue in _workflow.DestQueues)
            {
                call.Answer.AddInt32(queue.ID);
                call.Answer.AddString(queue.Name);
                call.Answer.AddString(queue.Root);
                call.Answer.AddString(queue.Data);
                call.Answer.AddInt32(queue.Interval);
            }
        }

        /// <summary>Keeps the export's XML and files; it needs the server's export right.</summary>
        private void Export(Call call)
        {
            if (!Same(call.User, Environment.UserName) && !_workflow.Rights.Any(r => r.ProcSetID == 0 && r.Export && Same(r.Principal, call.User)))
                throw new UnauthorizedAccessException(call.User + " does not have export rights on the server.");
            var export = new WfExport { Xml = call.Request.GetString() };
            while (call.Request.Position < call.Request.Size)
                export.Files.Add(Tuple.Create(call.Request.GetString(), call.Request.GetDateTime(), call.Request.GetByteArray()));
            _workflow.Exports.Add(export);
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
        }
    }
}

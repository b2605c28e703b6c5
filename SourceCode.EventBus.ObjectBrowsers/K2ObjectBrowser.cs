/*
 * Builds a browse tree of workflow server objects that a caller expands one node at a time:
 * process folders, process sets, activities, their events, the event names that can be subscribed
 * to, and the fields each one exposes. GetTree is the entry point. Each ListItem it returns
 * carries a ReturnData token such as "Activity_._12_._5", and passing that token back to GetTree
 * sends it through BuildTree's switch to the loader for that node's children. GetListObject works
 * the other way: it turns a "|.|.|"-joined EventIdentifier back into a single item. Each loader
 * that needs server data opens its own WorkflowManagementServer connection with the
 * ConnectionString value and closes it again, so calls share no connection.
 */
using System;
using SourceCode.EventBus.Common.ObjectBrowser;
using SourceCode.EventBus.Interfaces;
using SourceCode.EventBus.Common.Enumerators;
using SourceCode.Workflow.Management;
using SourceCode.SmartObjects.Management;
using SourceCode.SmartObjects.Client;
using SourceCode.Hosting.Client.BaseAPI;
using wf = SourceCode.Workflow.Design;
namespace SourceCode.EventBus.ObjectBrowsers
{
    /// <summary>
    /// Implements IObjectBrowser over the workflow management API. The only instance state is the
    /// connection string, and every request builds a fresh TreeData, so an instance keeps no tree
    /// between calls.
    /// </summary>
    public class K2ObjectBrowser : IObjectBrowser
    {
        /// <summary>
        /// Passed unchanged to Connection.Open by every loader that queries the server. It must be
        /// set before GetTree or GetListObject reaches such a loader. Where a loader checks Open's
        /// result, a false result gives back an empty TreeData rather than an exception.
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// Plain read/write wrapper over the field, with no validation. Changing it affects only
        /// later calls, because each loader reads it at the moment it opens its connection.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public TreeData Search(string searchString)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Hands the token straight to BuildTree. An empty string yields the root level, "Server"
        /// yields the server events, and any ReturnData value produced by this class yields that
        /// node's children.
        /// </summary>
        public TreeData GetTree(string returnData)
        {
            return BuildTree(returnData);
        }

        /// <summary>
        /// Resolves an EventIdentifier string back into a single-item TreeData. The number of
        /// delimiters picks the level. No delimiter means a process full name, or the literal
        /// "Server" when listType is "EventIdentifier". One delimiter means process plus activity,
        /// and two mean process, activity and event. Any other part count, such as four, leaves the
        /// result null.
        /// </summary>
        public TreeData GetListObject(string data, string listType)
        {
            TreeData tdTreeData = null;

            // With no delimiter, anything other than the exact pair "Server"/"EventIdentifier" is
            // looked up as a process full name. So "Server" with a different listType searches for
            // a process named Server.
            if (data.IndexOf(Constants.Delemiter) == -1 )
            {
                if (data == "Server" && listType == "EventIdentifier")
                {
                    tdTreeData = LoadListObjectServer(data, listType);
                }
                else
                {
                    tdTreeData=LoadListObjectProcess(data, listType);
                }

            }

            // Example: "ProcA|.|.|Review" splits into two parts and goes to
            // LoadListObjectActivity("ProcA", "Review", ...), while "ProcA|.|.|Review|.|.|Send"
            // splits into three and goes to LoadListObjectEvent. StringSplitOptions.None keeps
            // empty segments, so they still count toward the length.
            if (data.IndexOf(Constants.Delemiter) > -1)
            {
                string[] stringList = data.Split(new string[] { Constants.Delemiter }, StringSplitOptions.None);
                if (stringList.Length == 2)
                {
                    tdTreeData = LoadListObjectActivity(stringList[0].ToString(), stringList[1].ToString(), listType);
                }
                if (stringList.Length == 3)
                {
                    tdTreeData = LoadListObjectEvent(stringList[0].ToString(), stringList[1].ToString(), stringList[2].ToString(), listType);
                }

            }
            // Null here means the delimiter count matched none of the branches above. An empty
            // TreeData means a lookup ran but found nothing to add.
            return tdTreeData;
        }

        #region Methods

        #region private methods

        /// <summary>
        /// Dispatches a ReturnData token to the loader for that node. Tokens are "_._"-separated:
        /// the first part names the node kind, and the rest are that loader's arguments in the
        /// order it expects. Numeric IDs go through int.Parse, which throws FormatException on
        /// non-numeric text.
        /// </summary>
        private TreeData BuildTree(string data)
        {
            string[] dataTypes = null;
            //Assume default requeset for build top level
            if (data == "")
            {
                return LoadProcessFolders(data);
            }
            //Parse for all other requests
            if (data.Contains("_._"))
            {
                // Example: "ActivityEvent_._12_._5_._OnActivityStarted" becomes
                // ["ActivityEvent","12","5","OnActivityStarted"], which the switch turns into
                // LoadActivityEvent(12, 5, "OnActivityStarted").
                dataTypes = data.Split(new string[] { "_._" }, StringSplitOptions.None);
            }
            else if (data == "Server")
            {
                // Reached only when the token has no "_._". The literal "Server" is the ReturnData
                // of the Server Events item added at the root and returned by
                // LoadListObjectServer.
                return LoadK2ServerEvents();
            }
            // Any other string without the separator, for example "Foo", falls through with
            // dataTypes still null and produces a null tree.
            if (dataTypes == null)
            {
                return null;
            }
            
            //Using a switch here to determine the type of TreeData that 
            //needs to be built and call that private method to return 
            //the tree. data types will be one less than the expected
            //here because we can't have a default request for a null data
            switch (dataTypes[0])
            {
                // The number of parts each case reads must match the tokens built elsewhere in
                // this class. A token with too few parts raises IndexOutOfRangeException when the
                // missing element is indexed.
                case "ServerEvent":
                    return LoadServerProperties(dataTypes[1]);

                case "ProcessFolder":
                    return LoadProcessFolder(dataTypes[1]);
                case "ProcessSet":
                    return LoadProcessSet(int.Parse(dataTypes[1]));
                case "Activities":
                    return LoadActivities(int.Parse(dataTypes[1]));
                case "Activity":
                    return LoadActivity(int.Parse(dataTypes[1]), int.Parse(dataTypes[2]));
                case "ProcessEvent":
                    return LoadProcessEvent(int.Parse(dataTypes[1]), dataTypes[2]);                    
                case "ProcessFields":
                    // The process field-group cases pass dataTypes[0] itself through, because
                    // LoadDataFields branches on that same kind string to decide which fields to
                    // list.
                    return LoadProcessFields(dataTypes[0], int.Parse(dataTypes[1]), dataTypes[2]);
                case "ProcessDataFields":
                    return LoadProcessDataFields(dataTypes[0], int.Parse(dataTypes[1]), dataTypes[2]);
                case "ProcessXmlFields":
                    return LoadProcessXmlFields(dataTypes[0], int.Parse(dataTypes[1]), dataTypes[2]);                
                case "ActivityEvent":
                    return LoadActivityEvent(int.Parse(dataTypes[1]), int.Parse(dataTypes[2]),dataTypes[3]);                    
                case "ActivityDataFields":
                    return LoadActivityDataFields(dataTypes[0], int.Parse(dataTypes[1]), int.Parse(dataTypes[2]));
                case "ActivityXmlFields":
                    return LoadActivityXmlFields(dataTypes[0], int.Parse(dataTypes[1]), int.Parse(dataTypes[2]));
                    
                case "Events":
                    return LoadK2Events(int.Parse(dataTypes[1]), int.Parse(dataTypes[2]));
                case "Event":
                    return LoadK2Event(int.Parse(dataTypes[1]), int.Parse(dataTypes[2]), int.Parse(dataTypes[3]));

                // EventEvent tokens carry the event ID first, then the activity ID, the process
                // set ID and the event name. This is the order the five-argument LoadEvents
                // overload writes them.
                case "EventEvent":
                    return LoadEventEvent(int.Parse(dataTypes[1]), int.Parse(dataTypes[2]), int.Parse(dataTypes[3]), dataTypes[4]);
            }
            //Return null if the data request being done is invalid
            return null;
        }

        /// <summary>
        /// Builds the children of the Server Events item without touching the server. The list
        /// comes from the fixed entry in the parameterless LoadEvents overload.
        /// </summary>
        private TreeData LoadK2ServerEvents()
        {
            TreeData td = null;
            try
            {
                td = new TreeData();
                LoadEvents(ref td);
                return td;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact. This
                // and the similar catch blocks below add no handling of their own.
                throw;
            }
        }


        /// <summary>
        /// Event-level event names get the same field-group children as activity-level ones,
        /// because activityID, procSetID and eventName are handed on to LoadActivityEvent
        /// unchanged.
        /// </summary>
        private TreeData LoadEventEvent(int eventID, int activityID, int procSetID, string eventName)
        {
            return LoadActivityEvent(activityID, procSetID, eventName);
        }

        /// <summary>
        /// Lists the subscribable event names under one event node. The names come from the static
        /// Constants.EventEvents, so no server connection is opened here.
        /// </summary>
        private TreeData LoadK2Event(int eventID,int activityID, int procSetID)
        {
            TreeData td = null;
            try
            {
                td = new TreeData();
                LoadEvents(eventID, activityID,"EventEvents", ref td, procSetID );
                return td;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists the events defined on one activity by querying the server. Each item's
        /// EventIdentifier joins the process full name, activity name and event name with the
        /// delimiter, the shape LoadListObjectEvent parses. Its ReturnData is an "Event" token that
        /// GetTree routes to LoadK2Event.
        /// </summary>
        private TreeData LoadK2Events(int activityID, int procSetID)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            ListItem li = null;
            Activity activity = null;
            try
            {
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    // The activity is looked up inside the process set only to read its name and
                    // ID for the item strings. It must exist, because its members are read in the
                    // loop without a null check.
                    activity = GetActivityByActIDAndProcSetID(activityID, procSetID, ref wMgmtServer);

                    foreach (Event actEvent in wMgmtServer.GetActivityEvents(activityID))
                    {
                        //Initialize a return list
                        li = new ListItem();
                        li.DisplayName = actEvent.Name.ToString();
                        // Example: process "ProcA", activity "Review" and event "Send" give
                        // "ProcA|.|.|Review|.|.|Send". GetProcessSetByProcSetID scans every
                        // process set on each call, so this lookup runs once per event.
                        li.EventIdentifier = GetProcessSetByProcSetID(procSetID, ref wMgmtServer).FullName + Constants.Delemiter + activity.Name.ToString() + Constants.Delemiter + actEvent.Name;
                        // With event ID 31, activity 12 and process set 5 this gives
                        // "Event_._31_._12_._5", which BuildTree splits into four parts for
                        // LoadK2Event.
                        li.ReturnData = "Event" + "_._" + actEvent.ID + "_._" + activity.ID.ToString() + "_._" + procSetID;
                        li.ImageClosed = Constants.EventsImageClosed;
                        li.ImageOpen = Constants.EventsImageOpen;
                        li.ListType = ListType.Event;
                        td.Lists.Add(li);
                    }
                }
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
                td = null;
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Rebuilds the single tree item for an event from its three names. Matching is
        /// case-insensitive because both sides go through ToLower, and each search keeps the first
        /// match in the order the server lists items. The process, activity and event must all
        /// exist, since each lookup result is read without a null check.
        /// </summary>
        private TreeData LoadListObjectEvent(string processFullName, string activityName, string eventName, string listType)
        {
            WorkflowManagementServer wMgmtServer = null;
            ProcessSet procSet = null;
            TreeData td = null;
            ListItem li = null;
            Activity act = null;
            Event evt = null;
            td = new TreeData();

            wMgmtServer = new WorkflowManagementServer();
            wMgmtServer.CreateConnection();
            // If Open returns false, nothing is added and td is returned empty.
            if (wMgmtServer.Connection.Open(_connectionString))
            {
                foreach (ProcessSet ps in wMgmtServer.GetProcSets())
                {
                    if (ps.FullName.ToLower() == processFullName.ToLower())
                    {
                        procSet = ps;
                        break;
                    }
                }
                foreach (Activity activityFind in wMgmtServer.GetProcActivities(procSet.ProcID))
                {
                    if (activityFind.Name.ToLower() == activityName.ToLower())
                    {
                        act = activityFind;
                        break;
                    }
                }
                foreach (Event eve in wMgmtServer.GetActivityEvents(act.ID))
                {
                    if (eve.Name.ToLower() == eventName.ToLower())
                    {
                        evt = eve;
                        break;
                    }
                }

                //Initialize a return list
                li = new ListItem();
                li.DisplayName = evt.Name.ToString();
                // The process part reuses the caller's processFullName spelling, while the
                // activity and event parts use the server's spelling. The resulting identifier can
                // therefore differ in letter case from the input.
                li.EventIdentifier = processFullName + Constants.Delemiter + act.Name + Constants.Delemiter + evt.Name;
                // This is the same token LoadK2Events emits for the same event, so an item
                // resolved here expands exactly like one reached by browsing.
                li.ReturnData = "Event" + "_._" + evt.ID.ToString() + "_._" + act.ID.ToString() + "_._" + procSet.ProcSetID;
                li.ImageClosed = Constants.EventImage;
                li.ImageOpen = Constants.EventImage;
                li.ListType = ListType.Event;
                td.Lists.Add(li);
            }

            if (wMgmtServer != null)
            {
                if (wMgmtServer.Connection != null)
                {
                    if (wMgmtServer.Connection.IsConnected)
                    {
                        wMgmtServer.Connection.Close();
                    }
                }
            }
            wMgmtServer = null;

            return td;
        }

        /// <summary>
        /// Resolves a process full name and an activity name to that activity's item. It uses the
        /// same case-insensitive, first-match lookups as LoadListObjectEvent, and both names must
        /// exist on the server.
        /// </summary>
        private TreeData LoadListObjectActivity(string processFullName, string activityName, string listType)
        {
            WorkflowManagementServer wMgmtServer = null;
            ProcessSet procSet = null;
            TreeData td = null;
            ListItem li = null;
            Activity act = null;

            td = new TreeData();

            wMgmtServer = new WorkflowManagementServer();
            wMgmtServer.CreateConnection();
            if (wMgmtServer.Connection.Open(_connectionString))
            {
                foreach (ProcessSet ps in wMgmtServer.GetProcSets())
                {
                    if (ps.FullName.ToLower() == processFullName.ToLower())
                    {
                        procSet = ps;
                        break;
                    }
                }
                foreach (Activity activityFind in wMgmtServer.GetProcActivities(procSet.ProcID))
                {
                    if (activityFind.Name.ToLower() == activityName.ToLower())
                    {
                        act = activityFind;
                        break;
                    }
                }

                //Initialize a return list
                li = new ListItem();
                li.DisplayName = act.Name.ToString();
                li.EventIdentifier = processFullName + Constants.Delemiter + act.Name.ToString();
                // This matches the "Activity" token LoadActivities builds, for example
                // "Activity_._12_._5", so the resolved item expands to the Events group and
                // activity event names via LoadActivity.
                li.ReturnData = "Activity" + "_._" + act.ID.ToString() + "_._" + procSet.ProcSetID;
                li.ImageClosed = Constants.ActivityImage;
                li.ImageOpen = Constants.ActivityImage;
                li.ListType = ListType.Event;
                td.Lists.Add(li);
            }

            if (wMgmtServer != null)
            {
                if (wMgmtServer.Connection != null)
                {
                    if (wMgmtServer.Connection.IsConnected)
                    {
                        wMgmtServer.Connection.Close();
                    }
                }
            }
            wMgmtServer = null;

            return td;
        }

        /// <summary>
        /// Returns the fixed Server Events item, identical in text and images to the one
        /// LoadProcessFolders appends at the root. No server call is made.
        /// </summary>
        private TreeData LoadListObjectServer(string Server, string listType)
        {

            ListItem li = null;

            try
            {
                TreeData td = null;

                td = new TreeData();

                li = new ListItem();

                li.DisplayName = "Server Events";
                li.EventIdentifier = "Server";
                li.ReturnData = "Server";
                li.ImageClosed = Constants.ProcessFolderClosed;
                li.ImageOpen = Constants.ProcessFolderOpen;
                li.ListType = ListType.Event;
                td.Lists.Add(li);

                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
            }
        }

        /// <summary>
        /// Resolves a process full name to its process set item. Unlike the activity and event
        /// lookups, a name that matches nothing is tolerated here: the tree simply comes back with
        /// no items.
        /// </summary>
        private TreeData LoadListObjectProcess(string processFullName, string listType)
        {
            WorkflowManagementServer wMgmtServer = null;
            ProcessSet procSet = null;
            TreeData td = null;
            ListItem li = null;

            td = new TreeData();

            wMgmtServer = new WorkflowManagementServer();
            wMgmtServer.CreateConnection();
            if (wMgmtServer.Connection.Open(_connectionString))
            {
                foreach (ProcessSet ps in wMgmtServer.GetProcSets())
                {
                    if (ps.FullName.ToLower() == processFullName.ToLower())
                    {
                        procSet = ps;
                        break;
                    }
                }
                if (procSet != null)
                {
                    //Initialize a return list
                    li = new ListItem();
                    li.DisplayName = procSet.Name;
                    li.EventIdentifier = procSet.FullName;
                    // Example: a set with ProcSetID 5 gives "ProcessSet_._5", which BuildTree
                    // sends to LoadProcessSet.
                    li.ReturnData = "ProcessSet" + "_._" + procSet.ProcSetID.ToString();
                    li.ImageClosed = Constants.ProcessImage;
                    li.ImageOpen = Constants.ProcessImage;
                    li.ListType = ListType.Event;
                    td.Lists.Add(li);
                }
            }

            if (wMgmtServer != null)
            {
                if (wMgmtServer.Connection != null)
                {
                    if (wMgmtServer.Connection.IsConnected)
                    {
                        wMgmtServer.Connection.Close();
                    }
                }
            }
            wMgmtServer = null;

            return td;
        }

        /// <summary>
        /// Builds the root level: one item per process folder from the server, followed by the
        /// Server Events item.
        /// </summary>
        private TreeData LoadProcessFolders(string data)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            ListItem li = null;
            try
            {
                //Create a new TreeData object for returning the Process Folders
                td = new TreeData();

                wMgmtServer = new WorkflowManagementServer();
                wMgmtServer.CreateConnection();

                // When Open returns false the folder loop is skipped, but the Server Events item
                // below is still added. The root then holds only that one entry.
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    //foreach Process folder create a List Item
                    foreach (ProcessFolder pf in wMgmtServer.GetProcessFolders())
                    {
                        //Initialize a return list
                        li = new ListItem();
                        li.DisplayName = pf.FolderName;
                        li.EventIdentifier = pf.FolderName;
                        // "ProcessFolder_._" plus the folder name routes to LoadProcessFolder,
                        // which finds the folder again by a case-insensitive name match.
                        li.ReturnData = "ProcessFolder" + "_._" + pf.FolderName;
                        li.ImageClosed = Constants.ProcessFolderClosed;
                        li.ImageOpen = Constants.ProcessFolderOpen;
                        li.ListType = ListType.Activity;                        
                        //Add the list to the tree data
                        td.Lists.Add(li);
                    }
                }
                li = new ListItem();

                li.DisplayName = "Server Events";
                li.EventIdentifier = "Server";
                li.ReturnData = "Server";
                li.ImageClosed = Constants.ProcessFolderClosed;
                li.ImageOpen = Constants.ProcessFolderOpen;
                li.ListType = ListType.Event;
                td.Lists.Add(li);

                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
                td = null;
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Lists the process sets inside the named folder. The folder must exist, because
        /// GetProcessFolderByName returns null for an unknown name and ProcessSets is read from
        /// that result directly.
        /// </summary>
        private TreeData LoadProcessFolder(string data)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            ListItem li = null;

            try
            {
                wMgmtServer = new WorkflowManagementServer();
                //Create a new TreeData object for returning the process nodes
                td = new TreeData();
                wMgmtServer.CreateConnection();
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    //loop though and add all the proc sets for this process folder
                    foreach (ProcessSet ps in GetProcessFolderByName(data, ref wMgmtServer).ProcessSets)
                    {
                        //Initialize a return list
                        li = new ListItem();
                        li.DisplayName = ps.Name;
                        // The full name comes from a second lookup by ProcSetID, which scans all
                        // process sets once per item. It becomes the EventIdentifier that
                        // LoadListObjectProcess later matches against.
                        li.EventIdentifier = GetProcessSetByProcSetID(ps.ProcSetID, ref wMgmtServer).FullName;
                        li.ReturnData = "ProcessSet" + "_._" + ps.ProcSetID.ToString();
                        li.ImageClosed = Constants.ProcessImageClosed;
                        li.ImageOpen = Constants.ProcessImageOpen;
                        li.ListType = ListType.Event;
                        td.Lists.Add(li);
                    }
                }
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
                td = null;
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Builds a process set's children without a server call: an Activities group first, then
        /// one item per name in Constants.ProcessEvents. Example: procSetID 5 gives the group token
        /// "Activities_._5" and event tokens such as "ProcessEvent_._5_._OnProcessStarted".
        /// </summary>
        private TreeData LoadProcessSet(int procSetID)
        {
            TreeData td = null;
            ListItem li = null;
            try
            {
                td = new TreeData();
                //Add a proc set node level for showing all the proc set events
                li = new ListItem();
                li.DisplayName = "Activities";
                li.EventIdentifier = procSetID.ToString();
                li.ReturnData = "Activities" + "_._" + procSetID.ToString() + "";
                li.ImageClosed = Constants.ActivitiesImageClosed;
                li.ImageOpen = Constants.ActivitiesImageOpen;
                li.ListType = ListType.Activity;
                td.Lists.Add(li);
                // Must run after the Activities group is added, so that the group stays the first
                // item in the list.
                LoadEvents(procSetID, "ProcessEvents", ref td);

                return td;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists the activities of the process behind a process set. Activities are fetched by the
        /// ProcID that the process set lookup supplies, while the tokens keep the process set ID.
        /// Example: activity 12 in set 5 gives "Activity_._12_._5".
        /// </summary>
        private TreeData LoadActivities(int procSetID)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            ListItem li = null;
            ProcessSet procSet = null;
            try
            {
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    // The process set must exist, because ProcID is read from the result without a
                    // null check.
                    procSet = GetProcessSetByProcSetID(procSetID, ref wMgmtServer);

                    foreach (Activity act in wMgmtServer.GetProcActivities(procSet.ProcID))
                    {
                        //Initialize a return list
                        li = new ListItem();
                        // The shown text is the activity's DisplayName, but the EventIdentifier
                        // below uses Name. LoadListObjectActivity matches on Name, so the two must
                        // not be swapped.
                        li.DisplayName = act.DisplayName;
                        li.EventIdentifier = GetProcessSetByProcSetID(procSet.ProcSetID, ref wMgmtServer).FullName + Constants.Delemiter + act.Name.ToString();
                        li.ReturnData = "Activity" + "_._" + act.ID.ToString() + "_._" + procSetID;
                        li.ImageClosed = Constants.ActivityImageClosed;
                        li.ImageOpen = Constants.ActivityImageOpen;
                        li.ListType = ListType.Event;
                        td.Lists.Add(li);
                    }
                }
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
                td = null;
                procSet = null;
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Builds an activity's children without a server call: an Events group whose token, such
        /// as "Events_._12_._5", leads to the server-side event list in LoadK2Events. After it
        /// comes one item per entry in Constants.ActivityEvents.
        /// </summary>
        private TreeData LoadActivity(int activityID, int procSetID)
        {
            TreeData td = null;
            ListItem li = null;
            try
            {
                td = new TreeData();
                //Add an activity node level for showing all the activity events
                li = new ListItem();
                li.DisplayName = "Events";
                li.EventIdentifier = activityID.ToString();
                li.ReturnData = "Events" + "_._" + activityID.ToString() + "_._" + procSetID.ToString();
                li.ImageClosed = Constants.K2EventsImageClosed;
                li.ImageOpen = Constants.K2EventsImageOpen;
                li.ListType = ListType.Activity;
                td.Lists.Add(li);

                LoadEvents(activityID, "ActivityEvents", ref td, procSetID);

                return td;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Offers three field groups for a process event. Each token keeps the event name as its
        /// third part because LoadDataFields changes the process-field list for
        /// OnActionInstanceRightsAdded. Example: set 5 and OnProcessStarted give
        /// "ProcessDataFields_._5_._OnProcessStarted".
        /// </summary>
        private TreeData LoadProcessEvent(int procSetID, string eventName)
        {
            ListItem li = null;
            try
            {
                TreeData td = null;
                td = new TreeData();

                //Add the field group nodes for the selected process event
                li = new ListItem();
                li.DisplayName = "Process Fields";
                li.EventIdentifier = procSetID.ToString();
                li.ReturnData = "ProcessFields" + "_._" + procSetID.ToString() + "_._" + eventName;
                li.ImageClosed = Constants.ProcessDataFieldsImageClosed;
                li.ImageOpen = Constants.ProcessDataFieldsImageOpen;
                li.ListType = ListType.Activity;
                td.Lists.Add(li);

                li = new ListItem();
                li.DisplayName = "Process Data Fields";
                li.EventIdentifier = procSetID.ToString();
                li.ReturnData = "ProcessDataFields" + "_._" + procSetID.ToString() + "_._" + eventName;
                li.ImageClosed = Constants.ProcessDataFieldsImageClosed;
                li.ImageOpen = Constants.ProcessDataFieldsImageOpen;
                li.ListType = ListType.Activity;

                td.Lists.Add(li);

                li = new ListItem();
                li.DisplayName = "Process Xml Fields";
                li.EventIdentifier = procSetID.ToString();
                li.ReturnData = "ProcessXmlFields" + "_._" + procSetID.ToString() + "_._" + eventName;
                li.ImageClosed = Constants.ProcessXmlDataFieldsImageClosed;
                li.ImageOpen = Constants.ProcessXmlDataFieldsImageOpen;
                li.ListType = ListType.Activity;
                td.Lists.Add(li);

                return td;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Offers the same three field groups as LoadProcessEvent, but only after the connection
        /// opens, so a failed Open returns an empty tree. The groups point to process-level fields
        /// keyed by procSetID; the activity ID appears only in the extra worklist URL property.
        /// </summary>
        private TreeData LoadActivityEvent(int activityID, int procSetID, string eventName)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            ListItem li = null;
            PropertyItem pi = null;
            try
            {
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    GetProcessSetByProcSetID(procSetID, ref wMgmtServer);

                    //Add the field group nodes for the selected event
                    li = new ListItem();
                    li.DisplayName = "Process Fields";
                    li.EventIdentifier = procSetID.ToString();
                    li.ReturnData = "ProcessFields" + "_._" + procSetID.ToString() +  "_._" + eventName;
                    li.ImageClosed = Constants.ProcessDataFieldsImageClosed;
                    li.ImageOpen = Constants.ProcessDataFieldsImageOpen;
                    li.ListType = ListType.Activity;
                    td.Lists.Add(li);

                    li = new ListItem();
                    li.DisplayName = "Process Data Fields";
                    li.EventIdentifier = procSetID.ToString();
                    li.ReturnData = "ProcessDataFields" + "_._" + procSetID.ToString() + "_._" + eventName;
                    li.ImageClosed = Constants.ProcessDataFieldsImageClosed;
                    li.ImageOpen = Constants.ProcessDataFieldsImageOpen;
                    li.ListType = ListType.Activity;

                    td.Lists.Add(li);

                    // Only these two event names get the Worklist Item URL property. It goes into
                    // Properties, a separate collection from the three group items in Lists.
                    // Example: activity 12 and set 5 give the ID "UrlWithSN_._12_._5".
                    if (eventName == "OnWorklistItemAdded" || eventName == "OnActionInstanceRightsAdded" )
                    {
                        pi = new PropertyItem();
                        pi.ID = "UrlWithSN" +"_._"+ activityID.ToString() + "_._" + procSetID.ToString();
                        pi.DisplayName = "Worklist Item URL";
                        pi.Image = Constants.ProcessDataFieldImage;
                        pi.isList = false;
                        pi.DataType = "System.String";

                        pi.DataProvider = "SourceCode.Workflow.Design.WorkflowContextFieldPart";
                        pi.DataProviderData = "WorkFlowItemContextData";

                        td.Properties.Add(pi);
                    }

                    li = new ListItem();
                    li.DisplayName = "Process Xml Fields";
                    li.EventIdentifier = procSetID.ToString();
                    li.ReturnData = "ProcessXmlFields" + "_._" + procSetID.ToString() + "_._" + eventName;
                    li.ImageClosed = Constants.ProcessXmlDataFieldsImageClosed;
                    li.ImageOpen = Constants.ProcessXmlDataFieldsImageOpen;
                    li.ListType = ListType.Activity;
                    td.Lists.Add(li);
                }
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
                td = null;
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Opens a connection and lets LoadDataFields fill the tree. BuildTree passes dataType as
        /// "ProcessFields", and that string selects the branch inside LoadDataFields.
        /// LoadProcessDataFields and LoadProcessXmlFields have the same body and differ only in the
        /// dataType they receive.
        /// </summary>
        private TreeData LoadProcessFields(string dataType, int procSetID, string eventName)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            try
            {
                //Initialize Workflow Server and connection
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    // The connection has to be open before this call, because LoadDataFields only
                    // uses the server object it is given and never opens one.
                    LoadDataFields(procSetID, ref wMgmtServer, ref td, dataType,eventName);
                }
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Same body as LoadProcessFields. BuildTree passes "ProcessDataFields" here, so
        /// LoadDataFields lists the process's data fields from the server.
        /// </summary>
        private TreeData LoadProcessDataFields(string dataType, int procSetID, string eventName)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            try
            {
                //Initialize Workflow Server and connection
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    LoadDataFields(procSetID, ref wMgmtServer, ref td, dataType, eventName);
                }
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Same body again. BuildTree passes "ProcessXmlFields", so LoadDataFields lists the
        /// process's XML fields.
        /// </summary>
        private TreeData LoadProcessXmlFields(string dataType, int procSetID, string eventName)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            try
            {
                //Initialize Workflow Server and connection
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                if (wMgmtServer.Connection.Open(_connectionString))
                {
                    LoadDataFields(procSetID, ref wMgmtServer, ref td, dataType, eventName);
                }
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        private TreeData LoadActivityDataFields(string dataType, int activityID, int procSetID)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            try
            {
                //Initialize Workflow Server and connection
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                wMgmtServer.Connection.Open(_connectionString);
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        private TreeData LoadActivityXmlFields(string dataType, int activityID, int procSetID)
        {
            WorkflowManagementServer wMgmtServer = null;
            TreeData td = null;
            try
            {
                //Initialize Workflow Server and connection
                wMgmtServer = new WorkflowManagementServer();
                td = new TreeData();
                wMgmtServer.CreateConnection();
                wMgmtServer.Connection.Open(_connectionString);
                return td;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (wMgmtServer != null)
                {
                    if (wMgmtServer.Connection != null)
                    {
                        if (wMgmtServer.Connection.IsConnected)
                        {
                            wMgmtServer.Connection.Close();
                        }
                    }
                }
                wMgmtServer = null;
            }
        }

        /// <summary>
        /// Adds the single server-level event item. Its token
        /// "ServerEvent_._OnLicenseReminderMessage" routes through BuildTree to
        /// LoadServerProperties, which recognizes that name.
        /// </summary>
        private void LoadEvents(ref TreeData treeData)
        {
            ListItem li = null;
            try
            {
                li = new ListItem();
                li.DisplayName = "OnLicenseReminderMessage";
                li.EventIdentifier = "OnLicenseReminderMessage";
                li.ReturnData = "ServerEvent" +"_._"+ "OnLicenseReminderMessage";
                li.ImageClosed = Constants.AppEventsImageClosed;
                li.ImageOpen = Constants.AppEventsImageOpen;
                li.ListType = ListType.Property;
                treeData.Lists.Add(li);

                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
            }
        }

        /// <summary>
        /// Adds one item per process event, but only when EventType is exactly "ProcessEvents"; any
        /// other value leaves treeData unchanged. The three list-building overloads differ in which
        /// IDs they write into the tokens, so that the expanded node can find its context again.
        /// </summary>
        private void LoadEvents(int procSetID, string EventType, ref TreeData treeData)
        {
            ListItem li = null;
            try
            {
                if (EventType == "ProcessEvents")
                {
                    //loop through the process events
                    foreach (string prcEvent in Constants.ProcessEvents)
                    {
                        li = new ListItem();
                        li.DisplayName = prcEvent;
                        li.EventIdentifier = prcEvent;
                        li.ReturnData = "ProcessEvent" + "_._" + procSetID.ToString() + "_._" + prcEvent;
                        li.ImageClosed = Constants.AppEventsImageClosed;
                        li.ImageOpen = Constants.AppEventsImageOpen;
                        li.ListType = ListType.Property;
                        treeData.Lists.Add(li);
                    }
                }

                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
            }
        }

        /// <summary>
        /// Example: activity 12, set 5 and OnActivityStarted give
        /// "ActivityEvent_._12_._5_._OnActivityStarted", which BuildTree splits into four parts for
        /// LoadActivityEvent. Only EventType "ActivityEvents" adds anything.
        /// </summary>
        private void LoadEvents(int activityID, string EventType, ref TreeData treeData, int procSetID)
        {
            ListItem li = null;
            try
            {
                if (EventType == "ActivityEvents")
                {
                    //loop through the activity events
                    foreach (string actEvent in Constants.ActivityEvents)
                    {
                        li = new ListItem();
                        li.DisplayName = actEvent;
                        li.EventIdentifier = actEvent;
                        li.ReturnData = "ActivityEvent" + "_._" + activityID.ToString() + "_._" + procSetID.ToString() + "_._" + actEvent; ;
                        li.ImageClosed = Constants.AppEventsImageClosed;
                        li.ImageOpen = Constants.AppEventsImageOpen;
                        li.ListType = ListType.Property;
                        treeData.Lists.Add(li);

                    }
                }

                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
            }
        }

        /// <summary>
        /// Example: event 31, activity 12, set 5 and OnEventStarted give
        /// "EventEvent_._31_._12_._5_._OnEventStarted", a five-part token that reaches
        /// LoadEventEvent. Only EventType "EventEvents" adds anything.
        /// </summary>
        private void LoadEvents(int eventID, int activityID, string EventType, ref TreeData treeData, int procSetID)
        {
            ListItem li = null;
            try
            {
                if (EventType == "EventEvents")
                {
                    //loop through the event events
                    foreach (string evtEvent in Constants.EventEvents)
                    {
                        li = new ListItem();
                        li.DisplayName = evtEvent;
                        li.EventIdentifier = evtEvent;
                        li.ReturnData = "EventEvent" + "_._" + eventID.ToString() + "_._" + activityID.ToString() + "_._" + procSetID.ToString() + "_._" + evtEvent; ;
                        li.ImageClosed = Constants.AppEventsImageClosed;
                        li.ImageOpen = Constants.AppEventsImageOpen;
                        li.ListType = ListType.Property;
                        treeData.Lists.Add(li);

                    }
                }

                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                li = null;
            }
        }

        /// <summary>
        /// Fills treeData.Properties for one process-level field group of a process set. dataType
        /// picks the source: context properties for "ProcessFields", server data fields for
        /// "ProcessDataFields", and XML fields for "ProcessXmlFields"; any other value adds
        /// nothing. Property IDs join the field name and the ProcSetID with "_._".
        /// </summary>
        private void LoadDataFields(int procSetID, ref WorkflowManagementServer wMS, ref TreeData treeData, string dataType,string eventName)
        {
            ProcessSet ps = null;
            PropertyItem pi = null;
            try
            {
                // The process set must exist, because every branch reads ProcSetID or ProcID from
                // this result.
                ps = GetProcessSetByProcSetID(procSetID, ref wMS);
                if (dataType == "ProcessFields")
                {
                    // For this event only, three process-identity context fields are offered
                    // instead of the full list of process context properties.
                    if (eventName == "OnActionInstanceRightsAdded")
                    {
                        //Processfullname
                        pi = new PropertyItem();
                        pi.ID = "ProcessFullName" + "_._" + ps.ProcSetID;
                        pi.DisplayName = "Process Full Name";
                        pi.Image = Constants.ProcessDataFieldImage;
                        pi.isList = false;
                        pi.DataType = "System.String";

                        pi.DataProvider = "SourceCode.Workflow.Design.WorkflowContextFieldPart";
                        pi.DataProviderData = "WorkFlowItemContextProcessFullName";

                        treeData.Properties.Add(pi);

                        //ProcessName
                        pi = new PropertyItem();
                        pi.ID = "ProcessName" + "_._" + ps.ProcSetID;
                        pi.DisplayName = "Process Name";
                        pi.Image = Constants.ProcessDataFieldImage;
                        pi.isList = false;
                        pi.DataType = "System.String";

                        pi.DataProvider = "SourceCode.Workflow.Design.WorkflowContextFieldPart";
                        pi.DataProviderData = "WorkFlowItemContextProcessName";

                        treeData.Properties.Add(pi);

                        //ProcessFolio
                        pi = new PropertyItem();
                        pi.ID = "ProcessFolio" + "_._" + ps.ProcSetID;
                        pi.DisplayName = "Process Folio";
                        pi.Image = Constants.ProcessDataFieldImage;
                        pi.isList = false;
                        pi.DataType = "System.String";

                        pi.DataProvider = "SourceCode.Workflow.Design.WorkflowContextFieldPart";
                        pi.DataProviderData = "WorkFlowItemContextProcessFolio";
                        treeData.Properties.Add(pi);


                    }
                    else
                    {

                        // Enum.GetNames lists the names of WorkflowContextProperty. Only names
                        // whose lower-cased form starts with "process" become properties, and each
                        // name serves as both the display text and the provider data.
                        string[] arrFields = Enum.GetNames(typeof(wf.WorkflowContextProperty));
                        for (int i = 0; i < arrFields.Length; i++)
                        {
                            string field = arrFields[i];
                            if (field.ToLower().Substring(0, 7) == "process") // select only process fields
                            {
                                pi = new PropertyItem();
                                pi.ID = field + "_._" + ps.ProcSetID;
                                pi.DisplayName = field;
                                pi.Image = Constants.ProcessDataFieldImage;
                                // ProcessOriginatorManagedUsers is the one process context field
                                // flagged as a list. Every other one is a single string.
                                if (field.ToLower() == "processoriginatormanagedusers")
                                {
                                    pi.isList = true;
                                }
                                else
                                {
                                    pi.isList = false;
                                }
                                pi.DataType = "System.String";

                                pi.DataProvider = "SourceCode.Workflow.Design.WorkflowContextFieldPart";
                                pi.DataProviderData = field;

                                treeData.Properties.Add(pi);
                            }
                        }
                    }
                }
                else if (dataType == "ProcessDataFields")
                {
                    // Data fields are requested by ProcID, the process behind the set, while their
                    // IDs carry the ProcSetID, for example "Amount_._5".
                    foreach (ProcessDataField prcDtFld in wMS.GetProcessDataFields(ps.ProcID))
                    {
                        pi = new PropertyItem();
                        pi.ID = prcDtFld.Name + "_._" + ps.ProcSetID;
                        pi.DisplayName = prcDtFld.Name;
                        pi.Image = Constants.ProcessDataFieldImage;
                        pi.isList = false;
                        // DataType holds the numeric value of the field's Type enum as text. The
                        // other branches store the .NET type name "System.String" instead.
                        pi.DataType = ((int)prcDtFld.Type).ToString();

                        pi.DataProvider = "SourceCode.Workflow.Design.DataFieldPart";
                        // Provider data is "Process," followed by the field name, for example
                        // "Process,Amount", which tells the field's process scope apart from the
                        // "Activity," prefix.
                        pi.DataProviderData = String.Format("{0},{1}", "Process", prcDtFld.Name);

                        treeData.Properties.Add(pi);
                    }
                }
                else if (dataType == "ProcessXmlFields")
                {
                    // The XML fields also come by ProcID and all get the string type, with
                    // "Process," plus the name as provider data.
                    foreach (ProcessXMLField prcXmlFld in wMS.GetProcessXMLFields(ps.ProcID))
                    {
                        pi = new PropertyItem();
                        pi.ID = prcXmlFld.Name + "_._" + ps.ProcSetID;
                        pi.DisplayName = prcXmlFld.Name;
                        pi.Image = Constants.ProcessXmlDataFieldImage;
                        pi.isList = false;
                        pi.DataType = "System.String";

                        pi.DataProvider = "SourceCode.Workflow.Design.XmlFieldPart";
                        pi.DataProviderData = String.Format("{0},{1}", "Process", prcXmlFld.Name);


                        treeData.Properties.Add(pi);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                ps = null;
            }
        }

        /// <summary>
        /// Returns the fields offered for a server event, without opening a connection.
        /// OnLicenseReminderMessage gets a single SystemMessage string property with empty provider
        /// data; any other name yields an empty tree.
        /// </summary>
        private TreeData LoadServerProperties(string eventName)
        {
            TreeData td = null;
            PropertyItem pi = null;

            td = new TreeData();

            if (eventName == "OnLicenseReminderMessage")
            {
                pi = new PropertyItem();
                pi.ID = "SystemMessage";
                pi.DisplayName = "SystemMessage";
                pi.Image = Constants.ProcessXmlDataFieldImage;
                pi.isList = false;
                pi.DataType = "System.String";
                pi.DataProvider = "SourceCode.EventBus.Mapping.StringDataProvider";
                pi.DataProviderData = "";

                td.Properties.Add(pi);
            }


            return td;
        }

        private void LoadDataFields(int activityID, ref WorkflowManagementServer wMS, ref TreeData treeData, string dataType, int procSetID, String eventName)
        {
            ProcessSet ps = null;
            PropertyItem pi = null;
            try
            {
                ps = GetProcessSetByProcSetID(procSetID, ref wMS);        
                if (dataType == "ActivityDataFields")
                {
                    foreach (ActivityDataField act in wMS.GetActivityDataFields(ps.ProcID, activityID))
                    {
                        pi = new PropertyItem();
                        pi.ID = act.Name + "_._" + activityID.ToString()+ "_._" + procSetID.ToString();
                        pi.DisplayName = act.Name;
                        pi.Image = Constants.ActivityDataFieldImage;
                        pi.isList = false;
                        pi.DataType = ((int)act.Type).ToString();

                        pi.DataProvider = "SourceCode.Workflow.Design.DataFieldPart";
                        pi.DataProviderData = String.Format("{0},{1}", "Activity", act.Name);

                        treeData.Properties.Add(pi);
                    }
                }
                else if (dataType == "ActivityXmlFields")
                {
                    foreach (ActivityXMLField actXml in wMS.GetActivityXmlFields(ps.ProcID, activityID))
                    {
                        pi = new PropertyItem();
                        pi.ID = actXml.Name + "_._" + activityID.ToString()+ "_._" + procSetID.ToString(); ;
                        pi.DisplayName = actXml.Name;
                        pi.Image = Constants.ActivityXmlDataFieldImage;
                        pi.isList = false;
                        pi.DataType = "System.String";

                        pi.DataProvider = "SourceCode.Workflow.Design.XmlFieldPart";
                        pi.DataProviderData = String.Format("{0},{1}", "Activity", actXml.Name);

                        treeData.Properties.Add(pi);
                    }
                }
                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                ps = null;
            }
        }

        /// <summary>
        /// Case-insensitive linear search over the server's folders that returns the first match,
        /// or null when none matches. ToLower without arguments uses the current culture on both
        /// sides. The connection passed in must already be open.
        /// </summary>
        private ProcessFolder GetProcessFolderByName(string folderName, ref WorkflowManagementServer wMS)
        {
            ProcessFolder pFolder = null;
            try
            {

                foreach (ProcessFolder pf in wMS.GetProcessFolders())
                {
                    if (pf.FolderName.ToLower() == folderName.ToLower())
                    {
                        pFolder = pf;
                        return pFolder;
                    }
                }
                return pFolder;
            }
            catch
            {
                throw;
            }
            finally
            {
            }           
        }

        /// <summary>
        /// Linear search of all process sets by ID. It returns the first match, or null when no set
        /// has that ID. GetProcSets is called again each time, so callers inside loops repeat the
        /// full scan.
        /// </summary>
        private ProcessSet GetProcessSetByProcSetID(int procSetID, ref WorkflowManagementServer wMS)
        {
            ProcessSet pSet = null;
            try
            {

                foreach (ProcessSet ps in wMS.GetProcSets())
                {
                    if (ps.ProcSetID == procSetID)
                    {
                        pSet = ps; return pSet;
                    }
                }
                return pSet;
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Resolves the process set first to get its ProcID, then scans that process's activities
        /// for the ID, returning null when none matches. Clearing act in finally does not change
        /// the returned reference, because the return value is fixed before finally runs.
        /// </summary>
        private Activity GetActivityByActIDAndProcSetID(int actID, int procSetID, ref WorkflowManagementServer wMS)
        {
            ProcessSet pSet = null;
            Activity act = null;
            try
            {
                // The process set must exist, because ProcID is read from the result without a
                // null check.
                pSet = GetProcessSetByProcSetID(procSetID, ref wMS);

                foreach (Activity a in wMS.GetProcActivities(pSet.ProcID))
                {
                    if (a.ID == actID)
                    {
                        act = a;
                        return act;
                    }
                }
                return act;
            }
            catch
            {
                throw;
            }
            finally
            {
                act = null;
                pSet = null;
            }
        }
        #endregion

        #region private constants

        /// <summary>
        /// Shared static strings for icon paths, the fixed event-name lists and the name delimiter.
        /// The arrays decide which subscribable names each level offers: 6 process events, 16
        /// activity events and 5 event-level events.
        /// </summary>
        public static class Constants
        {
            internal static string ActivitiesImageClosed = ("images/OB/activities_closed16x16.ico");
            internal static string ActivitiesImageOpen = ("images/OB/activities_open.ico");
            internal static string ActivityDataFieldImage = ("images/OB/activitydatafield.gif");
            internal static string ActivityDataFieldsImageClosed = ("images/OB/ProcessDatafields_closed.ico");
            internal static string ActivityDataFieldsImageOpen = ("images/OB/ProcessDatafields_open.ico");
            /// <summary>
            /// The order here is the order in which the items appear under an activity node, after
            /// its Events group.
            /// </summary>
            internal static string[] ActivityEvents = {	"OnActivityStarted","OnActivityCompleted","OnDestinationRuleStarted","OnDestinationRuleCompleted","OnActivityEscalationInstanceActive",
															"OnActivityEscalationInstanceCompleted","OnLineRuleStarted","OnLineRuleCompleted","OnPrecedingRuleStarted","OnPrecedingRuleCompleted",
															"OnStartRuleStarted","OnStartRuleCompleted","OnSucceedingRuleStarted","OnSucceedingRuleCompleted","OnActivityEscalationRuleStarted",
															"OnActivityEscalationRuleCompleted" };
            internal static string ActivityImage = ("images/OB/activity.ico");
            internal static string ActivityImageClosed = ("images/OB/activity.ico");
            internal static string ActivityImageOpen = ("images/OB/activity.ico");
            internal static string ActivityXmlDataFieldImage = ("images/OB/activityxamlfield.gif");
            internal static string ActivityXmlDataFieldsImageClosed = ("images/OB/xamlCollectionclosed.ico");
            internal static string ActivityXmlDataFieldsImageOpen = ("images/OB/xmlCollectionopen.ico");
            internal static string AppEventsImageClosed = ("images/OB/Event_bus.gif");
            internal static string AppEventsImageOpen = ("images/OB/Event_bus.gif");
            /// <summary>
            /// The last two names are the ones LoadActivityEvent and LoadDataFields compare against
            /// by literal string. Renaming them here alone would drop the worklist URL and
            /// process-identity fields for those events.
            /// </summary>
            internal static string[] EventEvents = {	"OnEventStarted","OnEventActive","OnEventCompleted","OnWorklistItemAdded","OnActionInstanceRightsAdded" };
            internal static string EventImage = ("images/OB/Event.gif");
            internal static string EventsImageClosed = ("images/OB/Event.gif");
            internal static string EventsImageOpen = ("images/OB/Event.gif");
            internal static string K2EventsImageClosed = ("images/OB/Events_closed.gif");
            internal static string K2EventsImageOpen = ("images/OB/Events_open.gif");
            internal static string ProcessDataFieldImage = ("images/OB/Datafield.ico");
            internal static string ProcessDataFieldsImageClosed = ("images/OB/ProcessDatafields_closed.ico");
            internal static string ProcessDataFieldsImageOpen = ("images/OB/ProcessDatafields_open.ico");
            /// <summary>
            /// These names become the items under a process set, after its Activities group, in
            /// this order.
            /// </summary>
            internal static string[] ProcessEvents = { "OnProcessStarted", "OnProcessCompleted", "OnProcessEscalationInstanceActive", "OnProcessEscalationInstanceCompleted", "OnProcessEscalationRuleStarted", "OnProcessEscalationRuleCompleted" };
            internal static string ProcessFolderClosed = ("images/OB/processes_closed.ico");
            internal static string ProcessFolderOpen = ("images/OB/processes_open.ico");
            internal static string ProcessImage = ("images/OB/processinstance.ico");
            internal static string ProcessImageClosed = ("images/OB/processinstance.ico");
            internal static string ProcessImageOpen = ("images/OB/processinstance.ico");
            internal static string ProcessXmlDataFieldImage = ("images/OB/Datafield.ico");
            internal static string ProcessXmlDataFieldsImageClosed = ("images/OB/xamlCollectionclosed.ico");
            internal static string ProcessXmlDataFieldsImageOpen = ("images/OB/xmlCollectionopen.ico");
            internal static string[] ServerEvents = { "OnLicenseReminderMessage" };
            /// <summary>
            /// Separates the names inside an EventIdentifier. GetListObject splits on it and counts
            /// the parts, so it must not occur inside process, activity or event names. It is
            /// distinct from the "_._" separator used in ReturnData tokens.
            /// </summary>
            internal static string Delemiter = "|.|.|";
        }

        #endregion
        #endregion
    }
}

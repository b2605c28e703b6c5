/*
 * Two tree nodes that walk one deployed process down to its client events. K2Activities reads host
 * and process identifiers from XData in InitializeItem. Its QueryItem then asks the
 * WorkflowManagementServer from K2ServerData.GetK2Manager for the process's activities and adds an
 * ActivityItem child for each client event. Each child gets a copy of the parent's XData plus
 * ActID, ActivityName, EventID, EventName and ActivityDisplayName, which
 * ActivityItem.InitializeItem reads back under the same key names. ActivityItem.QueryItem then
 * lists the event's actions as K2EventItem children. On each node InitializeItem has to run before
 * QueryItem, because QueryItem uses the properties it fills.
 */
using System;
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;
using SourceCode.Workflow.Management;

namespace SourceCode.Management.Plugins.K2Server
{
    /// <summary>
    /// Tree node for the activities of one process; it expects XData to hold HostServerName,
    /// HostServerPort, ProcessFolder, ProcessName, ProcSetId and ProcId.
    /// </summary>
    public class K2Activities : ManagementItem
    {
        #region Constructors
        /// <summary>
        /// The base constructor keeps neither argument, so Name and XData are assigned here;
        /// without them XData stays null and InitializeItem fails on its first lookup.
        /// </summary>
        public K2Activities(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }
        #endregion

        /// <summary>
        /// Copies the process identifiers out of XData; a missing key throws KeyNotFoundException
        /// and a non-numeric ProcSetId throws FormatException from int.Parse.
        /// </summary>
        public override void InitializeItem()
        {
            Image = "ActivityCollection_closed16x16.gif";
            HasSubItems = true;
            HasPage = false;
            HostServerName = XData["HostServerName"];
            HostServerPort = XData["HostServerPort"];
            ProcessFolder = XData["ProcessFolder"];
            ProcessName = XData["ProcessName"];
            ProcSetId = int.Parse(XData["ProcSetId"]);
            // ProcID stays a string because QueryItem both parses it for the server call and
            // compares it as text with each activity's process id.
            ProcID = XData["ProcId"];
        }

        public override void QueryItem()
        {
            WorkflowManagementServer wfManager = K2ServerData.GetK2Manager(HostServerName, HostServerPort, "");
            foreach (Activity activity in wfManager.GetProcActivities(int.Parse(ProcID)))
            {
                // Text comparison: ProcID "12" matches an activity whose ProcID is 12, but "012"
                // parses to 12 for the query above and then matches no activity here, leaving
                // Items empty.
                if (activity.ProcID.ToString() == ProcID)
                {
                    foreach (SourceCode.Workflow.Management.Event Event in wfManager.GetActivityEvents(activity.ID))
                    {
                        // Only client events become children; the event type is turned into its
                        // name and parsed back into EventTypes before the comparison.
                        if ((EventTypes)Enum.Parse(typeof(EventTypes), Event.EventType.ToString()) == EventTypes.Client)
                        {
                            // A fresh dictionary per child, so the keys added below stay out of
                            // this node's XData and out of sibling children; Dictionary.Add throws
                            // ArgumentException if the parent XData already holds one of the five
                            // keys.
                            Dictionary<string, string> newXdata = new Dictionary<string, string>();
                            foreach (KeyValuePair<string, string> kvp in XData)
                            {
                                newXdata.Add(kvp.Key, kvp.Value);
                            }
                            newXdata.Add("ActID", activity.ID.ToString());
                            newXdata.Add("ActivityName", activity.Name);
                            newXdata.Add("EventID", Event.ID.ToString());
                            newXdata.Add("EventName", Event.Name);
                            newXdata.Add("ActivityDisplayName", activity.DisplayName);
                            if (Event.EventType == EventTypes.Client)
                            {
                                // The child name is the display name, a backslash and the event
                                // name, e.g. activity "Approve" with event "Review" gives
                                // "Approve\Review".
                                Items.Add(new ActivityItem(activity.DisplayName + @"\" + Event.Name, newXdata));
                            }
                        }
                    }
                }
            }
        }

        #region Data Members
        
        /// <summary>
        /// Backing stores for the properties below; InitializeItem fills only the host, process
        /// folder and name, set id and process id ones.
        /// </summary>
        private string _itemName;
        
        private string _serverData;
        
        private string _serverName;
        
        private string _serverPort;
        
        private string _connString;
        
        private string _processFolder;
        
        private string _processName;
        
        private string _workflowName;
        
        private int _procSetId;
        
        private string _domain;
        
        private string _hostServerName;
        
        private string _hostServerPort;

        private string _procId;

        private string _activityName;

        #endregion


        #region Properties

        public string ActivityName
        {
            get { return _activityName; }
            set { _activityName = value; }
        }

        public string ProcID
        {
            get { return _procId; }
            set { _procId = value; }
        }

        public string HostServerPort
        {
            get { return _hostServerPort; }
            set { _hostServerPort = value; }
        }

        public string HostServerName
        {
            get { return _hostServerName; }
            set { _hostServerName = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public int ProcSetId
        {
            get { return _procSetId; }
            set { _procSetId = value; }
        }

        public string WorkflowName
        {
            get { return _workflowName; }
            set { _workflowName = value; }
        }

        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        public string ProcessFolder
        {
            get { return _processFolder; }
            set { _processFolder = value; }
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        /// <summary>
        /// Getter-only override: reads return the shared plugin name resource whatever the base
        /// property holds.
        /// </summary>
        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }
        }
        #endregion
    }

    /// <summary>
    /// Tree node for one client event of an activity, created by K2Activities.QueryItem with the
    /// XData keys it reads in InitializeItem.
    /// </summary>
    public class ActivityItem : ManagementItem
    {
        #region Constructors
        /// <summary>
        /// Name and XData are assigned here because the base constructor stores neither.
        /// </summary>
        public ActivityItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }
        #endregion

        /// <summary>
        /// Reads both the inherited process keys and the five keys added by K2Activities.QueryItem;
        /// an item built with any other XData throws KeyNotFoundException on the first missing one.
        /// </summary>
        public override void InitializeItem()
        {
            HasPage = false;
            HasSubItems = true;
            Image = "activity.gif";
            HostServerName = XData["HostServerName"];
            HostServerPort = XData["HostServerPort"];
            ProcessFolder = XData["ProcessFolder"];
            ProcessName = XData["ProcessName"];
            ProcSetId = int.Parse(XData["ProcSetId"]);
            ProcID = XData["ProcId"];
            ActivityID = XData["ActID"];
            // EventID is parsed to int because QueryItem passes it to GetEventActions; a
            // non-numeric value throws FormatException here.
            EventID = int.Parse(XData["EventID"]);
            ActivityName = XData["ActivityName"];
            ActivityDisplayName = XData["ActivityDisplayName"];
        }

        public override void QueryItem()
        {
            WorkflowManagementServer wfManager = K2ServerData.GetK2Manager(HostServerName, HostServerPort, "");

            // Each event action becomes one K2EventItem named by the action name.
            EventActions ea = wfManager.GetEventActions(EventID);
            foreach (EventAction eAction in ea)
            {
                // Copied per action so that adding ActionName does not change this node's XData;
                // an XData that already holds ActionName makes Add throw.
                Dictionary<string, string> newXData = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> kvp in XData)
                {
                    newXData.Add(kvp.Key, kvp.Value);
                }
                newXData.Add("ActionName", eAction.Name);
                Items.Add(new K2EventItem(eAction.Name, newXData));
            }
        }

        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }
            // Writes go to the base storage, but the getter above returns the resource value, so a
            // set value is not read back through this property.
            set
            {
                base.PluginName = value;
            }
        }    

        #region Members
        /// <summary>
        /// Backing stores for the properties below; InitializeItem does not set EventName,
        /// WorkflowName, Domain, ConnString, ServerName or ServerPort.
        /// </summary>
        string _itemName;
        string _serverData;
        string _serverName;
        string _serverPort;
        string _connString;
        string _processFolder;
        string _processName;
        string _workflowName;
        int _procSetId;
        string _domain;
        string _hostServerName;
        string _hostServerPort;
        string _procId;
        string _activityName;
        string _activityDisplayName;
        string _actID;
        string _eventName;
        int _eventID; 
        #endregion

        #region Properties
        public int EventID
        {
            get { return _eventID; }
            set { _eventID = value; }
        }

        public string EventName
        {
            get { return _eventName; }
            set { _eventName = value; }
        }

        public string ActivityID
        {
            get { return _actID; }
            set { _actID = value; }
        }
        
        public string ActivityName
        {
            get { return _activityName; }
            set { _activityName = value;}
        }

        public string ActivityDisplayName
        {
            get { return _activityDisplayName; }
            set { _activityDisplayName = value;}
        }

        public string ProcID
        {
            get { return _procId; }
            set { _procId = value;}
        }

        public string HostServerPort
        {
            get { return _hostServerPort; }
            set { _hostServerPort = value;}
        }

        public string HostServerName
        {
            get { return _hostServerName; }
            set { _hostServerName = value;}
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value;}
        }

        public int ProcSetId
        {
            get { return _procSetId; }
            set { _procSetId = value;}
        }

        public string WorkflowName
        {
            get { return _workflowName; }
            set { _workflowName = value;}
        }

        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value;}
        }

        public string ProcessFolder
        {
            get { return _processFolder; }
            set { _processFolder = value;}
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value;}
        }

        public string ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value;}
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value;}
        }
        #endregion
    }
}

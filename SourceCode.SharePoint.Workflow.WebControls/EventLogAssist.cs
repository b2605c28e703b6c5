using System;
using System.Diagnostics;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    [Serializable]
    class EventLogAssist
    {

        /// <summary>
        /// The source must already be registered on the machine; nothing in this class creates it.
        /// </summary>
        private static readonly string _logSource = "K2 SharePoint Workflow Integration";

        /// <summary>
        /// Writes only when the source exists. A missing source, or any exception from the checks
        /// or the write, is swallowed and nothing is logged.
        /// </summary>
        internal static void WriteToLog(string msg, EventLogEntryType type, int eventID)
        {
            try
            {
                // SourceExists can throw when some event logs cannot be read. The catch below
                // turns that into a silent no-op too.
                if (EventLog.SourceExists(_logSource))
                {
                    EventLog.WriteEntry(_logSource, msg, type, eventID);
                }
            }
            catch
            {
                // Eventlog does not exist, do nothing
            }
        }

        /// <summary>
        /// Writes an Error message
        /// </summary>
        /// <param name="msg"></param>
        internal static void WriteErrorToLog(string msg)
        {
            try
            {
                if (EventLog.SourceExists(_logSource))
                {
                    EventLog.WriteEntry(_logSource, msg, EventLogEntryType.Error);
                }
            }
            catch
            {
                // Eventlog does not exist, do nothing
            }
        }

        /// <summary>
        /// Writes an Informational message
        /// </summary>
        /// <param name="msg"></param>
        internal static void WriteInfoToLog(string msg)
        {
            try
            {
                if (EventLog.SourceExists(_logSource))
                {
                    EventLog.WriteEntry(_logSource, msg, EventLogEntryType.Information);
                }
            }
            catch
            {
                // Eventlog does not exist, do nothing
            }
        }

        /// <summary>
        /// Writes a warning
        /// </summary>
        /// <param name="msg"></param>
        internal static void WriteWarningToLog(string msg)
        {
            try
            {
                if (EventLog.SourceExists(_logSource))
                {
                    EventLog.WriteEntry(_logSource, msg, EventLogEntryType.Warning);
                }
            }
            catch
            {
                // Eventlog does not exist, do nothing
            }
        }


    }
}

using System;
using System.Collections.Generic;
using System.Web.Services;

namespace SourceCode.WebDesigner.Process
{
    /// <summary>One data field of a process, as the designer edits it.</summary>
    public class ProcessDataField
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Web service through which the browser-based process designer reads and changes the data
    /// fields of the processes it edits. The fields are kept per process name (names compared
    /// without case) for the life of the web application. Each edition (SP15, SA) publishes it
    /// under its own namespace.
    /// </summary>
    [WebService(Namespace = "urn:SourceCode.WebDesigner.Process")]
    public class ProcessDataService : WebService
    {
        private static readonly Dictionary<string, List<ProcessDataField>> processes = new Dictionary<string, List<ProcessDataField>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The data fields of a process; none for a process not yet known.</summary>
        [WebMethod]
        public ProcessDataField[] GetProcessData(string processName)
        {
            lock (processes)
            {
                return processes.TryGetValue(processName, out List<ProcessDataField> fields) ? fields.ToArray() : new ProcessDataField[0];
            }
        }

        /// <summary>Adds the field to the process, or replaces the field of the same name.</summary>
        [WebMethod]
        public void SaveProcessDataField(string processName, ProcessDataField field)
        {
            if (string.IsNullOrEmpty(field?.Name))
            {
                throw new ArgumentException("A process data field needs a name.", nameof(field));
            }
            lock (processes)
            {
                if (!processes.TryGetValue(processName, out List<ProcessDataField> fields))
                {
                    processes[processName] = fields = new List<ProcessDataField>();
                }
                int index = fields.FindIndex(f => string.Equals(f.Name, field.Name, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    fields.Add(field);
                }
                else
                {
                    fields[index] = field;
                }
            }
        }

        /// <summary>Removes the named field from the process; false when there was none.</summary>
        [WebMethod]
        public bool DeleteProcessDataField(string processName, string fieldName)
        {
            lock (processes)
            {
                return processes.TryGetValue(processName, out List<ProcessDataField> fields)
                    && fields.RemoveAll(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase)) > 0;
            }
        }
    }
}

/*
 * Context handed to a log service: process instance ID, message type, keyed data, and a SQL
 * command list with an Enqueue method.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SourceCode.Workflow.LogExtensions
{
    public interface IK2LogServiceContext
    {
        int ProcInstID { get; }
        LogType MessageType { get; }
        IDictionary<string, object> Data { get; }
        List<SqlCommand> CommandList { get; }
        void Enqueue(SqlCommand command);
    }
}

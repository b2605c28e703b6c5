using System;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Common.HostedServers
{
    /// <summary>
    /// The SmartObject server of a connection string, connected on creation and disconnected
    /// when disposed.
    /// </summary>
    public class SmartObjects : IDisposable
    {
        private readonly SmartObjectClientServer _server = new SmartObjectClientServer();

        public SmartObjects(string connectionString)
        {
            _server.CreateConnection();
            if (!_server.Connection.Open(connectionString))
                throw new InvalidOperationException("Could not connect to the SmartObject server.");
        }

        public SmartObject GetSmartObject(string smartObjectName)
        {
            return _server.GetSmartObject(smartObjectName);
        }

        public SmartObject GetSmartObject(Guid smartObjectGuid)
        {
            return _server.GetSmartObject(smartObjectGuid);
        }

        public Guid GetSmartObjectGuid(string smartObjectName)
        {
            return _server.GetSmartObject(smartObjectName).Guid;
        }

        public SmartListMethod GetListMethod(SmartObject smartObject, string methodName)
        {
            return _server.GetListMethod(smartObject, methodName);
        }

        public SmartObjectList ExecuteListMethod(SmartListMethod listMethod)
        {
            return _server.ExecuteListMethod(listMethod);
        }

        public PropertyReferenceCollection GetListMethodReturnProperties(SmartListMethod listMethod)
        {
            return _server.GetListMethodReturnProperties(listMethod);
        }

        public void Dispose()
        {
            if (_server.Connection != null)
                _server.Connection.Close();
        }
    }
}

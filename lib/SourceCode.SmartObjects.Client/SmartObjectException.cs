using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>Raised when a service broker fails a SmartObject method; BrokerData holds one entry per failing service.</summary>
    [Serializable]
    public class SmartObjectException : Exception
    {
        public SmartObjectException(string message, IEnumerable<SmartObjectExceptionData> brokerData)
            : base(message)
        {
            BrokerData = new List<SmartObjectExceptionData>(brokerData);
        }

        protected SmartObjectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            BrokerData = (List<SmartObjectExceptionData>)info.GetValue("BrokerData", typeof(List<SmartObjectExceptionData>));
        }

        public List<SmartObjectExceptionData> BrokerData { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("BrokerData", BrokerData);
        }
    }

    [Serializable]
    public class SmartObjectExceptionData
    {
        public string Message { get; set; }
        public string ServiceName { get; set; }
        public Guid ServiceGuid { get; set; }
        public CrudSeverity Severity { get; set; }
        public string InnerExceptionMessage { get; set; }
    }
}

using System.Collections.Generic;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.SmartObjects.Services.SmartBox.Management
{
    /// <summary>Management of the SmartBox service: the SmartObjects whose data it stores.</summary>
    public class SmartBoxManager : BaseAPI
    {
        public SmartBoxManager(string smartBoxConnectionString)
        {
            SmartBoxConnectionString = smartBoxConnectionString;
        }

        /// <summary>The connection string of the SmartBox's own database.</summary>
        public string SmartBoxConnectionString { get; private set; }

        /// <summary>The SmartBox SmartObjects: guid -> display name.</summary>
        public Dictionary<string, string> GetObjects()
        {
            return (Dictionary<string, string>)RemoteSessionCall("SourceCode.SmartObjects.Runtime.SmartObjectManagementServer", "GetSmartBoxObjects");
        }
    }
}

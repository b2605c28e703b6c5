using System;
using System.Data.Common;

namespace SourceCode.Hosting.Client.BaseAPI
{
    /// <summary>
    /// Builds and parses the host server connection string ("Host=...;Port=...;Integrated=...").
    /// </summary>
    public class SCConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SCConnectionStringBuilder()
        {
        }

        public SCConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string Host { get { return GetString("Host"); } set { this["Host"] = value; } }
        public uint Port { get { uint p; return uint.TryParse(GetString("Port"), out p) ? p : 0; } set { this["Port"] = value; } }
        public bool Integrated { get { return GetBool("Integrated"); } set { this["Integrated"] = value; } }
        public bool IsPrimaryLogin { get { return GetBool("IsPrimaryLogin"); } set { this["IsPrimaryLogin"] = value; } }
        public bool Authenticate { get { return GetBool("Authenticate"); } set { this["Authenticate"] = value; } }
        public bool EncryptedPassword { get { return GetBool("EncryptedPassword"); } set { this["EncryptedPassword"] = value; } }
        public bool CachePassword { get { return GetBool("CachePassword"); } set { this["CachePassword"] = value; } }
        public string SecurityLabelName { get { return GetString("SecurityLabelName"); } set { this["SecurityLabelName"] = value; } }
        public string UserID { get { return GetString("UserID"); } set { this["UserID"] = value; } }
        public string Password { get { return GetString("Password"); } set { this["Password"] = value; } }
        public string WindowsDomain { get { return GetString("WindowsDomain"); } set { this["WindowsDomain"] = value; } }
        public string AuthData { get { return GetString("AuthData"); } set { this["AuthData"] = value; } }

        private string GetString(string key)
        {
            object value;
            return TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
        }

        private bool GetBool(string key)
        {
            bool b;
            return bool.TryParse(GetString(key), out b) && b;
        }
    }
}

using System;
using SourceCode.Configuration;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// Tests the connection to the host server the studio works with (the configuration's
    /// HostServer connection string).
    /// </summary>
    public class K2ConnectionTest : IDisposable
    {
        private readonly K2ApplicationManager _applicationManager;
        private BaseAPIConnection _connection;

        public K2ConnectionTest(K2ApplicationManager applicationManager)
        {
            _applicationManager = applicationManager;
        }

        /// <summary>Empty when the server answers; otherwise the reason it does not.</summary>
        public string DoTest()
        {
            string connectionString = ConfigurationManager.HostServer;
            if (string.IsNullOrEmpty(connectionString))
                return "No host server is configured (" + ConfigurationManager.HostServerSetting + " in " + ConfigurationManager.FilePath + ").";
            try
            {
                _connection = new BaseAPI().CreateConnection();
                return _connection.Open(connectionString) ? string.Empty : "The host server did not accept the connection.";
            }
            catch (Exception ex)
            {
                return "Cannot connect to the host server: " + ex.Message;
            }
            finally
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            if (_connection != null)
                _connection.Dispose();
            _connection = null;
        }
    }

    /// <summary>Runs the connection test and shows its outcome in the status strip.</summary>
    public class StartK2ConnectionTest
    {
        public void DoTest(K2ApplicationManager applicationManager)
        {
            using (K2ConnectionTest test = new K2ConnectionTest(applicationManager))
            {
                string result = test.DoTest();
                applicationManager.Message = result.Length == 0 ? "Connected to the host server." : result;
            }
        }
    }
}

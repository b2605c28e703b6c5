using System;
using System.Net;
using SourceCode.Framework;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.Controls
{
    /// <summary>The kind of server a connection test reaches.</summary>
    public enum ConnectionType
    {
        WebService,
        Crm,
        SharePoint
    }

    /// <summary>What a connection test reports back.</summary>
    public class TestMethodEventArgs : EventArgs
    {
        public TestMethodEventArgs(ConnectionType connectionType, string url, ICredentials credentials)
        {
            ConnectionType = connectionType;
            Url = url;
            Credentials = credentials;
        }

        public ConnectionType ConnectionType { get; private set; }
        public string Url { get; private set; }
        public ICredentials Credentials { get; private set; }
        public bool TestSucceeded { get; set; }
        public string TestFailedMessage { get; set; }
    }

    /// <summary>Runs the test against the server and fills in the outcome.</summary>
    public delegate void TestMethodDelegate(TestMethodEventArgs testMethodEventArgs);

    /// <summary>Runs a caller's connection test and tells the user how it went.</summary>
    public class TestServerConnectionDialog : IDisposable
    {
        public string PageHelpIndex { get; set; }

        /// <summary>The outcome of the last test.</summary>
        public TestMethodEventArgs Result { get; private set; }

        public bool Show(PropertyWizard wizard, ConnectionType connectionType, string url, ICredentials credentials, TestMethodDelegate test)
        {
            Result = new TestMethodEventArgs(connectionType, url, credentials);
            try
            {
                test(Result);
            }
            catch (Exception ex)
            {
                Result.TestSucceeded = false;
                Result.TestFailedMessage = ex.Message;
            }
            IntPtr owner = wizard == null || wizard.Host == null ? IntPtr.Zero : wizard.Host.WindowHandle;
            ModalWindow.ShowMessage(owner, Result.TestSucceeded ? ModalWindowIconTypes.Information : ModalWindowIconTypes.Error, "Test Connection",
                Result.TestSucceeded ? "The connection to " + url + " succeeded." : "The connection to " + url + " failed: " + Result.TestFailedMessage, ModalWindowButtonTypes.OK);
            return Result.TestSucceeded;
        }

        public void Dispose()
        {
        }
    }
}

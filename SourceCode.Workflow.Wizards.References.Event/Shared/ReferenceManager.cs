using System;
using SourceCode.Workflow.Authoring;


namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    // Represents a ReferenceManager
    public class ReferenceManager : IDisposable
    {
        /// <summary>
        /// Provides a Reference to active Process entity
        /// </summary>
        public Process ActiveProcess
        {
            get { return _activeProcess; }
        }


        #region Constructors

        /// <summary>
        /// Wraps the active process for the wizard pages; ActiveProcess returns null once the
        /// manager is disposed.
        /// </summary>
        public ReferenceManager(Process activeProcess)
        {
            _activeProcess = activeProcess;
        }

        #endregion Constructors

        #region IDisposable Members

        ~ReferenceManager()
        {
            // Whether finalized or disposed, the only cleanup is dropping the process reference.
            this.Dispose(false);
            this._isDisposed = true;
        }

        /// <summary>
        /// Releases the resources held by this object
        /// </summary>
        public void Dispose()
        {
            if (this._isDisposed)
                return;
            Dispose(true);
            System.GC.SuppressFinalize(this);
            this._isDisposed = true;
        }


        /// <summary>
        /// Disposes of the current object
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            this._activeProcess = null;
        }
        #endregion IDisposable Members


        private bool _isDisposed;
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
        private Process _activeProcess;
    }
}

using System;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework;

namespace SourceCode.Workflow.Wizards.SharePoint.Common
{
    /// <summary>
    /// Object used to store data that is used within the wizards.
    /// </summary>
    public class WizardData : IDisposable
    {
        public Authoring.Process CurrentProcess;
        public Authoring.Activity CurrentActivity;
        public bool ActionSelectionChanged = false;
        public System.Net.CredentialCache GlobalCredentialCache;
        public Framework.WizardModes CurrentWizardMode;

        /// <summary>
        /// Ctor
        /// </summary>
		public WizardData()
		{
            // Every instance starts with an empty credential cache, whichever constructor is used.
            GlobalCredentialCache = new System.Net.CredentialCache();
		}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="parent">Data source</param>
        public WizardData(object parent)
		{
			this.Initialize(parent);
		}

		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="parent"></param>
        public void Initialize(object parent)
		{
			// Any parent other than a process or activity leaves both references null.
			if(parent is Authoring.Process)
			{
                CurrentProcess = parent as Authoring.Process;
			}
            else if (parent is Authoring.Activity)
			{
                CurrentActivity = parent as Authoring.Activity;
                // For an activity the owning process is taken from it, so both references are set.
                CurrentProcess = CurrentActivity.Process;
            }

            GlobalCredentialCache = new System.Net.CredentialCache();
		}

        public void InitializeWizardMode(Workflow.WizardFramework.PropertyWizard wizard, Framework.WizardStatus status, bool runInAdvancedMode)
        {
            // Basic is the default; CurrentWizardMode becomes Advanced only for the M statuses
            // with runInAdvancedMode set, and any other status leaves the wizard's mode untouched.
            CurrentWizardMode = Framework.WizardModes.Basic;
            switch (status)
            {
                case WizardStatus.NewActivityA:
                    wizard.SetWizardMode(Framework.WizardModes.Basic);
                    break;

                case WizardStatus.NewActivityM:
                    if (runInAdvancedMode)
                    {
                        wizard.SetWizardMode(Framework.WizardModes.Advanced);
                        CurrentWizardMode = Framework.WizardModes.Advanced;
                    }
                    else
                    {
                        wizard.SetWizardMode(Framework.WizardModes.Basic);
                    }
                    break;

                case WizardStatus.ReconfiguringA:
                    wizard.SetWizardMode(Framework.WizardModes.Basic);
                    break;

                case WizardStatus.ReconfiguringM:
                    if (runInAdvancedMode)
                    {
                        wizard.SetWizardMode(Framework.WizardModes.Advanced);
                        CurrentWizardMode = Framework.WizardModes.Advanced;
                    }
                    else
                    {
                        wizard.SetWizardMode(Framework.WizardModes.Basic);
                    }
                    break;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Finalizing quickly just in case GC touches it, we know this is safe to dispose now, as it is very basic.
        /// </summary>
        ~WizardData()
        {
            // The finalizer only marks the object as disposed; there is nothing unmanaged to
            // release.
            _isDisposed = true;
        }

        private bool _isDisposed = false;

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            //We don't want to be disposed multiple times
            if (_isDisposed)
                return;

            //This class do not contain references to any unmanaged resources which need
            //to be cleaned up, or any overriden Dispose methods which will clean up any
            //unmanaged resources during Garbage Collection.
            GC.SuppressFinalize(this);

            // Repeated calls return early once this flag is set.
            _isDisposed = true;
        }

        /// <summary>
        /// Property for determining if the object already have been disposed off.
        /// </summary>
        public bool IsDisposed { get { return _isDisposed; } }

        #endregion
    }
}

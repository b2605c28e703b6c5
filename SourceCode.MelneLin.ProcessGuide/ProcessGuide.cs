using System;
using System.Resources;
using SourceCode.MelneLin.Common;
using SourceCode.Workflow.Authoring;

namespace SourceCode.MelneLin.ProcessGuide
{
  public class ProcessGuide : IPlugin
  {
      /// <summary>
      /// Ribbon for the currently loaded process item. At most one exists at a time, and it is
      /// disposed before being replaced.
      /// </summary>
      private ProcessGuideRibbon _old;

      private K2ApplicationManager _applicationManager;

      /// <summary>
    /// Initializes a new instance of the <see cref="ProcessGuide"/> class.
    /// </summary>
    public ProcessGuide()
		{
		}

    #region IPlugin Members

    /// <summary>
    /// Loads the specified app manager.
    /// </summary>
    /// <param name="AppManager">The app manager.</param>
		public void Load(IApplicationManager AppManager)
		{
			ApplicationManager = (K2ApplicationManager)AppManager;
			// ApplicationManager must be set first because SolutionExplorer resolves through it.
			SolutionExplorer.ProjectItemLoaded += ApplicationManager_ProjectItemLoaded;
			SolutionExplorer.ProjectItemUnLoaded += SolutionExplorer_ProjectItemUnLoaded;
			// The intro guide ribbon is not stored, so Dispose is never called on it and its tabs
			// stay on the ribbon.
			new ProcessGuideRibbon(ApplicationManager);
		}

    /// <summary>
    /// Gets the solution explorer.
    /// </summary>
    /// <value>The solution explorer.</value>
		private K2SolutionExplorer SolutionExplorer
		{
			get
			{
				return (K2SolutionExplorer)ApplicationManager.GetService(typeof(ISolutionExplorer));
			}
		}

    /// <summary>
    /// provides the plugin a name.
    /// </summary>
    public string Name
    {
      get { return Resources.Resource.String_ProcessGuid_ProcessGuide; }
    }

    /// <summary>
    /// Plugin for the ribon
    /// </summary>
    public string Text
    {
      get { return Resources.Resource.String_ProcessGuid_ProcessGuide; }
    }

    #endregion

    /// <summary>
    /// Gets the CALRELIO environment.
    /// </summary>
    /// <value>The CALRELIO environment.</value>
    public K2Environment K2Environment
    {
      get
      {
        return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment));
      }
    }

    /// <summary>
    /// Gets or sets the app manager.
    /// </summary>
    /// <value>The app manager.</value>
    public K2ApplicationManager ApplicationManager
    {
        get { return _applicationManager; }
        set { _applicationManager = value; }
    }

    /// <summary>
    /// Gets the resource manager.
    /// </summary>
    /// <value>The resource manager.</value>
    public ResourceManager ResourceManager
    {
      get
      {
        return Resources.Resource.ResourceManager;
      }
    }

    /// <summary>
    /// Applications the manager_ project item loaded.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ApplicationManager_ProjectItemLoaded(object sender, EventArgs e)
    {
      // Disposing first removes the previous item's guide tabs so they do not pile up on the
      // ribbon.
      if (_old != null)
      {
        _old.Dispose();
        _old = null;
      }
      if (this.K2Environment.ActiveItem != null)
      {
          // Items whose root is not a Process get no guide ribbon.
          if (this.K2Environment.ActiveItem.RootComponent is SourceCode.Workflow.Authoring.Process)
          {
              SourceCode.Workflow.Authoring.Process P = (Process)this.K2Environment.ActiveItem.RootComponent;
              if (P != null)
              {
                  _old = new ProcessGuideRibbon(P, ApplicationManager);
              }
          }
      }
    }

    /// <summary>
    /// Solutions the explorer_ project item un loaded.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void SolutionExplorer_ProjectItemUnLoaded(object sender, EventArgs e)
    {
      // Unloading removes the guide tabs of the unloaded process.
      if (_old != null)
      {
        _old.Dispose();
        _old = null;
      }
    }
  }
}

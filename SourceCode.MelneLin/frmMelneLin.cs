using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using SourceCode.MelneLin.Common;
using System.Drawing.Design;
using SourceCode.Configuration;
using SourceCode.Framework.Design;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.Framework;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.DesignerFramework;
using SourceCode.Workflow.WizardFramework.Interfaces;
using ComponentFactory.Krypton.Ribbon;
using SourceCode.MelneLin.Environment.Services;
using Microsoft.Win32;
using ComponentFactory.Krypton.Navigator;
using SourceCode.Workflow.Design;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// Represents MelneLin Main form.
    /// </summary>
    public class frmMelneLin : frmStudioBaseForm
    {
        #region Private static members
        /// <summary>
        /// Shared by every instance and set by SetupServicesAndInit, so each property and handler
        /// below that reads it must run only after OnLoad has built the services.
        /// </summary>
        private static MelneLin _melneLin;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="frmMelneLin"/> class.
        /// </summary>
        public frmMelneLin()
        {
        }
        #endregion

        #region Private read only members
        /// <summary>
        /// LParam value compared in WndProc to tell a close-application end-session request from an
        /// ordinary logoff or shutdown.
        /// </summary>
        readonly IntPtr Ptr_EndSession_CloseApp = new IntPtr(ENDSESSION_CLOSEAPP);
        #endregion

        #region Public Static Read-only members
        /// <summary>
        /// Defines a value that represents True for Win32 boolean and value expressions.
        /// </summary>
        public static readonly IntPtr True = new IntPtr(-1);

        /// <summary>
        /// Defines a value that represents False for Win32 boolean and value expressions.
        /// </summary>
        public static readonly IntPtr False = new IntPtr(0);
        #endregion

        #region Public methods
        /// <summary>
        /// Order matters: the form setup, then the services, and only then the optional project
        /// open, which needs the application manager. An empty or missing file argument opens
        /// nothing.
        /// </summary>
        public void OnLoad(string fileArgument, string CurrentProduct)
        {
            InitializeComponent2();
            SetupServicesAndInit();

			if ((fileArgument != string.Empty) && File.Exists(fileArgument))
			{
				// add a new designer to the studio
				this.OpenProject(fileArgument);
			}
        }

        /// <summary>
        /// Persists the main splitter position with the profile. Any failure is published rather
        /// than rethrown so that closing the window cannot be blocked by a save error.
        /// </summary>
        private void frmMelneLin_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _melneLin.ApplicationManager.MelneLinProfileConfiguration.SplitterDistance = this.K2Host.MainSplitter1.SplitterDistance;
                Shared.SaveConfig(_melneLin.ApplicationManager.MelneLinProfileConfiguration);
            }
            catch (Exception ex)
            {
                using (K2ExceptionManager exceptionManager = new K2ExceptionManager())
                {
                    exceptionManager.PublishException(ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes component.
        /// </summary>
        private void InitializeComponent2()
        {
            this.Text = "MelneLin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMelneLin_FormClosing);
            // Keeps the window at no smaller than 640 by 480 so the docked panels stay usable.
            this.MinimumSize = this.minFormSize;
        }

        private void OpenProject(string fileArgument)
        {
            // Matches the extension anywhere in the lower-cased path, not only at the end, so a
            // path such as "a.k2proj.bak" would also be passed to Open.
            // A legacy file (solution, project, process, code module) goes to Open too, which upgrades it.
            if (fileArgument.ToLower().Contains(".k2proj") || LegacyUpgrade.IsLegacyFile(fileArgument))
            {
                _melneLin.ApplicationManager.Open(fileArgument);
            }
        }


        /// <summary>
        /// Services are registered before the Build steps because each Build call resolves its
        /// panel through the service provider, and plugins load after the UI pieces exist so they
        /// can find the ribbon, toolbox and explorers.
        /// </summary>
        private void SetupServicesAndInit()
        {
            // there is no designer rte to attach to
            _melneLin = new MelneLin(this);

            _melneLin.ApplicationManager.AddService(typeof(IMenuCommandService), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IToolboxService), OnCreateService);

            // Register K2 Studios services
            AddMelneLinServices();

            // Register any services to be provided by MelneLin
            foreach (RegisteredService service in ConfigurationManager.Environments["K2Environment"].Services)
            {
                // Entries whose interface type or instance cannot be produced, or whose instance
                // is not an IEnvironmentService, are skipped without error.
                Type svcType = service.GetInterfaceType();
                IEnvironmentService svc = service.CreateInstance() as IEnvironmentService;
                if (svcType != null && svc != null)
                {
                    // Sited before registration so the service can resolve its peers as soon as it
                    // is first used.
                    svc.Site = _melneLin.ApplicationManager.ServiceProvider;
                    _melneLin.ApplicationManager.AddService(svcType, svc);
                }
            }
            _melneLin.PreInitialize();

            _melneLin.BuildApplicationRibbon();
            _melneLin.BuildSolutionExplorer();
            _melneLin.BuildObjectBrowser();
            _melneLin.BuildToolbox();
            _melneLin.LoadPlugins();
            _melneLin.BuildApplicationMenu();
            _melneLin.Initialize();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMelneLin));this.SuspendLayout();
            // 
            // frmMelneLin
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMelneLin";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Registers the services provided by MelneLin.
        /// </summary>
        private void AddMelneLinServices()
        {
            _melneLin.ApplicationManager.AddService(typeof(IServiceContainer), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IExceptionManager), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IPanelHost), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IRibbon), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IToolBoxContainer), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IGuidePanel), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(ISolutionExplorer), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IK2Environment), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(ICanvasHost), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IObjectBrowser), OnCreateService);
            // Unlike the others, the status strip is created at once rather than on first request.
            _melneLin.ApplicationManager.AddService(typeof(IStatusStrip), new K2StatusStrip(_melneLin.ApplicationManager));
            _melneLin.ApplicationManager.AddService(typeof(IHelpService), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IOleUndoManager), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IAppicationFileMenu), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IWizardService), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IContextBrowserService), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IObjectBrowserService), OnCreateService);
            _melneLin.ApplicationManager.AddService(typeof(IEnvironmentLibraryService), OnCreateService);
        }

        /// <summary>
        /// Called when [create service].
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns></returns>
        private object OnCreateService(IServiceContainer container, Type serviceType)
        {
            if (typeof(IServiceContainer) == serviceType)
                return container;

            if (typeof(IWizardService) == serviceType)
                return new WizardService();

            // Both browser interfaces get their own fresh ObjectBrowserService rather than a
            // shared instance.
            if (typeof(IContextBrowserService) == serviceType)
                // The object browser is not what is used in the wizard context
                // we need an object browser that can handle changes to an item
                // that has progressed to a property page
                return new ObjectBrowserService();

            if (typeof(IObjectBrowserService) == serviceType)
                // The object browser used in MelneLin.
                return new ObjectBrowserService();

            if (typeof(IExceptionManager) == serviceType)
                return new K2ExceptionManager();

            if (typeof(IRibbon) == serviceType)
                return new K2Ribbon(this, kryptonManager.GlobalPaletteMode, _melneLin.ApplicationManager);

            if (typeof(IAppicationFileMenu) == serviceType)
                return new K2ApplicationMenu(_melneLin.ApplicationManager);

            // Reads K2Host, which itself resolves IPanelHost, so the panel host is created before
            // the toolbox container on first request.
            if (typeof(IToolBoxContainer) == serviceType)
                return new K2ToolBoxContainer(_melneLin.ApplicationManager, K2Host.MainSplitter1);

            if (typeof(IPanelHost) == serviceType)
                return new K2Host(_melneLin.ApplicationManager);

            if (typeof(IGuidePanel) == serviceType)
                return new K2GuidePanel(_melneLin.ApplicationManager, K2Host.MainSplitter2);
            
            if (typeof(IHelpService) == serviceType)
            {
                K2HelpService helpSvc = new K2HelpService();
                // Services that are given a Site can look up the other registered services from
                // it.
                helpSvc.Site = _melneLin.ApplicationManager.ServiceProvider;
                return helpSvc;
            }

            if (typeof(IMenuCommandService) == serviceType)
            {
                K2MenuCommandService cmdSvc = new K2MenuCommandService();
                cmdSvc.Site = _melneLin.ApplicationManager.ServiceProvider;
                return cmdSvc;
            }

            if (typeof(ISolutionExplorer) == serviceType)
                return new K2SolutionExplorer(_melneLin.ApplicationManager);

            if (typeof(IObjectBrowser) == serviceType)
            {
                return new K2ObjectBrowser(_melneLin.ApplicationManager);
            }

            if (typeof(IToolboxService) == serviceType)
                return new K2Toolbox(_melneLin.ApplicationManager);

            if (typeof(IOleUndoManager) == serviceType)
                return new SourceCode.Framework.Design.UndoManager();

            if (typeof(IEnvironmentLibraryService) == serviceType)
            {
                EnvironmentLibraryService envLib = new EnvironmentLibraryService();
                envLib.Site = _melneLin.ApplicationManager.ServiceProvider;
                return envLib;
            }


            if (typeof(IK2Environment) == serviceType)
                return new K2Environment(_melneLin.ApplicationManager.ServiceProvider, _melneLin.ApplicationManager);

            if (typeof(ICanvasHost) == serviceType)
                return new K2DesignerHost();
            
            return null;
        }

        #region Private Static methods

        /// <summary>
        /// Gets the navigator of the toolbox container.
        /// </summary>
        /// <returns></returns>
        static KryptonNavigator Navigator()
        {
            // Throws a NullReferenceException if no toolbox container is registered.
            return ((IToolBoxContainer)_melneLin.ApplicationManager.ServiceProvider.GetService(typeof(IToolBoxContainer))).KryptonNavigator;
        }
        #endregion

        #region Private Properties


        /// <summary>
        /// Gets K2 Host.
        /// </summary>
        /// <value>The K2 Host.</value>
        public K2Host K2Host
        {
            // Returns null if the IPanelHost service is not a K2Host.
            get { return _melneLin.ApplicationManager.GetService(typeof(IPanelHost)) as K2Host; }
        }

        /// <summary>
        /// Accesses the Windows registry and determines if improvements program is installed.
        /// </summary>
        /// <returns></returns>
        public bool SoftwareImprovementProgram()
        {
            bool softImprovProg = false;
            try
            {
                string regPath = @"SOFTWARE\SourceCode\Installer";
                string regValue = @"softwareimprovementprogram";
                RegistryKey key = Registry.LocalMachine.OpenSubKey(regPath);
                if (((int)key.GetValue(regValue)) == 1)
                    softImprovProg = true;
                else
                    softImprovProg = false;

            }
            catch
            {
                softImprovProg = false;
            }

            return softImprovProg;
        }

        /// <summary>
        /// Allow the derived class to cleanup before its resources get released in the base class.
        /// </summary>
        protected virtual bool PrepareForShutdown()
        {
            Shared.SaveConfig(_melneLin.ApplicationManager.MelneLinProfileConfiguration);
            return true;
        }

        /// <summary>
        /// Perform the actual shutdown
        /// </summary>
        protected virtual void PerformShutdown() { }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The message.</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_QUERYENDSESSION:
                    if (m.LParam == Ptr_EndSession_CloseApp)
                    {
                        m.Result = this.PrepareForShutdown() ? True : False;
                        return;
                    }
                    break;

                case WM_ENDSESSION:
                    if (m.LParam == Ptr_EndSession_CloseApp)
                    {
                        PerformShutdown();
                        m.Result = True;
                        return;
                    }
                    break;
            }

            base.WndProc(ref m);
        }



        #endregion

        #region Public Properties

        /// <summary>
        /// Provides the MelneLin UI (.NET Ribbon)
        /// </summary>
        private KryptonRibbon K2Ribbon
        {
            get { return ((IRibbon)_melneLin.ApplicationManager.ServiceProvider.GetService(typeof(IRibbon))).KryptonRibbon; }
        }

        /// <summary>
        /// Provides the K2 Exception Manager
        /// </summary>
        public K2ExceptionManager K2ExceptionManager
        {
            get { return _melneLin.ApplicationManager.GetService(typeof(IExceptionManager)) as K2ExceptionManager; }
        }

        /// <summary>
        /// Provides the MelneLin Environment
        /// </summary>
        public K2Environment K2Env
        {
            get { return _melneLin.ApplicationManager.GetService(typeof(IK2Environment)) as K2Environment; }
        }

        /// <summary>
        /// Provides the MelneLin Solution Explorer
        /// </summary>
        public System.Windows.Forms.TreeView SolutionExplorer
        {
            get { return ((ISolutionExplorer)_melneLin.ApplicationManager.GetService(typeof(ISolutionExplorer))).TreeView1; }
        }

        /// <summary>
        /// Provides the MelneLin Ribbon service
        /// </summary>
        public K2Ribbon K2RibbonService
        {
            get { return _melneLin.ApplicationManager.GetService(typeof(IRibbon)) as K2Ribbon; }
        }
        #endregion

        #region Constants
        /// <summary>
        /// An enum constant representing the close app option.
        /// </summary>
        public const int ENDSESSION_CLOSEAPP = 0x00000001;

        /// <summary>
        /// An enum constant representing the query end session option.
        /// </summary>
        public const int WM_QUERYENDSESSION = 0x0011;

        /// <summary>
        /// An enum constant representing the end session option.
        /// </summary>
        public const int WM_ENDSESSION = 0x0016;
        #endregion

        #region Private Member Definitions
        private Size minFormSize = new Size(640,480);
        #endregion

    }
}

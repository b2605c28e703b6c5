using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.MelneLin.Common;

namespace SourceCode.MelneLin
{
    /// <summary>
    /// The studio application: its application manager and the steps that build the main window
    /// (ribbon, tool pages, plug-ins, application menu) once the services are registered.
    /// </summary>
    public class MelneLin
    {
        /// <summary>The configuration environment whose services and plug-ins the studio loads.</summary>
        public const string EnvironmentName = "K2Environment";

        private readonly ComponentFactory.Krypton.Toolkit.KryptonForm _mainForm;

        public MelneLin(ComponentFactory.Krypton.Toolkit.KryptonForm mainForm)
        {
            _mainForm = mainForm;
            ApplicationManager = new K2ApplicationManager(mainForm);
        }

        public K2ApplicationManager ApplicationManager { get; private set; }

        private T Service<T>() where T : class
        {
            return ApplicationManager.GetService(typeof(T)) as T;
        }

        private K2ToolBoxContainer ToolPages
        {
            get { return (K2ToolBoxContainer)Service<IToolBoxContainer>(); }
        }

        /// <summary>Holds the layout until Initialize; the main area and status strip come first.</summary>
        public void PreInitialize()
        {
            _mainForm.SuspendLayout();
            _mainForm.Size = new System.Drawing.Size(1024, 768);
            _mainForm.Text = Resources.Resource2.String_AppMngr_MainFormText;
            Service<IPanelHost>();
            Service<IStatusStrip>();
        }

        /// <summary>The Home tab of the studio's ribbon definition; its buttons run the project commands.</summary>
        public void BuildApplicationRibbon()
        {
            Context context;
            using (System.IO.Stream stream = typeof(MelneLin).Assembly.GetManifestResourceStream("SourceCode.MelneLin.Resources.RibbonHome.xml"))
            {
                context = Context.Deserialize(stream);
            }
            foreach (Tab tab in context.Tabs)
                foreach (Group group in tab.Groups)
                    foreach (GroupItem item in group.GroupItems)
                        if (item is GroupTriple)
                            foreach (TabItemBase button in ((GroupTriple)item).Items)
                                if (button is GroupButton)
                                    ((GroupButton)button).OnClick = Command(((GroupButton)button).CommandId);
            using (RibbonBuilder builder = new RibbonBuilder())
            {
                Service<IRibbon>().KryptonRibbon.RibbonTabs.AddRange(builder.Build(context, Resources.Resource2.ResourceManager));
            }
        }

        /// <summary>The handler of a Home button; References is handled by the process plug-in.</summary>
        private GroupButton.DelegateGroupButtonClick Command(string commandId)
        {
            switch (commandId)
            {
                case "New": return delegate { ApplicationManager.New(); };
                case "Open": return delegate { ApplicationManager.Open(); };
                case "Save": return delegate { ApplicationManager.Save(); };
                case "AddNew": return delegate { ApplicationManager.NewItem(); };
                case "AddExisting": return delegate { ApplicationManager.AddExisting(); };
                case "Undo": return delegate { ApplicationManager.Undo(); };
                case "Redo": return delegate { ApplicationManager.Redo(); };
                default: return null;
            }
        }

        public void BuildSolutionExplorer()
        {
            ToolPages.AddPage("Solution Explorer", Service<ISolutionExplorer>().TreeView1);
        }

        /// <summary>
        /// The object browser page, with the object-browser plug-ins registered under &lt;plugins&gt;
        /// of the configuration file (entries that name a type).
        /// </summary>
        public void BuildObjectBrowser()
        {
            K2ObjectBrowser browser = (K2ObjectBrowser)Service<IObjectBrowser>();
            ToolPages.AddPage("Object Browser", browser.TreeView);
            List<string> types = new List<string>();
            foreach (PluginElement plugin in ConfigurationManager.Plugins)
                if (!string.IsNullOrEmpty(plugin.Type))
                    types.Add(plugin.Type);
            browser.LoadPlugins(types);
        }

        /// <summary>
        /// The toolbox page, listing the wizards registered under &lt;wizards&gt; that the process
        /// designer's toolbox offers: each that carries [WizardToolboxItem], and the items each
        /// dynamic handler gives for its registration. A wizard that fails to load, or that the
        /// licence refuses, is reported and left out.
        /// </summary>
        public void BuildToolbox()
        {
            K2Toolbox toolbox = (K2Toolbox)Service<System.Drawing.Design.IToolboxService>();
            ToolPages.AddPage("Toolbox", toolbox.Control);
            IWizardService wizards = Service<IWizardService>();
            foreach (WizardElement wizard in ConfigurationManager.Wizards)
            {
                try
                {
                    Type type = wizards.GetWizardType(wizard.Name);
                    if (type.IsDefined(typeof(WizardToolboxItemAttribute), false))
                    {
                        ToolboxItemWizard item = new ToolboxItemWizard { Name = wizard.Name, TargetDesigner = "Process" };
                        item.Initialize(type);
                        item.DisplayName = wizard.Text;
                        toolbox.AddToolboxItem(item);
                    }
                    else if (type.GetInterface(typeof(IDynamicToolboxItemHandler).FullName) != null)
                    {
                        foreach (ToolboxItemWizard item in ((IDynamicToolboxItemHandler)wizards.CreateWizard(wizard.Name)).GetToolboxItems(wizard) ?? new ToolboxItemWizard[0])
                            toolbox.AddToolboxItem(item);
                    }
                }
                catch (Exception ex)
                {
                    Service<IExceptionManager>().PublishException(ex);
                }
            }
        }

        /// <summary>
        /// Creates and loads the studio plug-ins (IPlugin) the environment names under &lt;plugins&gt;.
        /// A plug-in that fails to load, or refuses to, is reported and left out; the others load.
        /// </summary>
        public void LoadPlugins()
        {
            List<IPlugin> plugins = new List<IPlugin>();
            EnvironmentElement environment = EnvironmentElementCollection.Read(ConfigurationManager.FilePath)[EnvironmentName];
            if (environment != null)
            {
                foreach (PluginElement element in environment.Plugins)
                {
                    try
                    {
                        IPlugin plugin = (IPlugin)Activator.CreateInstance(Type.GetType(element.Type, true));
                        plugin.Load(ApplicationManager);
                        plugins.Add(plugin);
                    }
                    catch (Exception ex)
                    {
                        Service<IExceptionManager>().PublishException(new SourceCode.MelneLin.Common.Exceptions.PluginLoadException(element.Text, ex));
                    }
                }
            }
            ApplicationManager.Plugins = plugins.ToArray();
        }

        /// <summary>The application button's menu; it also answers for IApplicationMenu.</summary>
        public void BuildApplicationMenu()
        {
            K2ApplicationMenu menu = (K2ApplicationMenu)Service<IAppicationFileMenu>();
            menu.Build();
            ApplicationManager.AddService(typeof(IApplicationMenu), menu);
        }

        /// <summary>Lays the window out: main area filling, ribbon on top; the splitter as saved in the profile.</summary>
        public void Initialize()
        {
            K2Host host = (K2Host)Service<IPanelHost>();
            host.MainSplitter1.BringToFront();
            _mainForm.ResumeLayout(true);
            int distance = ApplicationManager.MelneLinProfileConfiguration.SplitterDistance;
            if (distance > host.MainSplitter1.Panel1MinSize && distance < host.MainSplitter1.Width - host.MainSplitter1.Panel2MinSize)
                host.MainSplitter1.SplitterDistance = distance;
        }
    }
}

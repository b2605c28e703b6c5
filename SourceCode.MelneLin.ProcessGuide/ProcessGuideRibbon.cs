using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using SourceCode.MelneLin.Common;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.SharePoint.WebServices;
using SourceCode.MelneLin.Environment;

namespace SourceCode.MelneLin.ProcessGuide
{
    /// <summary>
    /// Handles the ribbon creation and event handling for
    /// the process guide
    /// </summary>
    public class ProcessGuideRibbon : IDisposable
	{
		#region Private Fields
		/// <summary>
		/// Held weakly so the ribbon does not keep the process alive; once it is collected, Process
		/// returns null and GuideToUse falls back to the getting-started guide.
		/// </summary>
		private WeakReference _process;
		private WebBrowser _browser;
		/// <summary>
		/// Dispose removes exactly these tabs from the shared ribbon.
		/// </summary>
		private readonly List<KryptonRibbonTab> _createdTabs = new List<KryptonRibbonTab>();
		private bool _dotest;
		public string _ribbonXmlExternalPath = string.Empty;
		private K2ApplicationManager _applicationManager;
		/// <summary>
		/// Holds the folder of the last guide name processed. MainRibbon_Click falls back to it
		/// for buttons with no recorded guide folder.
		/// </summary>
		private string MainGuidePath = string.Empty;
		private readonly Dictionary<object, string> _guidePaths = new Dictionary<object, string>();
		#endregion

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ProcessGuideRibbon"/> class.
		/// </summary>
		/// <param name="Process">The process.</param>
		/// <param name="AppManager">The app manager.</param>
		public ProcessGuideRibbon(SourceCode.Workflow.Authoring.Process Process, IApplicationManager AppManager)
		{
			_process = new WeakReference(Process);            
			// Requires the concrete K2ApplicationManager; any other implementation throws
			// InvalidCastException here.
			ApplicationManager = (K2ApplicationManager)AppManager;
			BuildRibbon();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProcessGuideRibbon"/> class.
		/// </summary>
		/// <param name="AppManager">The app manager.</param>
		public ProcessGuideRibbon(IApplicationManager AppManager)
		{            
			ApplicationManager = (K2ApplicationManager)AppManager;
			BuildRibbonForIntroGuides();
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			foreach (var tab in _createdTabs)
			{
				K2KryptonRibbon.RibbonTabs.Remove(tab);
				tab.Dispose();
			}
			_createdTabs.Clear();
			_guidePaths.Clear();
		}
		#endregion

		#region Private defs

		/// <summary>
		/// Falls back to the configured site URL when the environment gives an empty one. Any
		/// failure, including the web service call, yields an empty string.
		/// </summary>
		private string SiteURL()
		{
			try
			{
				K2SPSites siteObj = new K2SPSites();
				string tempURL = Shared.EnvironmentLibrarySharePointURL(ApplicationManager);
				if (tempURL == string.Empty)
				{
					tempURL = Resources.Resource.String_ProcessGuid_spSiteUrl;
				}
				siteObj.Url = tempURL + Resources.Resource.String_ProcessGuid_K2SPSites;
				ADCredentials creds = new ADCredentials();
				siteObj.Credentials = creds.GetCredentials(tempURL);

				return siteObj.AdministrationWebApplicationSiteURL() +
					   Resources.Resource.String_PRocessGuid_AdminSite;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Sets the template.
		/// </summary>
		/// <param name="Name">The name.</param>
		/// <param name="Guides">The guides.</param>
		/// <returns>Returns a template with the Name and Guies</returns>
		private Template SetTemplate(string Name, string Guides)
		{
			return new Template(Name, Guides);
		}

		/// <summary>
		/// Guides is a comma-separated list of folder names, not trimmed: basePath "C:\X" with
		/// "A,B" tries the Guides folders A and B under C:\X. Missing folders and empty ribbon
		/// files are skipped.
		/// </summary>
		private void InitializeGuides(string basePath, string Guides)
		{
			string[] TempGuides = Guides.Split(',');
			foreach (string temp in TempGuides)
			{
				MainGuidePath = basePath + Resources.Resource.String_ProcessGuid_Guides + temp;
                if (System.IO.Directory.Exists(MainGuidePath))
				{
                    string RibbonXMLResult = Shared.ReadFile(MainGuidePath + Resources.Resource.String_ProcessGuid_RibbonGuide);
					if (RibbonXMLResult != string.Empty)
					{
						string cont = Resources.Resource.String_ProcessGuid_K2Help;
						EnsureHelpContext(cont);
					    RibbonBuilder buildRibbon = new RibbonBuilder {ResourceLocation = MainGuidePath};
					    // Only the first deserialized context is built. Its first tab is tied to
					    // the help context so it appears under that context.
					    KryptonRibbonTab[] ribbons = buildRibbon.Build(GetContext(RibbonXMLResult)[0], ResourceManager);
						ribbons[0].ContextName = cont;
						K2KryptonRibbon.RibbonTabs.AddRange(ribbons);

						// Recording the tabs lets Dispose take them off the ribbon when the
						// process item unloads.
						_createdTabs.AddRange(ribbons);
					
						AddEvents(ribbons);
					}
				}
			}
		}

		/// <summary>
		/// Ensures the help context.
		/// </summary>
		/// <param name="cont">The cont.</param>
		private KryptonRibbonContext EnsureHelpContext(string cont)
		{

			// Reuses an existing context so repeated builds do not add duplicate contexts with the
			// same name.
			var context = K2KryptonRibbon.RibbonContexts.FirstOrDefault(x => x.ContextName == cont);
			if (context == null)
			{
				context = new KryptonRibbonContext();
				context.ContextName = cont;
				context.ContextTitle = cont;
				context.ContextColor = System.Drawing.Color.Orange;

				K2KryptonRibbon.RibbonContexts.Add(context);
				
			}
			// Selects the help context so the guide tabs are shown.
			K2KryptonRibbon.SelectedContext = cont;

			return context;
		}

		/// <summary>
		/// Builds the ribbon for intro guide.
		/// </summary>
		private void BuildRibbonForIntroGuides()
		{
			// Builds the guide tabs shown with no process open.
			string introGuide = ApplicationManager.MelneLinGuidesConfiguration.IntroGuide.Guides;
			string[] IntroGuide = introGuide.Split(',');

			KryptonRibbonTab[] ribbons = null;
			foreach (string temp in IntroGuide)
			{
				MainGuidePath = System.Windows.Forms.Application.StartupPath + Resources.Resource.String_ProcessGuid_Guides + temp;
				if (System.IO.Directory.Exists(MainGuidePath))
				{
                    string RibbonXMLResult = Shared.ReadFile(MainGuidePath + Resources.Resource.String_ProcessGuid_RibbonGuide);
					if (RibbonXMLResult != string.Empty)
					{
                        string cont = Resources.Resource.String_ProcessGuid_K2Help;
						EnsureHelpContext(cont);

						RibbonBuilder buildRibbon = new RibbonBuilder {ResourceLocation = MainGuidePath};
					    ribbons = buildRibbon.Build(GetContext(RibbonXMLResult)[0], ResourceManager);
						ribbons[0].ContextName = cont;
						
						K2KryptonRibbon.RibbonTabs.AddRange(ribbons);
						
						AddEvents(ribbons);
					
					}
				}
			}
		}

		/// <summary>
		/// Builds the ribbon.
		/// </summary>
		private void BuildRibbon()
		{
			/* on initializing the ribbon for a process we do not need to show the general tabs hence
			 * hide all but the Home, Process and Format tabs
			 */
			try
			{
				 // Any failure here, such as a ribbon with no tabs, is ignored so guide loading
				 // still runs.
				 K2KryptonRibbon.SelectedTab = K2KryptonRibbon.RibbonTabs[0];
				for (int i = 0; i <= K2KryptonRibbon.RibbonTabs.Count - 1; i++)
				{
					if (K2KryptonRibbon.RibbonTabs[i].Text != Resources.Resource.String_ProcessGuid_Home && K2KryptonRibbon.RibbonTabs[i].Text != Resources.Resource.String_ProcessGuid_Process && K2KryptonRibbon.RibbonTabs[i].Text != Resources.Resource.String_ProcessGuid_Format)
					{
						K2KryptonRibbon.RibbonTabs[i].Hide();
					}
				}
			}
			catch
			{
				// Continue
			}
			bool foundGuide = false;
			string guideToUse = GuideToUse;
			string newBasePath = System.Windows.Forms.Application.StartupPath.ToString();
			string newGuides = "";
			foreach (Template temp in ApplicationManager.MelneLinGuidesConfiguration.Templates)
			{
				// Template names match without regard to case.
				if (temp.Name.ToLower().Equals(guideToUse.ToLower()))
				{
					foundGuide = true;
					newGuides = ApplicationManager.MelneLinGuidesConfiguration.Templates[guideToUse].Guides;
					newBasePath = System.Windows.Forms.Application.StartupPath.ToString();
					break;
				}
			}
			// A matching folder under the user's Documents path overrides the configured template,
			// and only the guide itself is loaded from the first such subfolder.
			string basePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + Resources.Resource.String_ProcessGuid_TempPath;
            if (System.IO.Directory.Exists(basePath))
			{
				foreach (string SubDIr in System.IO.Directory.GetDirectories(basePath))
				{
					if (System.IO.Directory.Exists(SubDIr + Resources.Resource.String_ProcessGuid_Guides + GuideToUse))
					{
						foundGuide = true;
						newGuides = guideToUse;
						newBasePath = SubDIr;
						break;
					}
				}
			}
			// With no template and no folder found, no tabs are added.
			if (foundGuide)
			{
				this.InitializeGuides(newBasePath, newGuides);
			}
		}

		/// <summary>
		/// Adds the events.
		/// </summary>
		/// <param name="kryptonRibbonTab">The krypton ribbon tab.</param>
		private void AddEvents(KryptonRibbonTab[] kryptonRibbonTab)
		{
			// Only buttons inside triples and cluster buttons inside line clusters get the click
			// handler; other item types get no click behaviour from here.
			foreach (KryptonRibbonTab tab in kryptonRibbonTab)
			{
				foreach (object Group in tab.Groups)
				{
					if (Group is KryptonRibbonGroup)
					{
						foreach (object GroupContainer in (Group as KryptonRibbonGroup).Items)
						{
							if (GroupContainer is KryptonRibbonGroupTriple)
							{
								foreach (object Item in (GroupContainer as KryptonRibbonGroupTriple).Items)
								{
									if (Item is KryptonRibbonGroupButton)
									{
										(Item as KryptonRibbonGroupButton).Click += MainRibbon_Click;
										_guidePaths[Item] = MainGuidePath;
									}
								}
							}
							if (GroupContainer is KryptonRibbonGroupLines)
							{
								foreach (object Item in (GroupContainer as KryptonRibbonGroupLines).Items)
								{
									if (Item is KryptonRibbonGroupCluster)
									{
										foreach (object item in (Item as KryptonRibbonGroupCluster).Items)
										{
											if (item is KryptonRibbonGroupClusterButton)
											{
												(item as KryptonRibbonGroupClusterButton).Click += MainRibbon_Click;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles the event.
		/// </summary>
		/// <param name="obj">The obj.</param>
		public object HandleEvent(object obj)
		{

			// Any other object type yields null.
			if (obj is GroupButton)
			{
				return HandleGroupButtonEvent((obj as GroupButton).CommandId);
			}
			if (obj is GroupClusterButton)
			{
				return HandleGroupButtonEvent((obj as GroupClusterButton).CommandId);
			}

			return null;
		}

		/// <summary>
		/// Handles the group button event.
		/// </summary>
		/// <param name="CommandId">The command id.</param>
		private object HandleGroupButtonEvent(string CommandId)
		{
			

			return null;
		}

		/// <summary>
		/// Handles the Click event of the MainRibbon control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void MainRibbon_Click(object sender, EventArgs e)
		{
			// Releases the page from the previous click before a new browser replaces it.
			if (_browser != null && sender is KryptonRibbonGroupButton)
			{
				_browser.Dispose();
			}
			if (sender is KryptonRibbonGroupButton)
			{
				// With no guide folder loaded yet, resources resolve against the guide folder of
				// the current process type.
				if (MainGuidePath == string.Empty)
				{
					MainGuidePath = RibbonXmlPath; ;
				}

				object tag = (sender as KryptonRibbonGroupButton).Tag;
				if (tag is GroupButton)
				{
					string Resource = (tag as GroupButton).CommandId;
					string ResourceLocation = string.Empty;
					// Resources with the help extension are full paths with the app-path token
					// replaced by the startup folder. The whole string is lowercased first.
					// Everything else is relative to the guide folder.
					if (Resource.ToLower().Contains(Resources.Resource.String_ProcessGuid_HelpExt))
					{
						ResourceLocation = Resource.ToLower().Replace(Resources.Resource.String_ProcessGuid_AppPath, System.Windows.Forms.Application.StartupPath);
					}
					else
					{
						string guidePath;
						if (!_guidePaths.TryGetValue(sender, out guidePath))
						{
							guidePath = MainGuidePath;
						}
						ResourceLocation = guidePath + "\\" + Resource;
					}
					GroupButton GroupButton = tag as GroupButton;
					// A button with no WindowType opens nothing.
					if (GroupButton.WindowType != null && GroupButton.WindowType.Trim() != string.Empty)
					{
						if (GroupButton.WindowType.Trim().ToLower().Contains("window"))
						{
							frmGuide frmGuide = new frmGuide(ResourceLocation, tag as GroupButton);
							frmGuide.ShowDialog();
							frmGuide.Dispose();
							return;
						}

						// Size "35%" gives 35 percent of the width; a bad percentage keeps the
						// default 20. Any other Size is a pixel width, and a non-zero pixel width
						// takes precedence over the percentage.
						int WidthPercentage = 20;
						int AbsoultWidth = 0;
						if (GroupButton.Size != null && GroupButton.Size != string.Empty)
						{
							if (GroupButton.Size.Contains("%"))
							{
								try
								{
									WidthPercentage = int.Parse(GroupButton.Size.Replace('%', ' ').Trim());
								}
								catch
								{
									// continue
								}

							}
							else
							{
								AbsoultWidth = int.Parse(GroupButton.Size.Trim());
							}
						}
						K2GuidePanel.Visable = true;

						K2GuidePanel.KryptonHeaderGroup.ValuesPrimary.Heading = GroupButton.Name1 + " " + GroupButton.Name2;
						K2GuidePanel.KryptonHeaderGroup.ValuesSecondary.Heading = string.Empty;
						K2GuidePanel.KryptonHeaderGroup.ValuesPrimary.Image = null;
						K2GuidePanel.KryptonHeaderGroup.HeaderVisibleSecondary = false;
						// The close handler unsubscribes itself when it runs.
						K2GuidePanel.ButtonSpecHeaderGroup.Click += ButtonSpecHeaderGroup_Click;
						if (AbsoultWidth != 0)
						{
							K2GuidePanel.Width = AbsoultWidth;
						}
						else
						{
							K2GuidePanel.WidthPercentage = WidthPercentage;
						}
						CreateBrowser(ResourceLocation);

						// The panel holds only the current browser.
						K2GuidePanel.KryptonHeaderGroup.Panel.Controls.Clear();
						K2GuidePanel.KryptonHeaderGroup.Panel.Controls.Add(_browser);
						K2GuidePanel.Visable = true;
						if (_dotest)
						{
							StartK2ConnectionTest connectionTest = new StartK2ConnectionTest();
							connectionTest.DoTest(ApplicationManager);
							_dotest = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates the browser.
		/// </summary>
		/// <param name="ResourceLocation">Location of the resource.</param>
		private void CreateBrowser(string ResourceLocation)
		{
			// Always a new instance, because the previous one was disposed on click or on panel
			// close.
			_browser = new WebBrowser();
			_browser.IsWebBrowserContextMenuEnabled = false;
			_browser.AllowNavigation = true;
			_browser.AllowWebBrowserDrop = false;
			_browser.Dock = DockStyle.Fill;
			_browser.Top = -50;
            _browser.Navigate(ResourceLocation);
		}

		/// <summary>
		/// Preemptives the runtime data.
		/// </summary>
		public IDictionary<string, string> PreEmptiveRuntimeData()
		{
			Dictionary<string, string> customData = new Dictionary<string, string>();
			customData.Add("SourceCode", "PreEmptiveRuntimeData");

			try
			{
				// Any failure reading the guide name leaves only the marker entry.
				customData.Add("CALRELIO Studio Guide Click", GuideToUse);
			}
			catch
			{ }

			return customData;
		}

		#endregion		

		/// <summary>
		/// Handles the Click event of the ButtonSpecHeaderGroup control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ButtonSpecHeaderGroup_Click(object sender, EventArgs e)
		{
			_browser.Dispose();
			K2GuidePanel.ButtonSpecHeaderGroup.Click -= ButtonSpecHeaderGroup_Click;
		}
	

		#region Properties
		
		/// <summary>
		/// Gets the host.
		/// </summary>
		/// <value>The host.</value>
		internal K2Host K2Host
		{
			get
			{
				return (K2Host)ApplicationManager.GetService(typeof(IPanelHost));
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
		/// Gets or sets the CALRELIO ribbon.
		/// </summary>
		/// <value>The CALRELIO ribbon.</value>
		public KryptonRibbon K2KryptonRibbon
		{
			// Resolved from the service provider on every access, so the ribbon is never cached
			// here.
			get { return ((IRibbon)ApplicationManager.ServiceProvider.GetService(typeof(IRibbon))).KryptonRibbon; }
			set { ((IRibbon)ApplicationManager.ServiceProvider.GetService(typeof(IRibbon))).KryptonRibbon = value; }
		}

		/// <summary>
		/// Gets the context.
		/// </summary>
		public Context[] GetContext()
		{
			Context context = Context.Deserialize(RibbonXml);
			return new Context[] { context };
		}

		/// <summary>
		/// Gets the context.
		/// </summary>
		/// <param name="ribbonXML">The ribbon XML.</param>
		public Context[] GetContext(string ribbonXML)
		{
			Context context = Context.Deserialize(ribbonXML);
			return new Context[] { context };
		}

		/// <summary>
		/// Gets the context external.
		/// </summary>
		public Context[] GetContextExternal()
		{
			Context context = Context.Deserialize(RibbonXmlExternal);
			return new Context[] { context };
		}

		/// <summary>
		/// Gets the process.
		/// </summary>
		/// <value>The process.</value>
		public SourceCode.Workflow.Authoring.Process Process
		{
			get
			{
				SourceCode.Workflow.Authoring.Process p = null;
				if (_process != null)
				{
					if (_process.IsAlive)
					{
						p = _process.Target as SourceCode.Workflow.Authoring.Process;
					}
				}
				return p;
			}
		}

		/// <summary>
		/// Gets the guide to use.
		/// </summary>
		/// <value>The guide to use.</value>
		public string GuideToUse
		{
			// No live process gives the getting-started guide. A process with empty MetaData gives
			// the general guide. Otherwise MetaData names the guide folder.
			get
			{
				string guideToUse = Resources.Resource.String_ProcessGuid_General;
				SourceCode.Workflow.Authoring.Process p = this.Process;
				if (p != null)
				{
					if (p.MetaData != string.Empty)
					{
						guideToUse = p.MetaData;
					}
				}
				else
				{
					guideToUse = Resources.Resource.String_ProcessGuid_GettingStarted;
				}
				return guideToUse;
			}
		}

		/// <summary>
		/// Gets the ribbon XML path.
		/// </summary>
		/// <value>The ribbon XML path.</value>
		public string RibbonXmlPath
		{
			get
			{
				return Application.StartupPath.ToString() + Resources.Resource.String_ProcessGuid_Guides + GuideToUse;
			}
		}

		/// <summary>
		/// Gets the ribbon XML.
		/// </summary>
		/// <value>The ribbon XML.</value>
		public string RibbonXml
		{
			get
			{
				// A read failure yields an empty string instead of an exception.
				try
				{ 
				    return Shared.ReadFile(RibbonXmlPath + Resources.Resource.String_ProcessGuid_RibbonXmlPath);
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Gets the ribbon XML external.
		/// </summary>
		/// <value>The ribbon XML external.</value>
		public string RibbonXmlExternal
		{
			get
			{
				try
				{
				    return Shared.ReadFile(RibbonXmlExternalPath + Resources.Resource.String_ProcessGuid_RibbonXmlPath);
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Gets or sets the ribbon XML external path.
		/// </summary>
		/// <value>The ribbon XML external path.</value>
		public string RibbonXmlExternalPath
		{
			get
			{
				return _ribbonXmlExternalPath;

			}
			set
			{
				_ribbonXmlExternalPath = value;
			}
		}

		/// <summary>
		/// Specifies Under what circumstances the context will be shown.
		/// </summary>
		/// <param name="contextName">Name of the context.</param>
		public ContextShowType ContextShown(string contextName)
		{
			// Always Agnostic (leave the ribbon as it is) for every context name.
			return ContextShowType.Agnostic;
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
		/// Gets the CALRELIO panel host.
		/// </summary>
		/// <value>The CALRELIO panel host.</value>
		public K2Host K2PanelHost
		{
			get
			{
				return (K2Host)ApplicationManager.GetService(typeof(IPanelHost));
			}
		}

		/// <summary>
		/// Gets the CALRELIO panel.
		/// </summary>
		/// <value>The CALRELIO panel.</value>
		public K2GuidePanel K2GuidePanel
		{
			get
			{
				return (K2GuidePanel)ApplicationManager.GetService(typeof(IGuidePanel));
			}
		}
		#endregion
	}
}

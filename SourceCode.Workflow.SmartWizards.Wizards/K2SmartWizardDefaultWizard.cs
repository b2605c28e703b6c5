/*
 * Lets a designer add a new event to a process or activity's event collection, with wizard pages
 * built from a layout stored in a folder. GetToolboxItems scans a root folder two levels deep and
 * makes one toolbox item per inner folder, storing that folder's full path under the
 * "WizardFullPath" setting. The new-execution initializers read that setting back, create the
 * event, load its layout, give it a unique name, insert it and build one DynamicWizardPage per
 * page name. The delayed and re-execution initializers instead reuse the event passed as parent.
 * On first activation the pages are activated one after another, each page's NotBusyAnymore event
 * starting the next, and navigation and finishing force the user through the visible pages in
 * order.
 */
namespace SourceCode.Workflow.SmartWizards.Wizards
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SourceCode.Workflow.WizardFramework;
    using SourceCode.Configuration;
    using SourceCode.Framework;
    using SourceCode.Framework.Design;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.IO;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.VisualDesigners;
    using SourceCode.Workflow.VisualDesigners.WizardHost;
    using SourceCode.Workflow.SmartWizards.Wizards.Pages;
    using SourceCode.Workflow.SmartWizards.Design;
    
    [ConfigurationName("WizardK2SmartWizard Event Wizard")]
    [DisplayName("SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources", "K2SmartWizardDefaultWizardDisplayName", typeof(K2SmartWizardDefaultWizard))]
    [Description("SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources", "K2SmartWizardDefaultWizardDescription", typeof(K2SmartWizardDefaultWizard))]
    public class K2SmartWizardDefaultWizard : Wizard, IDynamicToolboxItemHandler
    {
        #region Fields

        /// <summary>
        /// Event being configured: created by the new-execution initializers or taken from the
        /// args' parent, then read by page building and activation.
        /// </summary>
        private K2SmartWizardEvent _K2SmartWizardEventEvent;
        /// <summary>
        /// Setting key shared by GetToolboxItems, which writes each wizard folder path, and the
        /// new-execution initializers, which read it back as the event's WizardPath.
        /// </summary>
        private const string WIZARD_FULL_PATH = "WizardFullPath";
        private const string WIZARD_ICON_FILE = "wizard.ico";

        /// <summary>
        /// Position in the chained first-time activation; reset to 0 in OnActivated and advanced by
        /// page_NotBusyAnymore.
        /// </summary>
        private int _currentActivatePageIndex;
        /// <summary>
        /// Keeps the chained activation to the first OnActivated call only.
        /// </summary>
        private bool _hasActivated;
        #endregion

        public K2SmartWizardDefaultWizard()
        {
            base.Definition = new K2SmartWizardWizardDefinition();
        }

        /// <summary>
        /// The layout must be loaded from WizardPath before AddPages, which asks the rendering for
        /// its page names.
        /// </summary>
        public override void InitializeForNewExecution(WizardInitializeArgs e)
        {   

            base.InitializeForNewExecution(e);
            _K2SmartWizardEventEvent = new K2SmartWizardEvent();
            _K2SmartWizardEventEvent.EventItem.WizardPath = base.Definition.RegisteredItem.Settings[WIZARD_FULL_PATH].Value;
            _K2SmartWizardEventEvent.createtWizardLayout(_K2SmartWizardEventEvent.EventItem.WizardPath);
            _K2SmartWizardEventEvent.WizardDefinition = base.Definition;
            // EnsureName runs before the insert, so the new event is not yet in the collection it
            // is checked against.
            EventCollection events = WizardHelper.GetEventActivity(e.Parent).Events;
            EnsureName(e, events);

            events.Insert(e.InsertIndex, _K2SmartWizardEventEvent);

            _K2SmartWizardEventEvent._rendering.MustCompleteAllPages = true;

            AddPages();
        }

        /// <summary>
        /// Same steps as InitializeForNewExecution, after the delayed-execution base
        /// initialisation.
        /// </summary>
        public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
        {

            base.InitializeForNewDelayedExecution(e);

            _K2SmartWizardEventEvent = new K2SmartWizardEvent();
            _K2SmartWizardEventEvent.EventItem.WizardPath = base.Definition.RegisteredItem.Settings[WIZARD_FULL_PATH].Value;
            _K2SmartWizardEventEvent.createtWizardLayout(_K2SmartWizardEventEvent.EventItem.WizardPath);
            _K2SmartWizardEventEvent.WizardDefinition = base.Definition;
            EventCollection events = WizardHelper.GetEventActivity(e.Parent).Events;
            EnsureName(e, events);

            events.Insert(e.InsertIndex, _K2SmartWizardEventEvent);

            _K2SmartWizardEventEvent._rendering.MustCompleteAllPages = true;

            AddPages();
        }

        /// <summary>
        /// Appends a growing counter to the original name until no event in the collection matches.
        /// For example, with "Approve" and "Approve1" both taken, the result is "Approve2". Each
        /// match breaks out of the foreach so the whole collection is scanned again with the new
        /// candidate.
        /// </summary>
        void EnsureName(WizardInitializeArgs e, EventCollection col)
        {
            
            string initialName = base.Definition.RegisteredItem.Settings["name"].Value;
            string nameCloseAttempt = initialName;
            int iterations = 0;
            bool nameExists = true;
            while (nameExists)
            {
                nameExists = false;
                foreach (Event item in col)
                {
                    if (item.Name == nameCloseAttempt)
                    {
                        iterations++;
                        nameCloseAttempt = initialName + iterations;
                        nameExists = true;
                        break;
                    }
                }
            }
            _K2SmartWizardEventEvent.Name = nameCloseAttempt;
        }
        /// <summary>
        /// The parent is an event that already exists, so there is no naming or insertion step. Its
        /// layout is reloaded from the stored WizardPath before pages are built.
        /// </summary>
        public override void InitializeForDelayedExecution(WizardInitializeArgs e)
        {
            base.InitializeForDelayedExecution(e);
            _K2SmartWizardEventEvent = e.Parent as K2SmartWizardEvent;

            _K2SmartWizardEventEvent.createtWizardLayout(_K2SmartWizardEventEvent.EventItem.WizardPath);
            AddPages();
        }

        public override void InitializeForReExecution(WizardInitializeArgs e)
        {
            base.InitializeForReExecution(e);
            _K2SmartWizardEventEvent = e.Parent as K2SmartWizardEvent;
            _K2SmartWizardEventEvent.createtWizardLayout(_K2SmartWizardEventEvent.EventItem.WizardPath);
            AddPages();
        }

        /// <summary>
        /// Pages follow getPages order. They are cached in the rendering's _wizardpages dictionary
        /// by name, so a later run on the same event adds the same page objects instead of creating
        /// new ones.
        /// </summary>
        void AddPages()
        {
            foreach (string pageName in _K2SmartWizardEventEvent._rendering.getPages())
            {
                if (!_K2SmartWizardEventEvent._rendering._wizardpages.ContainsKey(pageName))
                {
                    DynamicWizardPage page = new DynamicWizardPage(_K2SmartWizardEventEvent, pageName);
                    _K2SmartWizardEventEvent._rendering._wizardpages.Add(pageName, page);
                }
                base.Pages.Add((DynamicWizardPage)_K2SmartWizardEventEvent._rendering._wizardpages[pageName]);
            }
        }

        protected override bool OnCanConfigureInstance(object parent)
        {
            if ((parent is Activity) || (parent is Process))//two ways as both Process and Activities contain EventCollections
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Activates pages one at a time by subscribing to the page's NotBusyAnymore event and then
        /// calling ActivateFirstTime. The handler advances the index and calls back here. Once the
        /// index passes the last page, the busy display on the first page is hidden, which ends the
        /// chain.
        /// </summary>
        private void ActivatePage()
        {
            if (_currentActivatePageIndex < Pages.Count)
            {
                DynamicWizardPage page = (DynamicWizardPage)Pages[_currentActivatePageIndex];
                page.NotBusyAnymore += new EventHandler(page_NotBusyAnymore);
                page.ActivateFirstTime();
            }
            else
            {
                (Pages[0] as DynamicWizardPage).HideBusy();
            }
        }

        /// <summary>
        /// Example with three pages: page 0 reports not busy, gets ShowBusy so the busy display
        /// stays up, then pages 1 and 2 activate. After page 2 the index is 3 and ActivatePage
        /// hides busy on page 0. Unsubscribing stops a later NotBusyAnymore from the same page from
        /// advancing the chain again.
        /// </summary>
        private void page_NotBusyAnymore(object sender, EventArgs e)
        {
            if (_currentActivatePageIndex == 0)
            {
                (sender as DynamicWizardPage).ShowBusy("");
            }
            (sender as DynamicWizardPage).NotBusyAnymore -= new EventHandler(page_NotBusyAnymore);
            _currentActivatePageIndex++;
            ActivatePage();
        }

        /// <summary>
        /// On first activation the host's page list is hidden and locked against the user before
        /// base activation, then the chain starts at page 0.
        /// </summary>
        protected override void OnActivated()
        {
            if (!_hasActivated)
            {
                base.Host.HideWizardPages();
                base.Host.AllowUserToShowHideWizardPages = false;
                base.OnActivated();

                _currentActivatePageIndex = 0;
                ActivatePage();
                _hasActivated = true;
            }
            else
            {
                base.OnActivated();
            }
        }

        /// <summary>
        /// Finishing needs every visible page to validate and the current page to be the last
        /// visible one. For example, with pages 0–3 and page 3 hidden, the user must be on page 2.
        /// Otherwise a warning is shown and false keeps the wizard open.
        /// </summary>
        protected override bool OnFinish(IWizardHostService host)
        {
            int lastVisiblePageIndex = -1;
            foreach (DynamicWizardPage element in Pages)
            {
                if (element.Visible)
                {
                    lastVisiblePageIndex = Pages.IndexOf(element);
                    if (!element.Validate())
                    {
                        WizardHost.ModalWindow.ShowMessage(ModalWindowIconTypes.Warning, Properties.Resources.ErrorWizardNotCompletedHeading, Properties.Resources.ErrorWizardNotCompletedMessage, ModalWindowButtonTypes.OK);
                        return false;
                    }
                }
            }
            if (Pages.IndexOf(Host.CurrentWizard.CurrentPage) != lastVisiblePageIndex)
            {
                WizardHost.ModalWindow.ShowMessage(ModalWindowIconTypes.Warning, Properties.Resources.ErrorWizardNotCompletedHeading, Properties.Resources.ErrorWizardNotCompletedMessage, ModalWindowButtonTypes.OK);
                return false;
            }
            return base.OnFinish(host);
        }

        /// <summary>
        /// Next may only go to the first visible page after the current one, so any jump further
        /// ahead returns false. If no visible page follows, nothing is rejected here and the base
        /// decides. Other directions are not restricted.
        /// </summary>
        protected override bool OnNavigateToPage(WizardPage destinationPage, Direction direction)
        {
            if (direction == Direction.Next)
            {
                int start = Pages.IndexOf(base.Host.CurrentWizard.CurrentPage) + 1;
                for (int i = start; i < Pages.Count; i++)
                {
                    if (Pages[i].Visible)
                    {
                        if (Pages[i] != destinationPage)
                        {
                            return false;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            return base.OnNavigateToPage(destinationPage, direction);
        }

        #region Toolbox folders based paged wizard

        /// <summary>
        /// Each subfolder of the root becomes a category, and each folder inside it becomes one
        /// item unless it holds redirect.txt. The assembly is loaded from a file when the path is
        /// rooted, otherwise by name. The type lookup ignores case and does not throw.
        /// </summary>
        public IEnumerable<ToolboxItemWizard> GetToolboxItems(WizardElement wizardElement)
        {
            System.Reflection.Assembly assembly = null;
            Type type = null;
            if (Path.IsPathRooted(wizardElement.Assembly))
                assembly = System.Reflection.Assembly.LoadFrom(wizardElement.Assembly);
            else
                assembly = System.Reflection.Assembly.Load(wizardElement.Assembly);

            type = assembly.GetType(wizardElement.Type, false, true);

            // A relative root is taken from the designer's configuration folder.
            DirectoryInfo root = new DirectoryInfo(Path.Combine(ConfigurationManager.ConfigurationFolder, wizardElement.Settings["WizardsRootPath"].Value));

            List<ToolboxItemWizard> list = new List<ToolboxItemWizard>();

            foreach (DirectoryInfo directory in root.GetDirectories())
            {
                DirectoryInfo d = new DirectoryInfo(directory.FullName);
                foreach (DirectoryInfo innerDirectory in d.GetDirectories())
                {
                    // A folder containing redirect.txt yields no item.
                    if (!File.Exists(Path.Combine(innerDirectory.FullName, "redirect.txt")))
                    {
                        ToolboxItemWizard item = new ToolboxItemWizard();
                        item.Initialize(type);
                        item.Category = directory.Name;
                        item.Category2 = wizardElement.Settings["WizardsCategory"].Value;
                        // Every item targets the process designer and uses the inner folder name
                        // as its display name, name and description.
                        item.TargetDesigner = "Process";
                        item.DisplayName = innerDirectory.Name;
                        item.Name = innerDirectory.Name;
                        item.Description = innerDirectory.Name;

                        // This full path becomes the event's WizardPath when the item is dropped.
                        item.Settings.Add(WIZARD_FULL_PATH, innerDirectory.FullName);
                        item.Settings.Add("WizardName", item.Name); 
                        string iconFile = Path.Combine(innerDirectory.FullName, WIZARD_ICON_FILE);
                        // The icon is optional and is set only when wizard.ico exists in the
                        // wizard folder.
                        if(File.Exists(iconFile))
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromFile(iconFile);
                            item.Bitmap = new System.Drawing.Bitmap(image);
                        }

                        list.Add(item);
                    }
                }
            }

            return list;
        }

        #endregion

    }
}

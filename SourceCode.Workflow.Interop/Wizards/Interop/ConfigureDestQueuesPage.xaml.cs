/*
 * Backs a wizard page that lists the destination queues of an interop process and lets the user
 * add, edit, rename and remove them. The page reads and writes the process's DestinationQueues
 * collection through the Process property. The list view holds only queue names, and the edit,
 * rename and remove handlers use the selected name as the key back into that collection. Adding
 * builds a new queue from a registered destination queue property template, shows it in a property
 * template host dialog and keeps it only on OK, after which LoadItems rebuilds the list. Renaming
 * patches the list in place instead of reloading it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using sourceCode = SourceCode.Workflow.Interop.Wizards.Interop;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Collections;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Configuration;
using SourceCode.Workflow.Design.Interop;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using sc = SourceCode.Workflow.Authoring;
using ico = System.Drawing.Icon;
using NET = System.Net;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Windows.Media.Effects;
using System.Xml.Serialization;

namespace SourceCode.Workflow.Wizards.Interop
{
    /// <summary>
    /// Interaction logic for ConfigureDestQueuesPage.xaml
    /// </summary>
    public partial class ConfigureDestQueuesPage : WizardPage
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent has to run first, because the calls after it touch the named
        /// controls it creates, such as ribItemAdd, lvItems and itemColumn.
        /// </summary>
        public ConfigureDestQueuesPage(PersistableContainerObject dataObject)
            : base(dataObject)
        {
            InitializeComponent();

            InitializeAddContextMenu();
            InitializeResources();
            // Fills the list from the data object so that the page opens showing the queues
            // already on the process.
            LoadItems();
        }

        #endregion

        #region Private methods

        private void InitializeResources()
        {
            TitleBarContent = sourceCode.Resources.ConfigureDestQueuesPageTitleBar;
            InfoBarContent = sourceCode.Resources.ConfigureDestQueuesPageInfoBar;
            ribItemAdd.SetHeader(sourceCode.Resources.ActionAdd);
            ribItemEdit.SetHeader(sourceCode.Resources.ActionEdit);
            ribItemRemove.SetHeader(sourceCode.Resources.ActionRemove);
            ribItemRename.SetHeader(sourceCode.Resources.ActionRename);
            itemColumn.Header = sourceCode.Resources.ConfigureEscalationsPage_DestQueueColumn;
        }

        /// <summary>
        /// Builds the Add button's drop-down with one entry per registered destination queue
        /// property template, in the collection's index order. Every entry shares AddMenu_Click,
        /// which tells them apart only by header text, so the header must stay equal to the
        /// template name. If no template is registered, the menu is empty.
        /// </summary>
        private void InitializeAddContextMenu()
        {
            K2ContextMenu menu = new K2ContextMenu();

            for (int i = 0; i < ConfigurationManager.PropertyTemplates.DestinationQueue.Count; i++)
            {
                RegisteredPropertyTemplate template = ConfigurationManager.PropertyTemplates.DestinationQueue[i];
                K2MenuItem item = new K2MenuItem();
                item.Header = template.Name;
                item.Click += new RoutedEventHandler(AddMenu_Click);
                menu.Items.Add(item);
            }
            ribItemAdd.ContextMenu = menu;
        }

        /// <summary>
        /// Senders that are not menu items are ignored. The header text is the template name set in
        /// InitializeAddContextMenu, and it is passed on as the template to build from.
        /// </summary>
        void AddMenu_Click(object sender, RoutedEventArgs e)
        {
            K2MenuItem menuItem = sender as K2MenuItem;
            if (menuItem != null)
            {
                string name = menuItem.Header.ToString();
                AddNewItem(name);
            }
        }

        #endregion

        #region Events

        private void ribItemAdd_Click(object sender, RoutedEventArgs e)
        {
            // The plain Add click takes the index overload, which reads the first registered
            // destination queue property template.
            AddNewItem(0);
        }

        private void ribItemEdit_Click(object sender, RoutedEventArgs e)
        {
            // A SelectedIndex of -1 means no row is selected, and in that case nothing happens.
            if (lvItems.SelectedIndex >= 0)
            {
                EditItem(lvItems.SelectedItem.ToString());
            }
        }

        private void ribItemRemove_Click(object sender, RoutedEventArgs e)
        {
            if (lvItems.SelectedIndex < 0)
            {
                return;
            }
            // The queue is removed only on Yes. The selected name is resolved back to its queue
            // object through the collection's name indexer, and then the whole list is rebuilt
            // from the process.
            if (ModalWindow.ShowMessage(ModalWindowIconTypes.Warning, "K2", sourceCode.Resources.ConfigureEscalationsPage_ConfirmRemoveQueue, ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No) == ModalWindowButtonTypes.Yes)
            {
                Process.DestinationQueues.Remove(Process.DestinationQueues[lvItems.SelectedItem.ToString()]);
                LoadItems();
            }
        }

        private void ribItemRename_Click(object sender, RoutedEventArgs e)
        {
            if (lvItems.SelectedIndex < 0)
            {
                return;
            }
            // The selected entry is only a name, so it is looked up here to get the queue object
            // that the rename page edits.
            InteropDestinationQueue item = this.Process.DestinationQueues[lvItems.SelectedItem.ToString()];

            RenameDestQueuePage page = new RenameDestQueuePage(this.Process, item);
            // The modal window takes its size from the page's own Width and Height, truncated to
            // whole pixels; for example, a width of 420.6 gives 420.
            IModalWindow window = this.Wizard.Host.ShowModalWindow(new IWizardPage[] { page }, new System.Drawing.Size((int)page.Width, (int)page.Height), false);
            window.Show();

            // Nothing changes unless the user confirmed with OK and entered a name that differs
            // from the current one.
            if ((window.MostRecentButtonClicked == ModalWindowButtonTypes.OK) &&
                (item.Name != page.DestQueueName))
            {
                // The index is saved before the list is touched, because removing the entry
                // disturbs the selection.
                int selectedIndex = lvItems.SelectedIndex;

                // The old entry is found by the queue's current name, so this has to happen before
                // item.Name is overwritten below. Inserting at the saved index keeps the row in
                // place; for example, renaming the second of three queues leaves the new name at
                // index 1.
                lvItems.Items.Remove(item.Name);
                lvItems.Items.Insert(selectedIndex, page.DestQueueName);
                lvItems.SelectedIndex = selectedIndex;

                // The model is renamed last. The list was already patched to match, so no reload
                // is needed.
                item.Name = page.DestQueueName;
            }
        }

        private void lvItems_DoubleClick(object sender, RoutedEventArgs e)
        {
            if (lvItems.SelectedIndex >= 0)
            {
                EditItem(lvItems.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Keeps the ribbon buttons in step with whether a row is selected.
        /// </summary>
        private void lvItems_SelectionChanged(object sender, RoutedEventArgs e)
        {
            ToggleRibbonButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The page's data object seen as an interop process. It is null when the data object is of
        /// any other type, and LoadItems checks for that case.
        /// </summary>
        private InteropProcess Process
        {
            get
            {
                return this.DataObject as InteropProcess;
            }
        }

        #endregion

        #region Methods

        private void AddNewItem()
        {
            AddNewItem(0);
        }

        private void AddNewItem(string name)
        {
            // Builds a name for the new queue from this prefix and the queues already on the
            // process.
            string uniqueName = InteropHelpers.GetUniqueName("DestinationQueue", Process.DestinationQueues);

            PropertyTemplateParent parentObject = new PropertyTemplateParent(OnParentSave, OnParentClose);

            InteropDestinationQueue escalation = new InteropDestinationQueue(uniqueName);
            escalation.PropertyTemplate = new InteropPropertyTemplate();

            // The new queue takes the chosen destination queue property template.
            RegisteredPropertyTemplate template = ConfigurationManager.PropertyTemplates.DestinationQueue[name];
            escalation.PropertyTemplate.Name = template.Name;
            escalation.PropertyTemplate.AssemblyPath = template.AssemblyPath;
            escalation.PropertyTemplate.Type = template.Type;
            escalation.PropertyTemplate.Category = InteropPropertyTemplateCategory.ActivityDestinationQueue;

            // The host is disposed as soon as the dialog returns, whatever the result.
            using (PropertyTemplateObjectHost host = new PropertyTemplateObjectHost("Destination Queue", escalation.PropertyTemplate, escalation, parentObject))
            {
                PropertyTemplateHostForm form = new PropertyTemplateHostForm(host);
                // The queue joins the process only on OK. On any other result it is dropped, and
                // the list stays as it was.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Process.DestinationQueues.Add(escalation);
                    LoadItems();
                }

            }
        }

        /// <summary>
        /// Opens the same host dialog on an existing queue that is found by its listed name. The
        /// dialog result is not checked, and the list is not reloaded afterwards.
        /// </summary>
        private void EditItem(string name)
        {
            PropertyTemplateParent parentObject = new PropertyTemplateParent(OnParentSave, OnParentClose);

            InteropDestinationQueue escalation = Process.DestinationQueues[name];
            using (PropertyTemplateObjectHost host = new PropertyTemplateObjectHost("Destination Queue", escalation.PropertyTemplate, escalation, parentObject))
            {
                PropertyTemplateHostForm form = new PropertyTemplateHostForm(host);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Resolves the name of the first registered template and passes it to the string overload,
        /// which does the actual work.
        /// </summary>
        private void AddNewItem(int index)
        {
            // Throws if no destination queue property templates are registered.
            string name = ConfigurationManager.PropertyTemplates.DestinationQueue[0].Name;
            AddNewItem(name);
        }

        private void ConfigureExistingEscalation(string name)
        {

        }

        /// <summary>
        /// Add stays enabled in every state, while Edit, Remove and Rename need a selected row.
        /// </summary>
        private void ToggleRibbonButtons()
        {
            if (lvItems.SelectedIndex < 0)
            {
                ribItemAdd.IsEnabled = true;
                ribItemEdit.IsEnabled = false;
                ribItemRemove.IsEnabled = false;
                ribItemRename.IsEnabled = false;
                return;
            }

            ribItemAdd.IsEnabled = true;
            ribItemEdit.IsEnabled = true;
            ribItemRemove.IsEnabled = true;
            ribItemAdd.IsEnabled = true;
            ribItemRename.IsEnabled = true;
        }

        /// <summary>
        /// The list is cleared before the null check, so a page without a process shows an empty
        /// list instead of stale names. Entries appear in the collection's own order.
        /// </summary>
        private void LoadItems()
        {
            lvItems.Items.Clear();
            if (Process == null)
            {
                return;
            }
            foreach (InteropDestinationQueue item in Process.DestinationQueues)
            {
                lvItems.Items.Add(item.Name);
            }
        }

        #endregion

        #region Parent access methods

        private void OnParentSave()
        {
        }

        private void OnParentClose()
        {
        }

        #endregion

    }
}

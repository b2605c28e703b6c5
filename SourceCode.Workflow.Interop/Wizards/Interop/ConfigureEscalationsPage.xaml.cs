/*
 * Backs a wizard page that lists the interop escalations on an activity and lets the user add,
 * edit and remove them. The list holds escalation names, and the edit and remove handlers use them
 * to look the escalation up again in Activity.Escalations. Neither adding nor editing happens on
 * this page: both start other wizards through WizardHost.RunWizard. Adding looks up a registered
 * wizard whose key is a fixed prefix plus the chosen template name, and editing runs every
 * property wizard recorded in the escalation's wizard definition. LoadEscalations rebuilds the
 * list after adding, after removing, and after an edit wizard closes without being cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using sourceCode = SourceCode.Workflow.Interop.Wizards.Interop;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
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
    /// Interaction logic for ConfigureEscalationsPage.xaml
    /// </summary>
    public partial class ConfigureEscalationsPage : WizardPage
    {
        #region Member Variables
        /// <summary>
        /// This prefix is joined to an escalation template name to form the key into
        /// ConfigurationManager.Wizards. A template named X is looked up as this string followed
        /// directly by X, with no separator.
        /// </summary>
        private string _escPrefix = "72D8CC39-9F63-48db-A0FB-861FCCFF1DB9" ;
        #endregion

        #region Constructor
        
        /// <summary>
        /// InitializeComponent runs first, because the calls after it use the named controls it
        /// creates.
        /// </summary>
        public ConfigureEscalationsPage(PersistableContainerObject dataObject)
            : base(dataObject)
        {
            InitializeComponent();

            InitializeAddContextMenu();
            InitializeResources();
            LoadEscalations();
        }

        #endregion

        #region Private methods

        private void InitializeResources()
        {
            TitleBarContent = sourceCode.Resources.ConfigureEscalationsPageTitleBar;
            InfoBarContent = sourceCode.Resources.ConfigureEscalationsPageInfoBar;
            ribItemAdd.SetHeader(sourceCode.Resources.ActionAdd);
            ribItemEdit.SetHeader(sourceCode.Resources.ActionEdit);
            ribItemRemove.SetHeader(sourceCode.Resources.ActionRemove);
            escalationColumn.Header = sourceCode.Resources.PropertyTemplatesControl_PropertyTemplateColumn;
        }

        /// <summary>
        /// Adds one drop-down entry per registered escalation template, taken from the Values of
        /// the escalation template collection. The header text later becomes the second half of the
        /// wizard key, so it must stay equal to the template name.
        /// </summary>
        private void InitializeAddContextMenu()
        {
            K2ContextMenu menu = new K2ContextMenu();
            foreach (RegisteredTemplate template in ConfigurationManager.Templates.Escalation.Values)
            {
                K2MenuItem item = new K2MenuItem();
                item.Header = template.Name;
                item.Click += new RoutedEventHandler(AddMenu_Click);
                menu.Items.Add(item);
            }
            ribItemAdd.ContextMenu = menu;
        }

        /// <summary>
        /// Senders that are not menu items are ignored, and the header text of a menu item is taken
        /// as the template name.
        /// </summary>
        void AddMenu_Click(object sender, RoutedEventArgs e)
        {
            K2MenuItem menuItem = sender as K2MenuItem;
            if (menuItem != null)
            {
                string name = menuItem.Header.ToString();
                AddNewEscalation(name); 
            }
        }

        #endregion

        #region Events

        private void ribItemAdd_Click(object sender, RoutedEventArgs e)
        {
            AddNewEscalation(0);
        }

        private void ribItemEdit_Click(object sender, RoutedEventArgs e)
        {
            if (lvEscalations.SelectedIndex >= 0)
            {
                EditEscalation(lvEscalations.SelectedItem.ToString());
            }
        }

        private void ribItemRemove_Click(object sender, RoutedEventArgs e)
        {
            if (lvEscalations.SelectedIndex < 0)
            {
                return;
            }
            // The escalation is removed only on Yes. The selected name is resolved back to its
            // escalation object, and the list is then rebuilt from the activity.
            if (ModalWindow.ShowMessage(ModalWindowIconTypes.Warning, "K2", "Are you sure you want to remove this escalation?", ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No) == ModalWindowButtonTypes.Yes)
            {
                Activity.Escalations.Remove(Activity.Escalations[lvEscalations.SelectedItem.ToString()]);
                LoadEscalations();
            }
        }

        private void lvEscalations_DoubleClick(object sender, RoutedEventArgs e)
        {
            if (lvEscalations.SelectedIndex >= 0)
            {
                EditEscalation(lvEscalations.SelectedItem.ToString());
            }
        }

        private void lvEscalations_SelectionChanged(object sender, RoutedEventArgs e)
        {
            ToggleRibbonButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The page's data object seen as a workflow activity; it owns the escalations listed here.
        /// </summary>
        private sc.Activity Activity
        {
            get
            { 
                return this.DataObject as sc.Activity; 
            }
        }

        #endregion

        #region Methods

        private void AddNewEscalation()
        {
            AddNewEscalation(0);
        }

        /// <summary>
        /// Creates the wizard registered under the prefixed name and runs it on the activity, with
        /// this page's window as the owner. No close callback is passed, unlike in EditEscalation,
        /// and the list is reloaded once RunWizard returns.
        /// </summary>
        private void AddNewEscalation(string name)
        {
            InteropWizard wiz = ConfigurationManager.CreateInstance(ConfigurationManager.Wizards[_escPrefix + name]) as InteropWizard;
            WizardInitializeArgs args = new WizardInitializeArgs(Activity, false, 0);
            WizardHost.RunWizard(base.Wizard.Host.WindowHandle, wiz, args, Activity, Activity.Project, null, true, true, true, true, true, true);
            LoadEscalations();
        }

        private void EditEscalation(string name)
        {
            
            // The current wizard host is closed before the lookup, so it is closed even when the
            // name does not resolve to an interop escalation and the method returns early.
            base.Wizard.Host.Close();
            InteropEscalation esc = Activity.Escalations[name] as InteropEscalation;
            if (esc == null)
            {
                return;
            }
            // The two lists run in parallel: the wizard and its arguments share the same index,
            // one pair per property wizard definition, and every argument is bound to the
            // escalation itself.
            List<IPropertyWizard> wizards = new List<IPropertyWizard>();
            List<WizardInitializeArgs> args = new List<WizardInitializeArgs>();
            foreach (PropertyWizardDefinition definition in esc.WizardDefinition.PropertyWizardDefinitions)
            {
                wizards.Add(ConfigurationManager.CreateInstance(definition.RegisteredItem));
                args.Add(new WizardInitializeArgs(esc, false, 0));
            }

            // No owner window handle is passed here, and WizardClosed is given as the callback
            // that decides whether to reload the list.
            WizardHost.RunWizard(IntPtr.Zero , wizards.ToArray(), args.ToArray(), esc, esc.Project, WizardClosed, true, true, true, true, true, true);
        }

        /// <summary>
        /// The list is reloaded only when the run was not cancelled; after a cancel it is left as
        /// it was.
        /// </summary>
        private void WizardClosed(WizardInitializeArgs[] wizardsInitializeArgs, bool cancelled)
        {
            if (!cancelled)
            {
                LoadEscalations();
            }
        }

        /// <summary>
        /// Passes the name of the entry that the escalation template collection returns for 0 on to
        /// the string overload.
        /// </summary>
        private void AddNewEscalation(int index)
        {
            string name = ConfigurationManager.Templates.Escalation[0].Name;
            AddNewEscalation(name);
        }

        private void ConfigureExistingEscalation(string name)
        {

        }

        /// <summary>
        /// Add stays enabled in every state, while Edit and Remove need a selected row.
        /// </summary>
        private void ToggleRibbonButtons()
        {
            if (lvEscalations.SelectedIndex < 0)
            {
                ribItemAdd.IsEnabled = true;
                ribItemEdit.IsEnabled = false;
                ribItemRemove.IsEnabled = false;
                return;
            }

            ribItemAdd.IsEnabled = true;
            ribItemEdit.IsEnabled = true;
            ribItemRemove.IsEnabled = true;
        }

        /// <summary>
        /// Only InteropEscalation instances are listed. Escalations of other kinds stay on the
        /// activity but never appear here, so this page cannot edit or remove them.
        /// </summary>
        private void LoadEscalations()
        {
            lvEscalations.Items.Clear();
            foreach (Escalation esc in Activity.Escalations)
            {
                if (esc is InteropEscalation)
                {
                    lvEscalations.Items.Add(esc.Name);
                }
            }
        }

        #endregion


    }
}

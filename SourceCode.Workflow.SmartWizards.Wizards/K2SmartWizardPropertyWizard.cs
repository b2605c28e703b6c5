/*
 * Reopens an existing event for editing from an activity. Initialize takes the event from the
 * args' parent and reloads its layout from its WizardPath. If loading fails, it shows an error and
 * stops with no pages; otherwise it builds one page per page name, reusing pages cached in the
 * rendering. Activation and finishing follow the same rules as the event wizard: pages are
 * activated one after another on first activation, and finishing requires every visible page to
 * validate and the user to be on the last visible page. Next navigation is not restricted here.
 */
namespace SourceCode.Workflow.SmartWizards.Wizards
{
    using System;
    using System.Linq;
    using SourceCode.Workflow.WizardFramework;
    using SourceCode.Configuration;
    using SourceCode.Framework;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Media.Effects;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.VisualDesigners;
    using SourceCode.Workflow.VisualDesigners.WizardHost;
    using SourceCode.Workflow.SmartWizards.Framework;
    using SourceCode.Workflow.SmartWizards.Wizards.Pages;
    using SourceCode.Workflow.SmartWizards.Design;

    
    [ConfigurationName("WizardK2SmartWizard Property Wizard")]
    [DisplayName("SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources", "K2SmartWizardPropertyWizardDisplayName", typeof(K2SmartWizardPropertyWizard))]
    [Description("SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources", "K2SmartWizardPropertyWizardDescription", typeof(K2SmartWizardPropertyWizard))]
    public class K2SmartWizardPropertyWizard : PropertyWizard
    {
        #region Fields

        /// <summary>
        /// Event being edited, taken from the initialize args' parent.
        /// </summary>
        private K2SmartWizardEvent _K2SmartWizardEventEvent;

        public string _xlayoutPath;

        /// <summary>
        /// Position in the chained first-time activation, advanced by page_NotBusyAnymore.
        /// </summary>
        private int _currentActivatePageIndex;
        /// <summary>
        /// Keeps the chained activation to the first OnActivated call only.
        /// </summary>
        private bool _hasActivated;

        #endregion

        #region Constructors

        public K2SmartWizardPropertyWizard()
        {
            base.Definition = new K2SmartWizardPropertyWizardDefinition();
        }

        #endregion

        #region Public Methods

        public override void Initialize(SourceCode.Framework.WizardInitializeArgs e)
        {
            base.Initialize(e);
            // A direct cast, so a parent of any other type throws InvalidCastException instead of
            // continuing.
            _K2SmartWizardEventEvent = ((K2SmartWizardEvent)(e.Parent));
            // A false result means the layout did not load, and the wizard is left with no pages.
            if (!_K2SmartWizardEventEvent.createtWizardLayout(_K2SmartWizardEventEvent.EventItem.WizardPath))
            {
                WizardHost.ModalWindow.ShowMessage(ModalWindowIconTypes.Error, SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources.WizardLoadErrorHeading, SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources.WizardLoadErrorDetails, ModalWindowButtonTypes.OK);
                return;
            }

           
            // Pages are cached in the rendering's _wizardpages dictionary by name, so earlier page
            // objects for this event are reused.
            foreach (string pageName in _K2SmartWizardEventEvent._rendering.getPages())
            {
                if (!_K2SmartWizardEventEvent._rendering._wizardpages.ContainsKey(pageName))
                {
                    _K2SmartWizardEventEvent._rendering._wizardpages.Add(pageName, new DynamicWizardPage(_K2SmartWizardEventEvent, pageName));
                }
                base.Pages.Add((DynamicWizardPage)_K2SmartWizardEventEvent._rendering._wizardpages[pageName]);
            }
        }

        /// <summary>
        /// Subscribes to the page's NotBusyAnymore event and activates it; the handler moves on to
        /// the next page. After the last page, busy is hidden on page 0.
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
        /// With two pages: page 0 finishes and is set busy again, page 1 activates, then the index
        /// reaches 2 and page 0's busy display is hidden.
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
        /// The first activation hides and locks the host's page list and starts the chain; later
        /// activations only call the base.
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
        /// Fails with a warning unless every visible page validates and the current page is the
        /// last visible one.
        /// </summary>
        protected override bool OnFinish(SourceCode.Framework.IWizardHostService host)
        {
            int lastVisiblePageIndex = -1;
            foreach (DynamicWizardPage element in Pages)
            {
                if (element.Visible)
                {
                    lastVisiblePageIndex = Pages.IndexOf(element);
                    if (!element.Validate())
                    {
                        WizardHost.ModalWindow.ShowMessage(ModalWindowIconTypes.Warning, SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources.ErrorWizardNotCompletedHeading, SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources.ErrorWizardNotCompletedMessage, ModalWindowButtonTypes.OK);
                        return false;
                    }
                }
            }
            if (Pages.IndexOf(Host.CurrentWizard.CurrentPage) != lastVisiblePageIndex)
            {
                WizardHost.ModalWindow.ShowMessage(ModalWindowIconTypes.Warning, SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources.ErrorWizardNotCompletedHeading, SourceCode.Workflow.SmartWizards.Wizards.Properties.Resources.ErrorWizardNotCompletedMessage, ModalWindowButtonTypes.OK);
                return false;
            }
            return base.OnFinish(host);
        }

        /// <summary>
        /// Only activities are accepted, unlike the event wizard, which also accepts a process.
        /// </summary>
        protected override bool OnCanConfigureInstance(object parent)
        {
            if (parent is SourceCode.Workflow.Authoring.Activity)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

    }
}

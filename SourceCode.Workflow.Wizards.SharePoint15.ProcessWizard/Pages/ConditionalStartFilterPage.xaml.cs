/*
 * Wizard page where the user builds the filter lines of a SharePoint remote-event conditional
 * start rule through the embedded viewFilter control. The constructor keeps the SharePoint
 * context; OnActivate passes that context and the current ConditionalStartRule to the control.
 * OnDeactivate builds a new rule from the control's lines and groups and stores it back in
 * ConditionalStartRule. That property carries the rule between visits to the page. OnDeactivate
 * reads SharePointExecutionContext, which only the two-argument constructor sets.
 */
using SourceCode.Framework;
using SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;
using SourceCode.Workflow.Design.SmartFormat.Filters;
using SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages.Control;
using C = SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;
using R = SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource;
using SourceCode.Workflow.WizardFramework;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using DataGridColumnHeader = System.Windows.Controls.Primitives.DataGridColumnHeader;
using System;
using System.Text;
using SourceCode.Workflow.ItemReferences;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages
{
    /// <summary>
    /// ConditionalStartFilterPage
    /// </summary>
    
    public partial class ConditionalStartFilterPage : WizardPage
    {
        public ConditionalStartRule ConditionalStartRule { get; set; }

        public SharePointContextData SharePointExecutionContext { get; set; }  


        public ConditionalStartFilterPage(PersistableContainerObject container, object executionContext)
            : base(container)
        {
            InitializeComponent();
            this.viewFilter.Page = this;

            // Any other kind of context is ignored, so SharePointExecutionContext stays null.
            if (executionContext is SharePointContextData)
            {
                this.SharePointExecutionContext = executionContext as SharePointContextData;
            }
            this.InfoBarContent = R.RemoteEventConditionalStartRuleFilterMethodPageInfo;
            this.TitleBarContent = R.FilterTitleBarContent;
        }

        public ConditionalStartFilterPage()
        {
            InitializeComponent();
        }

        protected override bool OnValidate()
        {
            return viewFilter.Validate();
        }

        protected override bool OnActivate()
        {
            this.viewFilter.SetExecutionContext(this.SharePointExecutionContext);

            if (ConditionalStartRule != null)
            {
                // The title is regenerated from the rule's current content before the control
                // shows the rule.
                ConditionalStartRule.Name = ConditionalStartRule.GenerateTitle(Resource.FilterBeforePropertyDisplayText);
            }
            this.viewFilter.Activate(ConditionalStartRule);

            return true;
        }

        /// <summary>
        /// Recurses into child groups before adding the parent, so nested groups come before their
        /// enclosing group in csr.Groups. Zero-based indexes become one-based: Start 0 and End 2
        /// give "Group 1 - 3" with StartIndex 1 and StopIndex 3.
        /// </summary>
        private void AddFilterGroups(ConditionalStartRule csr, SourceCode.Workflow.Design.SmartFormat.Filters.GroupDataCollection groupCollection)
        {
            foreach (GroupData gd in groupCollection)
            {
                if (gd.Groups.Count > 0)
                {
                    //Add Child Groups
                    AddFilterGroups(csr, gd.Groups);
                }

                //Add Parent group.
                var fg = new C.FilterGroup("Group " + (gd.Start + 1) + " - " + (gd.End + 1))
                {
                    StartIndex = gd.Start + 1,
                    StopIndex = gd.End + 1
                };

                // OnDeactivate forces the first filter's operator to None, so a group that starts
                // at the first line takes its operator from the second line.
                if (gd.Start == 0)
                {
                    fg.LogicalOperator = csr.Filters[1].LogicalOperator;
                }
                else
                {
                    fg.LogicalOperator = csr.Filters[gd.Start + 1].LogicalOperator;
                }

                csr.Groups.Add(fg);
            }
        }

        protected override bool OnDeactivate()
        {
            this.viewFilter.Deactivate();

            // A fresh rule is built on every exit, so lines removed in the control do not linger
            // from the previous rule.
            ConditionalStartRule csr = new ConditionalStartRule();
            csr.EventType = this.SharePointExecutionContext.RemoteEventType;
            // The default title remains when there are no filter lines.
            csr.Name = Resource.FilterTitleDefault;

            StringBuilder rule = new StringBuilder();
            if (this.viewFilter.Filters.Count > 0)
            {
                // The first line has no preceding line to join with, so its logical operator is
                // cleared before the lines are copied.
                this.viewFilter.Filters[0].FilterLine.LogicalOperator = C.LogicalOperator.None;
                foreach (Control.FilterItem item in this.viewFilter.Filters)
                {
                    // Line names are joined with no separator: lines named "A" and "B" give the
                    // title "AB".
                    rule.Append(item.FilterLine.Name);
                    csr.Filters.Add(item.FilterLine);
                }

                csr.Name = rule.ToString();
            }

            AddFilterGroups(csr, this.viewFilter.Groups.Groups);

            this.ConditionalStartRule = csr;
            return true;
        }
    }

    /// <summary>
    /// Holds the SharePoint event type, site and list identifiers that the filter page hands to its
    /// control. The constructor sets only SiteUrl and ListId; the other values are assigned through
    /// their setters.
    /// </summary>
    public class SharePointContextData
    {
        public int RemoteEventType { get; set; }
        public string SiteUrl { get; set; }
        public Guid ListId { get; set; }
        public Guid SettingId { get; set; }

        public string RootSiteUrl { get; set; }
        public string SiteRelativeUrl { get; set; }
        public bool IsDocumentLibraryEvent { get; set; }

        public SharePointContextData(string siteUrl, Guid listId)
            : base()
        {
            this.SiteUrl = siteUrl;
            this.ListId = listId;
        }
    }
}

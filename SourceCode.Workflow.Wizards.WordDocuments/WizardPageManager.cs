using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.Common
{
    using System.Linq.Expressions;

    /// <summary>
    /// Base class for wizard page management.
    /// This class when extended will facilitate switching of wizard pages depending on the passed in state and mode.
    /// Use like this:
    /// var data = new DataServiceActivityHelper(activity);
    /// manager = new ConfigWizardPageManager(automatedActivityWizard, AutomatedConfigState.SourceType);
    ///                                                                     ^^^^^^^^^^^^^^^^^^^
    ///                                                                     This is the default wizard page state.
    /// </summary>
    public abstract class WizardPageManager
    {
        /// <summary>
        /// Holds the current state which is switched by changing the CurrentState property.
        /// </summary>
        private Enum _currentState;

        /// <summary>
        /// Holds a state container object which holds all the possible states and their associated wizard pages.
        /// </summary>
        private WizardPageStates _wizardPageStates;

        /// <summary>
        /// Gets or sets the current state which lets the wizard page manager know what pages it needs to load.
        /// </summary>
        public Enum CurrentState
        {
            get { return _currentState; }
            set
            {
                // Subscribers see the old state as PreviousState, because the event is raised
                // before the field is overwritten; a handler that reads CurrentState during the
                // event still gets the old value.
                OnWizardStateChanged(_currentState, value);
                _currentState = value;
                // Pages are rebuilt on every assignment, even when the new state equals the old
                // one.
                ChangeState();
            }
        }

        /// <summary>
        /// Gets an instance of the wizard.
        /// This is the wizard that the page managers will manage the pages for.
        /// </summary>
        protected PropertyWizard Wizard { get; private set; }

        /// <summary>
        /// Gets an instance of the wizard page collection.
        /// </summary>
        protected WizardPageCollection Pages { get { return Wizard.Pages; } }

        /// <summary>
        /// This event is raised whenever the state is switched and the new state raises an event.
        /// </summary>
        public event EventHandler<WizardStateChangedEventArgs> WizardStateChanged;

        /// <summary>
        /// Gets a container object with the possible wizard states and the pages associated with them.
        /// </summary>
        protected abstract WizardPageStates GetWizardPageStates();

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageManager"/> class.
        /// </summary>
        /// <param name="wizard">The wizard object whos pages we are managing.</param>
        /// <param name="defaultState">The default state of the page manager.</param>
        protected WizardPageManager(PropertyWizard wizard, Enum defaultState)
        {
            Wizard = wizard;
            // The state table must exist before the default state is assigned below, because that
            // assignment calls ChangeState, which reads it.
            _wizardPageStates = GetWizardPageStates();

            // Assigning through the property raises WizardStateChanged with a null PreviousState
            // and builds the initial page set.
            CurrentState = defaultState;

            //when wizard mode chnages its state also changes
            Wizard.WizardModeChanged += (sender, e) => ChangeState();
        }

        /// <summary>
        /// Changes the state and adds/removes the needed wizard pages to/from the wizard.
        /// </summary>
        protected void ChangeState()
        {
            // State and mode are captured once, so every condition in this pass sees the same
            // values.
            var state = new WizardState(CurrentState);
            var mode = new WizardMode(Wizard.WizardMode);

            //start off with removing any unneeded pages
            foreach(var p in GetUnAvailablePageTypes(WizardPageAction.AddPage, state, mode).Concat(GetUnAvailablePageTypes(WizardPageAction.Remove, state, mode)))
            {
                // Only one page instance per type is looked up, so a page type listed twice in the
                // table is removed only once per pass.
                var page = Pages.GetPage(p.Value);

                if(page != null)
                    Pages.Remove(page);
            }
            
            //now add any needed pages
            var index = 0;
            // The keys are positions taken from the full ordered list of wanted types; inserting
            // in ascending key order keeps each page in its table position, provided earlier
            // wanted pages are already present.
            foreach (var p in GetPagesToAdd(state, mode, Pages))
            {
                // This guards against a duplicate instance when the page was already added by an
                // earlier state change.
                if (Pages.GetPage(p.Value.GetType()) == null)
                {
                    // SetContext is called only on pages newly inserted here, not on pages that
                    // were already present.
                    Pages.Insert(p.Key, p.Value);

                    if (p.Value is BasePage)
                        ((BasePage)p.Value).SetContext();
                }

                index++;
            }

            //first disable any page that is not in the available pages dictionary.
            //This will disable any item that should be disabled including the items that were added to the page collection above.
            foreach(var p in GetUnAvailablePageTypes(WizardPageAction.Enable, state, mode))
            {
                // Disabling runs before enabling, so a type that is listed both under a failing
                // rule and a passing rule ends up visible.
                var page = Pages.GetPage(p.Value);

                if(page != null)
                    page.Enabled = page.Visible = false;
            }

            //Now enable any pages on the wizard based on the state and mode.
            foreach(var p in GetAvailablePages(WizardPageAction.Enable, state, mode))
            {
                var page = Pages.GetPage(p.Value);

                if(page != null)
                    page.Enabled = page.Visible = true;
            }
        }

        /// <summary>
        /// Gets a dictionary of page types to add.
        /// The key is the current index in the wizard page collection to add the page to.
        /// The value is the page to add at the index location in the wizard page collection.
        /// </summary>
        /// <param name="state">The current state of the manager.</param>
        /// <param name="mode">The current mode of the wizard.</param>
        /// <param name="existingPages">The collection of existing pages.</param>
        private Dictionary<Int32, WizardPage> GetPagesToAdd(WizardState state, WizardMode mode, WizardPageCollection existingPages)
        {
            //get a filter list of pages that needs to be added at runtime as not all the pages exist when the wizard has been initialized.
            IEnumerable<Type> addPageTypes = from pageState in _wizardPageStates
                                             where ((IsPresenceRule(pageState) && Wanted(pageState, state, mode))
                                                    || pageState.Action == WizardPageAction.Enable)
                                             from t in pageState.GetPageTypes()
                                             where existingPages.GetPage(t) == null
                                             select t;

            //get a list of what we need the positions of the pages we need to add.
            IEnumerable<Type> allPageTypes = from pageState in _wizardPageStates
                                             where ((IsPresenceRule(pageState) && Wanted(pageState, state, mode))
                                                    || pageState.Action == WizardPageAction.Enable)
                                             from t in pageState.GetPageTypes()
                                             select t;

            //build a dictionary containing the above as filter and get the page's index based on the above established filters.
            return (from pageState in _wizardPageStates
                    where ((IsPresenceRule(pageState) && Wanted(pageState, state, mode))
                           || pageState.Action == WizardPageAction.Enable)
                    from init in pageState.PageInitializers
                    where addPageTypes.Contains(init.Body.Type)
                    select init)
                .GroupBy(init => init.Body.Type)
                .Select(g => g.First().Compile()())
                .ToDictionary(p => allPageTypes.ToList().IndexOf(p.GetType()), // Key = index (position in the wizard to add the page at).
                              p => p); //the page object
        }

        /// <summary>
        /// Gets a dictionary of page types that are available based on the parameters passed in.
        /// The key is the index for the position in the pages collection to add/enable/disable.
        /// The value is the page type to add/enable/disable.
        /// </summary>
        /// <param name="action">The wizard action which can be (enable, disable, or add/remove).</param>
        /// <param name="state">The current wizard state which should cause the wizard to enable/disable or add/remove pages.</param>
        /// <param name="mode">The current wizard mode which should cause the wizard to enable/disable or add/remove pages.</param>
        private Dictionary<Int32, Type> GetAvailablePages(WizardPageAction action, WizardState state, WizardMode mode)
        {
            // The index is captured by the query and bumped during enumeration; ToDictionary
            // enumerates exactly once, so the keys run 0, 1, 2 in table order.
            var index = 0;

            // The bitwise test selects rules whose action flags are all contained in the requested
            // action. A rule with no conditions always passes RunAll and is always selected.
            return (from pageState in _wizardPageStates
                    where (action & pageState.Action) == pageState.Action && pageState.Conditions.RunAll(state, mode)
                    from p in pageState.GetPageTypes()
                    select new { Page = p, Index = index++ })
                   .ToDictionary(p => p.Index, // Key = index
                                 p => p.Page); // Value = page.
        }

        /// <summary>
        /// Unlike the type-based variant, this compiles and runs every initializer, creating new
        /// page instances each time it is enumerated.
        /// </summary>
        private Dictionary<Int32, WizardPage> GetUnAvailablePages(WizardPageAction action, WizardState state, WizardMode mode)
        {
            var index = 0;

            return (from pageState in _wizardPageStates
                    where (action & pageState.Action) == pageState.Action && !pageState.Conditions.RunAll(state, mode)
                    from p in pageState.GetPages()
                    select new { Page = p, Index = index++ })
                   .ToDictionary(p => p.Index, // Key = index
                                 p => p.Page); // Value = page.
        }

        private Dictionary<Int32, Type> GetUnAvailablePageTypes(WizardPageAction action, WizardState state, WizardMode mode)
        {
            var index = 0;

            // Rules whose conditions fail are selected here. A rule with no conditions can never
            // appear, because RunAll returns true for an empty list.
            return (from pageState in _wizardPageStates
                    where (action & pageState.Action) == pageState.Action && !Wanted(pageState, state, mode)
                    from t in pageState.GetPageTypes()
                    select new { Type = t, Index = index++ })
                   .ToDictionary(p => p.Index, // Key = index
                                 t => t.Type); // Value = page.
        }

        /// <summary>Rules that decide whether their pages are in the wizard at all.</summary>
        private static bool IsPresenceRule(WizardPageState pageState)
        {
            return pageState.Action == WizardPageAction.AddPage || pageState.Action == WizardPageAction.Remove;
        }

        /// <summary>Whether the rule wants its pages: its conditions hold, or fail for a Remove rule.</summary>
        private static bool Wanted(WizardPageState pageState, WizardState state, WizardMode mode)
        {
            return pageState.Conditions.RunAll(state, mode) != (pageState.Action == WizardPageAction.Remove);
        }

        private void OnWizardStateChanged(Enum previousState, Enum newState)
        {
            // The local null check and the invocation read the field twice, so this is not guarded
            // against a handler unsubscribing between the two reads.
            if (WizardStateChanged != null)
                WizardStateChanged(this, new WizardStateChangedEventArgs { PreviousState = previousState, NewState = newState });
        }
    }
}

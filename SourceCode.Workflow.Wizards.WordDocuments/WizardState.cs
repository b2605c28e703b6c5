namespace SourceCode.Workflow.Wizards.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using SourceCode.Framework;
    using SourceCode.Workflow.WizardFramework;  

    /// <summary>
    /// Container class which represents the current wizard state.
    /// </summary>
    public class WizardState
    {
        public WizardState(Enum currentState)
        {
            CurrentState = currentState;
        }

        protected Enum CurrentState { get; set; }

        public Boolean Is(Enum state)
        {
            // Comparison is by name only, so members with the same name from different enum types
            // count as equal. Throws if either value is null.
            return CurrentState.ToString() == state.ToString();
        }
    }

    /// <summary>
    /// Container class which represents the current wizard mode.
    /// </summary>
    public class WizardMode
    {
        public WizardMode(WizardModes currentmode)
        {
            CurrentMode = currentmode;
        }

        protected WizardModes CurrentMode { get; set; }

        public Boolean Is(WizardModes state)
        {
            // Compares by enum member name. For a single enum type this matches value equality,
            // except where two names share one value.
            return CurrentMode.ToString() == state.ToString();
        }
    }

    /// <summary>
    /// Container class which represents what should happen based on a condition and a wizard page (e.i. Hide or Show a page).
    /// </summary>
    public class WizardPageState
    {
        /// <summary>
        /// This overload leaves Action at its default value and accepts any number of conditions,
        /// all of which must pass.
        /// </summary>
        public WizardPageState(Expression<Func<WizardPage>> pageInitializer, params Func<WizardState, WizardMode, bool>[] conditions)
        {
            this.PageInitializers = new Expression<Func<WizardPage>>[] { pageInitializer };
            this.Conditions = new WizardConditions();
            this.Conditions.AddRange(conditions);
        }

        public WizardPageState(Func<WizardState, WizardMode, bool> condition, WizardPageAction action, params Expression<Func<WizardPage>>[] pageInitializers)
        {
            this.PageInitializers = pageInitializers;
            // Exactly one condition is stored; passing null would make RunAll throw when it is
            // evaluated.
            this.Conditions = new WizardConditions { condition };
            this.Action = action;
        }

        public WizardPageState(params Expression<Func<WizardPage>>[] pageInitializers)
        {
            this.PageInitializers = pageInitializers;
            // With an empty condition list, RunAll is always true, so these pages are always
            // wanted.
            this.Conditions = new WizardConditions();
        }

        /// <summary>
        /// Gets the action to perform on the pages when the conditions are fullfilled.
        /// </summary>
        public WizardPageAction Action { get; private set; }

        /// <summary>
        /// Gets the expressions which create the page objects to which this object refers to.
        /// </summary>
        public Expression<Func<WizardPage>>[] PageInitializers { get; private set; }

        /// <summary>
        /// Gets an object which holds all the conditions which need to be fullfilled before the decision can be taken.
        /// </summary>
        public WizardConditions Conditions { get; private set; }

        public IEnumerable<WizardPage> GetPages()
        {
            // Each enumeration compiles the expression and creates a new page instance; results
            // are not cached.
            return PageInitializers.Select(init => init.Compile()());
        }

        public IEnumerable<WizardPage> GetPages(Type type)
        {
            return from init in PageInitializers
                   where init.Body.Type == type
                   select init.Compile()();
        }

        public IEnumerable<Type> GetPageTypes()
        {
            // The type comes from the expression body's static type. An initializer typed as the
            // base WizardPage would report that base type rather than the concrete page.
            foreach (var pi in PageInitializers)
                yield return pi.Body.Type;
        }
    }

    /// <summary>
    /// Container class which holds all the conditions which need to be fullfilled to cause a wizard page to do something based on a wizard state and mode.
    /// </summary>
    public class WizardConditions : List<Func<WizardState, WizardMode, bool>>
    {
        public bool RunAll(WizardState state, WizardMode mode)
        {
            foreach (var item in this)
            {
                // Short-circuits on the first failing condition, so later conditions are not run.
                // An empty list returns true.
                if (!item(state, mode))
                    return false;
            }

            return true;
        }
    }

    public class WizardPageStates : List<WizardPageState>
    {
    }

    public class WizardStateChangedEventArgs : EventArgs
    {
        public Enum PreviousState { get; set; }

        public Enum NewState { get; set; }
    }
}

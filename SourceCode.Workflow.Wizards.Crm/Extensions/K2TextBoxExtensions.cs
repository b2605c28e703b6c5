/*
 * Extension methods that prepare a K2TextBox for a property wizard. One takes the plugin context
 * and parent window from the wizard host, and the others append field part filter types to the
 * box's filter array.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Crm.Extensions
{
    public static class K2TextBoxExtensions
    {
        #region AddContextService

        public static void AddContextService(this K2TextBox k2TextBox, PropertyWizard baseWizard)
        {
            if (baseWizard == null || baseWizard.Host == null)
            {
                return;
            }

            // If the current wizard is a Wizard, the context depends on the definition's parent.
            // An Event parent supplies its Activity, a null parent supplies the host's service
            // provider, and any other parent leaves PluginContext unchanged.
            var wizard = baseWizard.Host.CurrentWizard as Wizard;
            if (wizard != null)
            {
                if (wizard.Definition.Parent as Event != null)
                {
                    k2TextBox.PluginContext = (wizard.Definition.Parent as Event).Activity;
                }
                else if (wizard.Definition.Parent == null)
                {
                    k2TextBox.PluginContext = baseWizard.Host.ServiceProvider;
                }
            }
            else
            {
                k2TextBox.PluginContext = baseWizard.Host.ServiceProvider;
            }
            // An existing parent window is kept; the host's window handle is used only when none
            // is set.
            if (k2TextBox.ParentWindow == null)
            {
                k2TextBox.ParentWindowHandle = baseWizard.Host.WindowHandle;
            }
        }

        #endregion
        #region AddFieldPartFilters

        public static void AddFieldPartFilter(this K2TextBox k2textBox, Type fieldPartFilter)
        {
            // Builds a new array from the current filters plus the new type, so duplicates are
            // kept. FieldPartFilter must not be null, because the List constructor throws on a
            // null collection.
            var fieldPartFilters = new List<Type>(k2textBox.FieldPartFilter) { fieldPartFilter }.ToArray();
            k2textBox.FieldPartFilter = fieldPartFilters;
        }

        public static void AddFieldPartFilters(this K2TextBox k2textBox, params Type[] fieldPartFilters)
        {
            foreach (var p in fieldPartFilters)
                AddFieldPartFilter(k2textBox, p);

        }

        #endregion


    }
}

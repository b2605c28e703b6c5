/*
 * Extension methods that tie a K2ComboBox to the wizard host it sits in and check it before the
 * wizard moves on. AddContextService chooses the combo's plugin context and parent window handle
 * from the host and its current wizard. The field-part filter methods replace the filter array
 * with a new one on every addition. IsNotEmpty runs a predicate and, when it fails, reports the
 * error through the hosting IWizardHostService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework;
using System.Windows.Controls;
using System.Windows;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.WordDocuments.Extensions
{
    public static class K2K2ComboBoxExtensions
    {
        /// <summary>
        /// Only passes the wizard's Host on to the other overload; a null wizard leaves the combo
        /// untouched.
        /// </summary>
        public static void AddContextService(this K2ComboBox combo, PropertyWizard baseWizard)
        {
            if (baseWizard == null)
            {
                return;
            }

            AddContextService(combo, baseWizard.Host);
        }

        public static void AddContextService(this K2ComboBox combo, IWizardHostService host)
        {
            if (host == null)
            {
                return;
            }

            // How the context is chosen: a Wizard whose definition parent is an Event gets that
            // event's Activity. A Wizard with any other non-null parent keeps its current
            // PluginContext. A Wizard with no parent, or a current wizard that is not a Wizard,
            // gets the host's ServiceProvider.
            var wizard = host.CurrentWizard as Wizard;
            if (wizard != null)
            {
                // get plugin context from wizard
                if (wizard.Definition.Parent != null)
                {
                    if (wizard.Definition.Parent is SourceCode.Workflow.Authoring.Event)
                    {
                        combo.PluginContext = (wizard.Definition.Parent as SourceCode.Workflow.Authoring.Event).Activity;
                    }
                }
                else
                {
                    combo.PluginContext = host.ServiceProvider;
                }
            }
            else
            {
                combo.PluginContext = host.ServiceProvider;
            }

            // The host's window handle is used only when no ParentWindow is set, so a parent
            // window that is already set wins.
            if (combo.ParentWindow == null)
            {
                combo.ParentWindowHandle = host.WindowHandle;
            }
        }

        public static void AddFieldPartFilter(this K2ComboBox combo, Type fieldPartFilter)
        {
            // A type that is already in the filter is skipped, so repeated calls never list it
            // twice.
            if (combo.FieldPartFilter != null && combo.FieldPartFilter.Contains(fieldPartFilter))
            {
                return;
            }

            // Builds a new array with the added type last, e.g. {A} plus B gives {A, B}, and
            // assigns it back instead of changing the old array.
            var fieldPartFilters = combo.FieldPartFilter != null
                                       ? new List<Type>(combo.FieldPartFilter) {fieldPartFilter}.ToArray()
                                       : new[] {fieldPartFilter};

            combo.FieldPartFilter = fieldPartFilters;
        }

        public static void AddFieldPartFilters(this K2ComboBox combo, params Type[] fieldPartFilters)
        {
            foreach (var fieldPartFilter in fieldPartFilters)
            {
                combo.AddFieldPartFilter(fieldPartFilter);
            }
        }

        public static Button FindContextButton(this K2ComboBox combo, FrameworkElement on)
        {
            // Derives the button name from the combo's name, e.g. "comboUser" gives
            // "btnUserContextBrowser"; Replace swaps every "combo" in the name, not only a leading
            // one.
            var name = string.Format("{0}ContextBrowser", combo.Name.Replace("combo", "btn"));
            return on.FindChild<Button>(name);
        }

        public static bool IsNotEmpty(this K2ComboBox k2TextBox, string message)
        {
            return ValidateControl(txt => !txt.IsEmpty, k2TextBox, message);
        }

        /// <summary>
        /// Returns true as soon as the predicate passes. Otherwise the message goes to the nearest
        /// IWizardHostService parent, and false is returned even when no host is found.
        /// </summary>
        private static bool ValidateControl<TControl>(Predicate<TControl> validation, TControl control, string message)
            where TControl : FrameworkElement
        {
            if (validation(control))
            {
                return true;
            }

            
            var host = control.GetParent<IWizardHostService>();
            if (host != null)
            {
                host.ShowK2Error(control, message);
            }

            return false;
        }
    }
}

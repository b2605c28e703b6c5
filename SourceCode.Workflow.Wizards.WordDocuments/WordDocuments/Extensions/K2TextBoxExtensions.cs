/*
 * Extension methods that bind a K2TextBox to the wizard host's plugin context and window, build
 * its field-part filter array, find its context-browser button and check that it holds a value. A
 * static table maps names to types, so filters can be added by string as well as by Type. Every
 * filter addition assigns a new array with the added type appended. These methods do not check
 * whether a type is already present, so adding the same type twice lists it twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework;
using System.Windows.Controls;
using System.Windows;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.WordDocuments.Extensions
{
    /// <summary>
    /// Contains extension methods for K2TextBox.
    /// </summary>
    public static class K2TextBoxExtensions
    {
        /// <summary>
        /// Maps eight filter names to field-part types. The static constructor fills it once, and
        /// afterwards it is only read. Keys use the default case-sensitive string comparison.
        /// </summary>
        static Dictionary<string, Type> _fieldPartFilters = new Dictionary<string, Type>();

        static K2TextBoxExtensions()
        {
            _fieldPartFilters.Add("SmartObjectFieldPart", typeof(SmartObjectFieldPart));
            _fieldPartFilters.Add("UserFieldPart", typeof(UserFieldPart));
            _fieldPartFilters.Add("ValueTypePart", typeof(ValueTypePart));
            _fieldPartFilters.Add("DataFieldPart", typeof(DataFieldPart));
            _fieldPartFilters.Add("XmlFieldPart", typeof(XmlFieldPart));
            _fieldPartFilters.Add("FunctionFieldPart", typeof(FunctionFieldPart));
            _fieldPartFilters.Add("WorkflowContextFieldPart", typeof(WorkflowContextFieldPart));
            _fieldPartFilters.Add("ArtifactLibraryFieldPart", typeof(ArtifactLibraryFieldPart));
        }

        /// <summary>
        /// Passes the wizard's Host to the other overload; a null wizard is ignored.
        /// </summary>
        public static void AddContextService(this K2TextBox k2TextBox, PropertyWizard baseWizard)
        {
            if (baseWizard == null)
            {
                return;
            }

            AddContextService(k2TextBox, baseWizard.Host);
        }

        public static void AddContextService(this K2TextBox k2TextBox, IWizardHostService host)
        {
            if (host == null)
            {
                return;
            }

            // Context rule: an Event parent supplies its Activity, and any other non-null parent
            // leaves PluginContext unchanged. A missing parent, or a current wizard that is not a
            // Wizard, falls back to the host's ServiceProvider.
            var wizard = host.CurrentWizard as Wizard;
            if (wizard != null)
            {
                // get plugin context from wizard
                if (wizard.Definition.Parent != null)
                {
                    if (wizard.Definition.Parent is SourceCode.Workflow.Authoring.Event)
                    {
                        k2TextBox.PluginContext = (wizard.Definition.Parent as SourceCode.Workflow.Authoring.Event).Activity;
                    }
                }
                else
                {
                    k2TextBox.PluginContext = host.ServiceProvider;
                }
            }
            else
            {
                k2TextBox.PluginContext = host.ServiceProvider;
            }

            // The host's window handle is only a fallback for a text box that has no ParentWindow.
            if (k2TextBox.ParentWindow == null)
            {
                k2TextBox.ParentWindowHandle = host.WindowHandle;
            }
        }

        public static void AddFieldPartFilter(this K2TextBox k2textBox, Type fieldPartFilter)
        {
            // Appends the type without checking for duplicates, e.g. {DataFieldPart} plus
            // DataFieldPart gives {DataFieldPart, DataFieldPart}.
            var fieldPartFilters = k2textBox.FieldPartFilter != null
                                       ? new List<Type>(k2textBox.FieldPartFilter) {fieldPartFilter}.ToArray()
                                       : new[] {fieldPartFilter};

            k2textBox.FieldPartFilter = fieldPartFilters;
        }

        /// <summary>
        /// Adds the types in the given order with one call each, so the array is rebuilt once per
        /// type.
        /// </summary>
        public static void AddFieldPartFilters(this K2TextBox k2textBox, params Type[] fieldPartFilters)
        {
            foreach (var fieldPartFilter in fieldPartFilters)
            {
                k2textBox.AddFieldPartFilter(fieldPartFilter);
            }
        }

        public static void AddFieldPartFilter(this K2TextBox k2textBox, string fieldPartFilterName)
        {
            // Resolves the name through the static table. A name that is not one of its keys
            // throws KeyNotFoundException, and that happens before FieldPartFilter is assigned.
            var fieldPartFilters = k2textBox.FieldPartFilter != null
                                       ? new List<Type>(k2textBox.FieldPartFilter) {_fieldPartFilters[fieldPartFilterName]}.ToArray()
                                       : new[] {_fieldPartFilters[fieldPartFilterName] };

            k2textBox.FieldPartFilter = fieldPartFilters;
        }

        public static Button FindContextButton(this K2TextBox k2textBox, FrameworkElement on)
        {
            // Derives the button name from the text box name, e.g. "txtTitle" gives
            // "btnTitleContextBrowser"; every "txt" in the name is replaced.
            var name = string.Format("{0}ContextBrowser", k2textBox.Name.Replace("txt", "btn"));
            return on.FindChild<Button>(name);
        }

        public static bool IsNotEmpty(this K2TextBox k2TextBox, string message)
        {
            return ValidateControl(txt => !txt.IsEmpty, k2TextBox, message);
        }

        /// <summary>
        /// Returns true when the predicate holds. Otherwise it sends the message to the nearest
        /// IWizardHostService parent, if one is found, and returns false either way.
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

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.Common.Extensions
{
    public static class WizardExtensions
    {
        /// <summary>
        /// Matches the exact type only, so a subclass of T does not count.
        /// </summary>
        public static bool HasPageOfType<T>(this WizardPageCollection pages) where T : WizardPage
        {
            return pages.Cast<WizardPage>().Any(p => p.GetType() == typeof(T));
        }

        public static T GetPage<T>(this WizardPageCollection pages) where T : WizardPage
        {
            // Unlike HasPageOfType, this also accepts subclasses of T and returns the first match, or
            // null when none exists.
            return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == typeof(T) || p.GetType().IsSubclassOf(typeof(T))) as T;
        }

        public static IEnumerable<T> GetPages<T>(this WizardPageCollection pages) where T : WizardPage
        {
            // Only strict subclasses are returned; a page whose type is exactly T is left out.
            return pages.Cast<WizardPage>().Where(p => p.GetType().IsSubclassOf(typeof(T))).Cast<T>();
        }

        public static WizardPage GetPage(this WizardPageCollection pages, Type pageType)
        {
            return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == pageType || p.GetType().IsSubclassOf(pageType));
        }

        /// <summary>The first enabled page of type T (or a subclass) that does not validate; null when all do.</summary>
        public static T GetFirstIncompletePage<T>(this WizardPageCollection pages) where T : WizardPage
        {
            return pages.OfType<T>().FirstOrDefault(p => p.Enabled && !p.Validate());
        }

        /// <summary>
        /// Adds the pages one at a time in the order given.
        /// </summary>
        public static void Add(this WizardPageCollection collection, params WizardPage[] pages)
        {
            foreach (var page in pages)
            {
                collection.Add(page);
            }
        }

        public static IEnumerable<WizardPage> Pages(this Wizard wizard)
        {
            return wizard.Pages.Cast<WizardPage>();
        }
    }

    public static class WpfExtensions
    {
        public static IEnumerable<T> GetLocigalChildElements<T>(this FrameworkElement element) where T : class
        {
            foreach (var child in LogicalTreeHelper.GetChildren(element))
            {
                if (child is FrameworkElement)
                {
                    foreach (T foundChild in GetLocigalChildElements<T>(child as FrameworkElement))
                        yield return foundChild;
                }
                if (child is T)
                    yield return child as T;
            }
        }

        public static T FindChild<T>(this FrameworkElement element, string name) where T : class
        {
            foreach (FrameworkElement foundChild in element.GetLocigalChildElements<FrameworkElement>())
            {
                var foundObject = foundChild.FindName(name);
                if (foundObject != null)
                    return foundObject as T;
            }
            return null;
        }

        public static T GetParent<T>(this FrameworkElement element) where T : class
        {
            if (element.Parent is T)
                return element.Parent as T;
            if (element.Parent is FrameworkElement)
                return GetParent<T>(element.Parent as FrameworkElement);
            return null;
        }

        public static IEnumerable<T> GetVisualChildElements<T>(this DependencyObject dependencyObject) where T : DependencyObject
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(dependencyObject, i);
                if (child is T)
                    yield return child as T;
                else
                    foreach (T childOfChild in GetVisualChildElements<T>(child))
                        yield return childOfChild;
            }
        }
    }

    public static class WizardInitializeArgsExtensions
    {
        /// <summary>The process of the object the wizard runs on (a process, line or activity); null otherwise.</summary>
        public static Process GetProcess(this WizardInitializeArgs args)
        {
            if (args.Parent is Process)
                return args.Parent as Process;
            if (args.Parent is Line)
                return (args.Parent as Line).Process;
            if (args.Parent is Activity)
                return (args.Parent as Activity).Process;
            return null;
        }
    }

    public static class SolriVoExtensions
    {
        /// <summary>Whether the field holds literal values only (no field references).</summary>
        public static bool IsOnlyValueTypes(this SolriVo field)
        {
            return field.Parts.Count > 0 && field.Parts.Cast<SolriVoPart>().All(p => p is ValueTypePart);
        }
    }
}

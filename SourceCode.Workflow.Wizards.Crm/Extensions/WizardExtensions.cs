/*
 * Extension helpers that search and fill a WizardPageCollection by page type, using LINQ over the
 * collection's untyped contents. HasPageOfType accepts only the exact type. GetPage<T>, GetPages
 * and GetPage(Type) also accept subclasses.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.Crm.Extensions
{
    public static class WizardExtensions
    {
        #region WizardPageCollection

        public static bool HasPageOfType<T>(this WizardPageCollection pages) where T : WizardPage
        {
            // A page derived from T does not count here, unlike in GetPage<T>.
            return pages.Cast<WizardPage>().Any(p => p.GetType() == typeof(T));
        }

        public static T GetPage<T>(this WizardPageCollection pages) where T : WizardPage
        {
            // Returns null when no page matches. When several pages match, the earliest in
            // collection order is returned.
            return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == typeof(T) || p.GetType().IsSubclassOf(typeof(T))) as T;
        }

        public static IEnumerable<T> GetPages<T>(this WizardPageCollection pages) where T : WizardPage
        {
            // Accepts T or any subclass, the same matching rule as GetPage<T>, and returns every
            // match in collection order.
            return pages.Cast<WizardPage>().Where(p => p.GetType() == typeof(T) || p.GetType().IsSubclassOf(typeof(T))).Cast<T>();
        }

        public static WizardPage GetPage(this WizardPageCollection pages, Type pageType)
        {
           return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == pageType || p.GetType().IsSubclassOf(pageType));
        }

        public static void Add(this WizardPageCollection collection, params WizardPage[] pages)
        {
            // Pages are added one at a time, in argument order, through the collection's own Add.
            foreach (var p in pages)
                collection.Add(p);
        }

        public static IEnumerable<WizardPage> Pages(this Wizard wizard)
        {
            return wizard.Pages.Cast<WizardPage>();
        }

        #endregion
    }
}

/*
 * Extension helpers that look up wizard pages by type in a page collection, add several pages at
 * once, and give a wizard's pages as a typed sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework;


namespace SourceCode.Workflow.Wizards.Common.Extensions
{
  public static partial class WizardExtensions
  {
    /// <summary>
    /// Matches the exact runtime type only, so a page derived from T gives false here even though
    /// GetPage&lt;T&gt; would find it.
    /// </summary>
    public static bool HasPageOfType<T>(this WizardPageCollection pages) where T : WizardPage
    {
      return pages.Cast<WizardPage>().Any(p => p.GetType() == typeof(T));
    }

    public static T GetPage<T>(this WizardPageCollection pages) where T : WizardPage
    {
      // Returns the first match in collection order, or null when no page is T or derived from T.
      return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == typeof(T) || p.GetType().IsSubclassOf(typeof(T))) as T;
    }

    public static IEnumerable<T> GetPages<T>(this WizardPageCollection pages) where T : WizardPage
    {
      // Like GetPage, a page whose type is T or a subclass of T is returned.
      return pages.Cast<WizardPage>().Where(p => p.GetType() == typeof(T) || p.GetType().IsSubclassOf(typeof(T))).Cast<T>();
    }

    public static WizardPage GetPage(this WizardPageCollection pages, Type pageType)
    {
      return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == pageType || p.GetType().IsSubclassOf(pageType));
    }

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
}

using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace SourceCode.Workflow.WizardFramework.Localization
{
    /// <summary>
    /// The strings of a wizard assembly's resources (base name given, assembly = the caller's)
    /// and how they reach a page: each named element takes the string of its name, the page its
    /// "&lt;name&gt;_TitleBarContent" and "&lt;name&gt;_InfoBarContent".
    /// </summary>
    public class ResManager : IDisposable
    {
        private ResourceManager _manager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResManager(string baseName)
            : this(baseName, Assembly.GetCallingAssembly())
        {
        }

        public ResManager(string baseName, Assembly assembly)
        {
            _manager = new ResourceManager(baseName, assembly);
        }

        public string GetString(string name)
        {
            return GetString(name, null);
        }

        /// <summary>The string, or null when the resources lack it.</summary>
        public string GetString(string name, CultureInfo culture)
        {
            try
            {
                return _manager.GetString(name, culture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        /// <summary>Sets the texts of the page and of its named elements from the resources.</summary>
        public void InitializeResources(FrameworkElement page)
        {
            WizardPage wizardPage = page as WizardPage;
            if (wizardPage != null && !string.IsNullOrEmpty(page.Name))
            {
                wizardPage.TitleBarContent = GetString(page.Name + "_TitleBarContent") ?? wizardPage.TitleBarContent;
                wizardPage.InfoBarContent = GetString(page.Name + "_InfoBarContent") ?? wizardPage.InfoBarContent;
            }
            Apply(page, true);
        }

        private void Apply(DependencyObject element, bool isRoot)
        {
            FrameworkElement fe = element as FrameworkElement;
            if (fe != null && !isRoot && !string.IsNullOrEmpty(fe.Name))
            {
                string text = GetString(fe.Name);
                if (text != null)
                    SetText(fe, text);
            }
            foreach (object child in LogicalTreeHelper.GetChildren(element))
            {
                DependencyObject d = child as DependencyObject;
                if (d != null)
                    Apply(d, false);
            }
        }

        private static void SetText(FrameworkElement element, string text)
        {
            if (element is HeaderedContentControl)
                ((HeaderedContentControl)element).Header = text;
            else if (element is HeaderedItemsControl)
                ((HeaderedItemsControl)element).Header = text;
            else if (element is ContentControl)
                ((ContentControl)element).Content = text;
            else if (element is TextBlock)
                ((TextBlock)element).Text = text;
            else if (element is TextBox)
                ((TextBox)element).Text = text;
        }

        public void Dispose()
        {
            if (_manager != null)
                _manager.ReleaseAllResources();
            _manager = null;
        }
    }
}

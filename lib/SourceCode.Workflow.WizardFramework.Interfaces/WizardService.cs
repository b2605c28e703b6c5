using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.VisualDesigners.WizardHost;

namespace SourceCode.Workflow.WizardFramework.Interfaces
{
    /// <summary>
    /// Finds wizards by configuration name: the configuration file's entry of that name
    /// (&lt;wizards&gt;&lt;wizard name type/&gt; or &lt;propertyWizards&gt;&lt;propertyWizard name type/&gt;)
    /// names the class, and the class must carry [ConfigurationName] with the same name.
    /// </summary>
    public class WizardService : SourceCode.Framework.IWizardService
    {
        public Type GetWizardType(string configurationName)
        {
            return GetWizardType(configurationName, Entry(configurationName));
        }

        private static RegisteredItemElement Entry(string configurationName)
        {
            RegisteredItemElement entry = (RegisteredItemElement)ConfigurationManager.Wizards[configurationName]
                ?? ConfigurationManager.PropertyWizards[configurationName];
            if (entry == null)
                throw new ArgumentException("No wizard is registered as '" + configurationName + "' in " + ConfigurationManager.FilePath + ".", "configurationName");
            return entry;
        }

        private static Type GetWizardType(string configurationName, RegisteredItemElement entry)
        {
            if (string.IsNullOrEmpty(entry.Type))
                throw new InvalidOperationException("The wizard '" + configurationName + "' names no type.");
            Type type = entry.ResolveType();
            object[] names = type.GetCustomAttributes(typeof(ConfigurationNameAttribute), false);
            if (names.Length == 0 || !string.Equals(((ConfigurationNameAttribute)names[0]).Name, configurationName, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException(type.FullName + " is not configured as '" + configurationName + "'.");
            return type;
        }

        /// <summary>
        /// Creates the wizard and hands it its registration (the configuration entry, with its
        /// settings) when its definition has none. A class registered as a licensed component
        /// ([ConfigurationName(name, type)]) is created only when the licence grants that kind of component.
        /// </summary>
        public object CreateWizard(string configurationName)
        {
            RegisteredItemElement entry = Entry(configurationName);
            Type type = GetWizardType(configurationName, entry);
            CustomAttributeData licensed = type.GetCustomAttributesData().FirstOrDefault(a => a.AttributeType == typeof(ConfigurationNameAttribute) && a.ConstructorArguments.Count == 2);
            if (licensed != null)
            {
                string component = ((LicensedComponentType)licensed.ConstructorArguments[1].Value).ToString();
                if (!K2LicenseProvider.IsFeatureEnabled(component))
                    throw new System.ComponentModel.LicenseException(type, null, "The licence does not allow the " + component + " component '" + configurationName + "'.");
            }
            object wizard = Activator.CreateInstance(type);
            PropertyWizard propertyWizard = wizard as PropertyWizard;
            if (propertyWizard != null && propertyWizard.Definition != null && propertyWizard.Definition.RegisteredItem == null)
                propertyWizard.Definition.RegisteredItem = entry;
            return wizard;
        }

        // The running of wizards and windows is the wizard host's (lib/SourceCode.Workflow.VisualDesigners).

        public bool RunWizard(IntPtr owner, IPropertyWizard wizard, WizardInitializeArgs args, IServiceProvider serviceProvider, bool modeless, WizardClosedHandler closed)
        {
            return SourceCode.Workflow.VisualDesigners.WizardHost.WizardHost.RunWizard(owner, wizard, args, serviceProvider, serviceProvider, closed, true, true, true, true, true, !modeless);
        }

        public IModalWindow RunMiniWizard(IntPtr owner, IList<IWizardPage> pages, System.Drawing.Size? size, IServiceProvider serviceProvider, string title, bool topMost, IHelpService helpService)
        {
            IModalWindow window = ModalWindow.ShowModalWindow(owner, pages.ToArray(), size ?? new System.Drawing.Size(560, 380), topMost);
            window.SetTitle(title);
            window.EnableStandardWizardBehaviour();
            window.Show();
            return window;
        }

        public IModalWindow CreateModalWindow(IntPtr owner, object content)
        {
            FrameworkElement element = content as FrameworkElement;
            return ModalWindow.ShowModalWindow(owner, (UIElement)content, element == null ? new Size(350, 150) : new Size(element.Width > 0 ? element.Width : 350, element.Height > 0 ? element.Height : 150), false);
        }

        public ModalWindowButtonTypes ShowMessage(object owner, string title, string message, string details, ModalWindowIconTypes icon, ModalWindowButtonTypes[] buttons)
        {
            IntPtr handle = owner is IntPtr ? (IntPtr)owner : owner is Window ? new System.Windows.Interop.WindowInteropHelper((Window)owner).Handle : IntPtr.Zero;
            return ModalWindow.ShowMessage(handle, icon, title, message, details, buttons);
        }
    }
}

using System;
using SourceCode.Configuration;

namespace SourceCode.Framework
{
    /// <summary>
    /// The studio's wizard service (asked for by the designers and the wizards' pages).
    /// </summary>
    public interface IWizardService
    {
        /// <summary>The wizard class registered under configurationName.</summary>
        Type GetWizardType(string configurationName);

        /// <summary>A new instance of the wizard registered under configurationName.</summary>
        object CreateWizard(string configurationName);
    }
}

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
            RegisteredItemElement entry = (RegisteredItemElement)ConfigurationManager.Wizards[configurationName]
                ?? ConfigurationManager.PropertyWizards[configurationName];
            if (entry == null)
                throw new ArgumentException("No wizard is registered as '" + configurationName + "' in " + ConfigurationManager.FilePath + ".", "configurationName");
            if (string.IsNullOrEmpty(entry.Type))
                throw new InvalidOperationException("The wizard '" + configurationName + "' names no type.");
            Type type = Type.GetType(entry.Type, true);
            object[] names = type.GetCustomAttributes(typeof(ConfigurationNameAttribute), false);
            if (names.Length == 0 || !string.Equals(((ConfigurationNameAttribute)names[0]).Name, configurationName, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException(type.FullName + " is not configured as '" + configurationName + "'.");
            return type;
        }

        public object CreateWizard(string configurationName)
        {
            return Activator.CreateInstance(GetWizardType(configurationName));
        }
    }
}

using System;
using SourceCode.Configuration;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Framework
{
    /// <summary>Creates the wizard a definition was made by, to run it again on the object.</summary>
    public static class WizardDefinitionExtensions
    {
        /// <summary>A new instance of the property wizard registered for the definition, holding the definition.</summary>
        public static IPropertyWizard CreateInstance(this PropertyWizardDefinition definition)
        {
            PropertyWizard wizard = (PropertyWizard)definition.RegisteredItem.CreateInstance();
            wizard.Definition = definition;
            return wizard;
        }

        /// <summary>A new instance of the wizard registered for the definition, holding the definition.</summary>
        public static IWizard CreateInstance(this WizardDefinition definition)
        {
            Wizard wizard = (Wizard)definition.RegisteredItem.CreateInstance();
            wizard.Definition = definition;
            return wizard;
        }
    }
}

namespace SourceCode.Configuration
{
    /// <summary>Creates registered wizards.</summary>
    public static class RegisteredWizardExtensions
    {
        /// <summary>A new instance of the class the registered item names ("Type, Assembly").</summary>
        public static object CreateInstance(this RegisteredItemElement item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (string.IsNullOrEmpty(item.Type))
                throw new InvalidOperationException("The registered item '" + item.Name + "' names no type.");
            return Activator.CreateInstance(item.ResolveType());
        }
    }
}

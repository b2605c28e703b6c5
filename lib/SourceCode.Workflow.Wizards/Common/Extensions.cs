using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using PropertyType = SourceCode.SmartObjects.Client.PropertyType;
using SmartProperty = SourceCode.SmartObjects.Client.SmartProperty;

namespace SourceCode.Workflow.Wizards.Common.Extensions
{
    public static partial class WizardExtensions
    {
        /// <summary>The first enabled page of type T (or a subclass) that does not validate; null when all do.</summary>
        public static T GetFirstIncompletePage<T>(this WizardPageCollection pages) where T : WizardPage
        {
            return pages.OfType<T>().FirstOrDefault(p => p.Enabled && !p.Validate());
        }
    }

    public static class K2TextBoxExtensions
    {
        /// <summary>Only data fields whose type holds the values of the SmartObject property are offered.</summary>
        public static void AddFieldPartFilter(this K2TextBox textBox, SmartProperty property)
        {
            switch (property.Type)
            {
                case PropertyType.Number:
                case PropertyType.Autonumber:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Integer, DataTypes.Long, DataTypes.Number };
                    break;
                case PropertyType.Decimal:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Decimal, DataTypes.Float, DataTypes.Double, DataTypes.Number, DataTypes.Integer, DataTypes.Long };
                    break;
                case PropertyType.DateTime:
                case PropertyType.Date:
                case PropertyType.Time:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.DateTime, DataTypes.Date };
                    break;
                case PropertyType.YesNo:
                case PropertyType.Bool:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Boolean, DataTypes.YesNo };
                    break;
                case PropertyType.File:
                case PropertyType.Image:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Binary };
                    break;
                default:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.String, DataTypes.Text };
                    break;
            }
        }
    }
}

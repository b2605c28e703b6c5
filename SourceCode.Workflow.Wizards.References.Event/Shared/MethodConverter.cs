using System;
using System.Windows.Data;
using System.Reflection;
using System.Collections.Generic;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    /// <summary>
    /// Convert function to generate an object array of methodbase items from
    /// a type info item
    /// </summary>
    public class MethodConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Convert function to generate an object array of methodbase items from
        /// a type info item
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>Object that contains an array of methodbase items</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The static ClassSelectionPage.IsConstructor decides whether the list holds
            // constructors or methods. Any value that is not a TypeInfoItem gives null.
            if (value is TypeInfoItem)
            {
                TypeInfoItem item = value as TypeInfoItem;
                ConstructorInfo[] constructors;
                constructors = item.CurrentType.GetConstructors();
                if (Pages.ClassSelectionPage.IsConstructor)
                {
                    List<MethodBaseItem> list = new List<MethodBaseItem>();
                    foreach (ConstructorInfo methodBase in constructors)
                    {
                        list.Add(new MethodBaseItem(item.CurrentReference, methodBase));
                    }
                    list.Sort((new MethodBaseComparer<MethodBaseItem>()));
                    return list.ToArray();
                }
                else
                {
                    List<MethodBaseItem> list = new List<MethodBaseItem>();

                    MethodInfo[] methods;
                    methods = item.CurrentType.GetMethods();                    
                    foreach (MethodInfo methodBase in methods)
                    {
                        // Methods flagged SpecialName are skipped, which drops property accessors
                        // and operator methods and keeps only ordinary methods. GetMethods returns
                        // public instance and static methods, including inherited ones.
                        if((methodBase.Attributes & MethodAttributes.SpecialName) != MethodAttributes.SpecialName)
                        {
                            MethodBaseItem methodBaseItem = new MethodBaseItem(item.CurrentReference, methodBase);
                            list.Add(methodBaseItem);
                        }
                    }
                    list.Sort((new MethodBaseComparer<MethodBaseItem>()));
                    return list.ToArray();
                }
                

            }
            else
                return null;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}

/*
 * Converts any bound value to a bool for enabling a control. The result is true only when the
 * value is non-null and its text is not blank.
 */
using System;
using System.Windows.Data;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
  public class HasValueToEnabledConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Checks the value's ToString text, so a non-string such as the integer 0 gives "0" and
      // returns true; null, "" or "   " return false.
      return value != null && !string.IsNullOrWhiteSpace(value.ToString());
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Converting back always returns null, so the binding only works from the source to the
      // target.
      return null;
    }
  }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
  /// <summary>
  /// Converter, converting boolean data (the selected value of an item in a menu) and a textblock (the item in the menu) to a visibility value
  /// </summary>
  public class SelectToVisbileConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // values[1] is the menu item's TextBlock. With no TextBlock or no DataContext yet, the item
      // stays visible.
      if (values[1] is TextBlock && (values[1] as TextBlock).DataContext != null)
      {
        // Event id 1111 is always hidden, whatever its selection. Hidden keeps its layout space,
        // unlike Collapsed.
        if (((StartEventsInfo)(values[1] as TextBlock).DataContext).EventId == 1111)
        {
          return Visibility.Hidden;
        }
        else
        {
          // values[0] is parsed from its string form, so it must read "True" or "False". Anything
          // else throws a FormatException.
          if (bool.Parse(values[0].ToString()))
            return Visibility.Visible;
          else
            return Visibility.Collapsed;
        }
      }
      else
      {
        return Visibility.Visible;
      }
    }

    /// <summary>
    /// Converts values back.
    /// </summary>
    /// <param name="value">The value of the source.</param>
    /// <param name="targetTypes">The types to convert the source (value) to.</param>
    /// <param name="parameter">An parameter (if any).</param>
    /// <param name="culture">The culture.</param>
    /// <returns>Converted values back.</returns>
    /// <exception cref="NotImplementedException">Not in userd.</exception>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}

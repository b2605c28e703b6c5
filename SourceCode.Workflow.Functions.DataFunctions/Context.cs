using System;
using System.Linq;
using System.Text;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Functions.DataFunctions
{
  /// <summary>
  /// Workflow functions to get and set values from the process data eg. Data fields.
  /// </summary>
  [Category("SourceCode.Workflow.Functions.DataFunctions.Resources", "CategoryData", typeof(Context))]
  public class Context
  {
    #region Set Functions

    /// <summary>
    /// Writes Value into DataField and returns what was written; null values and non-text arrays
    /// are rejected with an exception before the field is touched.
    /// </summary>
    [K2Icon(typeof(Context), "Icons.ContextUpdateDataField.png")]
    [DisplayName("SourceCode.Workflow.Functions.DataFunctions.Resources", "UpdateDataFieldName", typeof(Context))]
    [Description("SourceCode.Workflow.Functions.DataFunctions.Resources", "UpdateDataFieldDescription", typeof(Context))]
    public static Object UpdateDataField(
        [DisplayName("SourceCode.Workflow.Functions.DataFunctions.Resources", "UpdateDataFieldDataFieldName", typeof(Context))]
        [Description("SourceCode.Workflow.Functions.DataFunctions.Resources", "UpdateDataFieldDataFieldDescription", typeof(Context))]
        RuntimeData<object> DataField,
        [DisplayName("SourceCode.Workflow.Functions.DataFunctions.Resources", "UpdateDataFieldValueName", typeof(Context))]
        [Description("SourceCode.Workflow.Functions.DataFunctions.Resources", "UpdateDataFieldValueDescription", typeof(Context))]
        RuntimeData<object> Value)
    {

      // Read once so the check, any conversion and the write all use the same value.
      object latestValue = Value.Value;

      // If its null then dont set it!
      if (latestValue == null)
      {
        throw new Exception(SourceCode.Workflow.Functions.DataFunctions.Resources.error_EmptyValue);
      }

      // If its an array then determine what it is exactly!
      // return an error currently not going to support sending a specific item from an array to the singular data field!
      if (latestValue.GetType().IsArray)
      {
        Type elementType = latestValue.GetType().GetElementType();
        // Checks the declared element type, so an object[] is rejected even when every element is
        // text.
        if (elementType != typeof(string))
        {
          throw new InvalidCastException(SourceCode.Workflow.Functions.DataFunctions.Resources.error_ArrayValue);
        }
        else
        {
          StringBuilder builder = new StringBuilder();
          Array arrayItems = (Array)latestValue;
          // Items are joined with no separator, so {"ab", "c"} becomes "abc" and an empty array
          // becomes "".
          foreach (object item in arrayItems)
          {
            builder.Append(item.ToString());
          }

          latestValue = builder.ToString();

        }
      }

      // Written only after validation and conversion, so a failed call leaves the field unchanged.
      DataField.Value = latestValue;
      // Return the value as the function result
      return latestValue;
    }

    #endregion

  }
}

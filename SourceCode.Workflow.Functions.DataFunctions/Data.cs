/*
 * Returns a new random GUID as text for a workflow, with its icon, name and description read from
 * resources.
 */
using System;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Data;

namespace SourceCode.Workflow.Functions.DataFunctions
{
  /// <summary>
  /// Workflow functions that generate data values.
  /// </summary>
  [Category("SourceCode.Workflow.Functions.DataFunctions.Resources", "CategoryData", typeof(Data))]
  public class Data
  {
    #region Set Functions

    /// <summary>
    /// It takes no input and reads no process data, so each call stands alone.
    /// </summary>
    [K2Icon(typeof(Data), "Icons.GenerateGUID16.png")]
    [DisplayName("SourceCode.Workflow.Functions.DataFunctions.Resources", "GenerateGuidName", typeof(Data))]
    [Description("SourceCode.Workflow.Functions.DataFunctions.Resources", "GenerateGuidDescription", typeof(Data))]
    public static String GenerateGuid()
    {
      // ToString() with no format gives the "D" form: 32 hex digits in five hyphen-separated
      // groups.
      return Guid.NewGuid().ToString();
    }

    #endregion

  }
}

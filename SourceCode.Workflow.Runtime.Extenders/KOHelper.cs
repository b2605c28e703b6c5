/*
 * Switches the FQN format of users that can be reached from a workflow context object, found by
 * reflection on properties named after their types. These are the activity destination's user, the
 * process originator and every destination user of the activity instance.
 */
using System.Reflection;
using SourceCode.KO;

namespace SourceCode.Workflow.Runtime.Extenders
{
  internal class KOHelper
  {
    internal static T GetProperty<T>(object obj)
    {
      if (obj == null)
        return default(T);

      // The property is looked up by the type's simple name, so GetProperty<ProcessInstance> reads
      // a property called ProcessInstance; a missing property or getter gives null.
      PropertyInfo objProp = obj.GetType().GetProperty(typeof(T).Name);

      if (objProp == null)
        return default(T);

      MethodInfo getMethod = objProp.GetGetMethod();

      if (getMethod == null)
        return default(T);

      T val = (T)getMethod.Invoke(obj, null);

      return val;
    }

    internal static void SetFQNFormat(object context, bool appendLabel)
    {
      ActivityInstanceDestination actDest = GetProperty<ActivityInstanceDestination>(context);

      if (actDest != null && actDest.User != null)
      {
        actDest.User.SetFQNFormat(appendLabel);
      }

      ProcessInstance procInst = GetProperty<ProcessInstance>(context);

      if (procInst != null && procInst.Originator != null)
      {
        procInst.Originator.SetFQNFormat(appendLabel);
      }

      ActivityInstance actInst = GetProperty<ActivityInstance>(context);

      if (actInst != null)
      {
        for (int i = 0; i < actInst.Destinations.Count; i++)
        {
          if (actInst.Destinations[i].User != null)
          {
            actInst.Destinations[i].User.SetFQNFormat(appendLabel);
          }
        }
      }
    }
  }
}

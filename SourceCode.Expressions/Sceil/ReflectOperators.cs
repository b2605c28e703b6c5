/*
 * Finds and invokes a public static operator method, named "op_" plus the ClrOperator name, by
 * reflection over the operands' runtime types. OperatorAny searches the left operand's type first
 * and then the right one's. FindOperator demands exact parameter-type matches. The result is null
 * when x is null, or when no match is found on either type.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace SourceCode.Expressions.Sceil {
  internal static class ReflectOperators {
    private const string OperatorFormat = "op_{0}";

    [DebuggerNonUserCode]
    public static object OperatorAny(object x, ClrOperator op, object y) {
      if (x == null) {
        return null;
      }

      string xType = x != null ? x.GetType().FullName : null;
      string yType = y != null ? y.GetType().FullName : null;

      // The enum member's name is put into the method name, so a member named Addition gives
      // "op_Addition", the CLR name for a user-defined + operator.
      string methodName = String.Format(OperatorFormat, op);

      MethodInfo method;

      #region try operator inside of first argument-type
      method = FindOperator(x, x, methodName, y);
      if (method == null) {
        if (y == null) {
          return null;
        }

        // The right operand's type is searched with the same argument order, so an operator
        // declared there must still take x first.
        method = FindOperator(y, x, methodName, y);
        if (method == null) {
          return null;
        }

        // A one-parameter match is treated as unary and receives only x. For static methods the
        // instance given to Invoke is ignored.
        return method.GetParameters().Length == 1 ? method.Invoke(y, new object[] { x }) : method.Invoke(y, new object[] { x, y });
      }
      else {
        return method.GetParameters().Length == 1 ? method.Invoke(x, new object[] { x }) : method.Invoke(x, new object[] { x, y });
      }
      #endregion
    }

    private const string errorFormat = "{0} {1} {2}";

    [DebuggerNonUserCode]
    private static MethodInfo FindOperator(object target, object a, string methodName, object b) {
      // FlattenHierarchy also finds public static operators inherited from base types.
      foreach (var method in target.GetType().GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)) {
        #region check operator exists
        if (method.Name != methodName) {
          continue;
        }

        var parameters = method.GetParameters();
        if (parameters.Length == 1) {
          // Parameter types must equal the runtime types exactly, so a parameter of a base type or
          // interface does not match.
          if (parameters[0].ParameterType != a.GetType()) {
            continue;
          }
        }
        else {
          if (parameters[0].ParameterType != a.GetType()) {
            continue;
          }

          // A null b matches any second parameter type, because it has no runtime type to compare.
          if (b != null && parameters[1].ParameterType != b.GetType()) {
            continue;
          }
        }
        return method;
        #endregion
      }

      return null;
    }
  }
}

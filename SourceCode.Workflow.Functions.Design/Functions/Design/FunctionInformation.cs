using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace SourceCode.Workflow.Functions.Design
{
    /// <summary>
    /// A function.
    /// </summary>
    public class FunctionInformation
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="fqn">The fully qualified namespace.</param>
        /// <param name="name">The function name.</param>
        /// <param name="domain">The appdomain (used for reflection).</param>
        public FunctionInformation(string fqn, string name, AppDomain domain)
        {
            // The domain argument is not stored, so AppDomain stays null.
            FullyQualifiedName = fqn;
            Name = name;
            Overloads = new List<MethodInfo>();
        }

        /// <summary>
        /// The function name.
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// The function description.
        /// </summary>
        public string Description { get;  internal set; }
        /// <summary>
        /// All the overloads available, in the order found.
        /// </summary>
        public List<MethodInfo> Overloads { get; private set; }

        /// <summary>
        /// An application domain for reflection.
        /// </summary>
        public AppDomain AppDomain { get; private set;}

        /// <summary>
        /// Icon for the function
        /// </summary>
        public Bitmap Icon { get; internal set; }

        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public string FullyQualifiedName { get; private set; }

        /// <summary>
        /// Determines the return type for the specified arguments.  
        /// </summary>
        /// <param name="arguments">The types of the arguments being passed in.</param>
        /// <returns>Returns the best matching argument for the specified types.  Returns null if no overload was matched.</returns>
        public Type GetReturnType(Type[] arguments)
        {
            MethodInfo method = FindOverload(arguments);
            if (method != null)
                return method.ReturnType;
            return null;
        }

        /// <summary>
        /// Finds the overload for the specified set of arguments.
        /// </summary>
        /// <param name="arguments">The types of the arguments being passed in.</param>
        /// <returns>Returns the best matching argument for the specified types.   Returns null if no overload was matched.</returns>
        public MethodInfo FindOverload(Type[] arguments)
        {
            // Returns the first overload in discovery order whose arity matches. A parameter
            // matches an argument when it is object, has the same type, or both are numeric.
            foreach (MethodInfo method in Overloads)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if(parameters.Length == arguments.Length)
                {
                    bool equal = true;
                    for(int i = 0; i < parameters.Length; i ++)
                    {
                        Type parameterType = parameters[i].ParameterType;
                        Type argumentType = arguments[i];

                        if(parameterType == typeof(object) || parameterType == argumentType)
                            continue;

                        // Object counts as numeric in IsNumeric, so an object argument matches any
                        // numeric parameter. Two non-numeric types of different kinds, such as
                        // string and bool, do not match.
                        if(IsNumeric(parameterType) && IsNumeric(argumentType))
                            continue;

                        equal = false;
                        break;
                    }
                    if(equal)
                        return method;
                }
            }
            return null;
        }

        private static bool IsNumeric(Type type)
        {
            return type == typeof(Object)    ||
                   type == typeof(sbyte)     || type == typeof(short)   || type == typeof(int)   || type == typeof(long) ||
                   type == typeof(byte)      || type == typeof(ushort)  || type == typeof(uint)  || type == typeof(ulong) ||
                   type == typeof(float)     || type == typeof(double)  || type == typeof(decimal);
        }

        /// <summary>
        /// Clears this function's data (including the AppDomain reference) for re-initialization.
        /// </summary>
        internal void Invalidate()
        {
            AppDomain = null;
            Overloads.Clear();
        }

        /// <summary>
        /// Execute the function.
        /// </summary>
        public Object Execute(Object[] args)
        {
            // A null argument is treated as object when matching an overload.
            var argTypes = args.Select(x => x == null ? typeof(object) : x.GetType()).ToArray();
            var method = FindOverload(argTypes);

            if (method == null)
                return null;

            var paramTypes = method.GetParameters().Select(x => x.ParameterType).ToArray();
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] == null) continue;

                // Widens or narrows each argument to the chosen overload's parameter type, for
                // example a long to an int, and modifies the caller's args array in place.
                if(paramTypes[i] != typeof(object) && paramTypes[i] != args[i].GetType())
                    args[i] = Convert.ChangeType(args[i], paramTypes[i]);
            }
            
            return method.Invoke(null, args);
        }

        /// <summary>
        /// Matches a comparer with this object.  
        /// </summary>
        /// <remarks>
        /// This is used for filtering when creating containers, the returned value determines
        /// where in the container the function will appear.
        /// </remarks>
        /// <param name="comparer">The item used for comparison.</param>
        /// <returns>An integer representing the results of the comparison. 
        /// Values larger than 0 signify a lower priority; smaller values higher.</returns>
        public int Match(string comparer)
        {
            // Returns 0 for an empty filter or an exact name match. Otherwise it returns the
            // position of the filter in the name, so earlier matches rank higher and -1 means no
            // match.
            if (string.IsNullOrEmpty(comparer))
                return 0;

            if (string.Compare(FullyQualifiedName, comparer, true) == 0)
                return 0;

            return FullyQualifiedName.IndexOf(comparer, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

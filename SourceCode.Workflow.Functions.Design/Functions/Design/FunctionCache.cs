/*
 * Builds and keeps a two-level lookup of callable functions, keyed by category and then function
 * name, by reflecting over the public static methods of the assemblies listed by Utility. Loading
 * is lazy: GetInformation and GetFunctions call Load first, which scans under a lock only while
 * the loaded flag is clear and fills _functions through LoadFunctionFromAssembly,
 * GetFunctionInformation and GetNsDictionary. Reload clears the flag so the next Load invalidates
 * each cached FunctionInformation and rescans. Same-named methods within one category are gathered
 * into one FunctionInformation as its overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.ComponentModel;

namespace SourceCode.Workflow.Functions.Design
{
    /// <summary>
    /// Finds all methods marked with the SourceCode.Framework.Expressions.Category attribute.
    /// </summary>
    public static class FunctionCache
    {
        #region Data members

        /// <summary>
        /// Static list of the functions.
        /// </summary>
        static Dictionary<string, Dictionary<string, FunctionInformation>> _functions = new Dictionary<string, Dictionary<string, FunctionInformation>>();
        /// <summary>
        /// A domain for reflection-only.
        /// </summary>
        static AppDomain _reflectionDomain;

        #endregion

        #region Methods

        //This is lock to us search until after we have loaded.
        static object _loaderLock = new Object();
        static bool _isLoaded = false;



        /// <summary>
        /// Loads all of the functions
        /// </summary>

        private static void Load()
        {

            //We must lock the serach until the Load is complete, otherwsie we have concurrency issues.
            lock (_loaderLock)
            {
                
                // Tested inside the lock, so a caller that waited on another thread's load returns
                // at once instead of scanning again.
                if (_isLoaded)
                {
                    return;
                }

                // Set before the scan starts, so the flag stays true even if the scan ends early
                // by throwing.
                _isLoaded = true;

                //ClearDomain will ensure we start calling the Load logic from a clean state.
                ClearDomain();

                var assemblies = Utility.GetAssemblies();

                foreach (var assembly in assemblies)
                {
                    try
                    {
                        // Each path is loaded by file; an assembly that fails to load or whose
                        // types cannot be read is skipped, so one bad file does not stop the
                        // others.
                        LoadFunctionFromAssembly(Assembly.LoadFrom(assembly));
                    }
                    catch
                    {
                        continue;
                    }
                }

            }
        }

        /// <summary>
        /// Clears the internal function list.
        /// </summary>
        private static void ClearDomain()
        {
            // Each entry is invalidated before the maps are emptied, so any FunctionInformation a
            // caller still holds loses its overloads instead of keeping methods from the old scan.
            foreach (Dictionary<string, FunctionInformation> ns in _functions.Values)
            {
                foreach (FunctionInformation fn in ns.Values)
                {
                    fn.Invalidate();
                }
                ns.Clear();
            }
            _functions.Clear();
        }

        /// <summary>
        /// Loads the functions from an assembly.
        /// </summary>
        /// <param name="assembly">The assembly to reflect over.</param>
        static void LoadFunctionFromAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                // Only types whose attributes yield a non-empty category are scanned; whitespace
                // is stripped, so "Text Functions" is stored as "TextFunctions".
                var ns = RemoveWhitespace(Utility.GetCategory(type.GetCustomAttributes(false)));
                if (string.IsNullOrEmpty(ns))
                {
                    continue;
                }

                foreach (var method in type.GetMethods())
                {
                    // Together with the next two checks this keeps only public static methods that
                    // carry no ObsoleteAttribute.
                    if (!method.IsPublic)
                        continue;

                    if (!method.IsStatic)
                        continue;


                    // Any Obsolete attribute on the method excludes it.
                    if (method.IsDefined(typeof(ObsoleteAttribute), false))
                        continue;


                    // Function names are stripped of whitespace too, and a method with no name is
                    // skipped.
                    var fn = RemoveWhitespace(Utility.GetName(method));
                    if (string.IsNullOrEmpty(fn))
                    {
                        continue;
                    }

                    // Methods with the same category and name share one entry even across types or
                    // assemblies; the first icon and description found are kept, and every method
                    // is added as an overload in discovery order.
                    var info = GetFunctionInformation(ns, fn);
                    if (info.Icon == null)
                    {
                        info.Icon = Utility.GetImage(type, method.GetCustomAttributes(false));
                    }
                    if (string.IsNullOrEmpty(info.Description))
                    {
                        info.Description = Utility.GetDescription(method.GetCustomAttributes(false));
                    }
                    info.Overloads.Add(method);
                }
            }
        }

        #region Dictionary helpers
        private static Dictionary<string, FunctionInformation> GetNsDictionary(string ns)
        {
            Dictionary<string, FunctionInformation> dict;
            if (!_functions.TryGetValue(ns, out dict))
            {
                _functions.Add(ns, dict = new Dictionary<string, FunctionInformation>());
            }
            return dict;
        }

        private static FunctionInformation GetFunctionInformation(string ns, string fn)
        {
            Dictionary<string, FunctionInformation> dict = GetNsDictionary(ns);
            FunctionInformation info;
            if (!dict.TryGetValue(fn, out info))
            {
                // The full name joins category and function with a dot, so "Text" and "Upper" give
                // "Text.Upper", the form GetInformation later splits.
                dict.Add(fn, info = new FunctionInformation(ns + "." + fn, fn, _reflectionDomain));
            }
            return info;
        }

        //For Callers to retrieve a cached function by name
        private static FunctionInformation GetFunctionInformation(string fqn)
        {
            // Only names with exactly one dot are accepted; "A.B.C" or "Upper" return null. Unlike
            // GetInformation, this creates the entry when it is missing.
            string[] parts = fqn.Split(new char[] { '.' });
            if (parts.Length != 2)
            {
                return null;
            }

            return GetFunctionInformation(parts[0], parts[1]);
        }
        #endregion

        private static string RemoveWhitespace(string source)
        {
            // Null passes through so callers' IsNullOrEmpty checks skip it; a whitespace-only
            // string becomes empty and is skipped the same way.
            if (source == null)
                return null;

            StringBuilder sb = new StringBuilder(source.Length);
            foreach (char c in source)
            {
                if (!Char.IsWhiteSpace(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reloads the functions from their respective assemblies.
        /// </summary>
        public static void Reload()
        {
            // Clearing the flag lets the Load call that follows pass its check and rebuild
            // everything.
            _isLoaded = false;
            Load();
        }

        /// <summary>
        /// Gets FunctionInformation.
        /// </summary>
        public static FunctionInformation GetInformation(string functionName)
        {

            Load();

            // Lookup never creates entries: malformed or unknown names return null. "Text.Upper"
            // looks up category "Text" then function "Upper"; keys were stored without whitespace,
            // so a name containing spaces will not match.
            string[] parts = functionName.Split(new char[] { '.' });
            if (parts.Length != 2)
            {
                return null;
            }


            Dictionary<string, FunctionInformation> dict;

            FunctionInformation func;

            if (_functions.TryGetValue(parts[0], out dict))
                if (dict.TryGetValue(parts[1], out func))
                    return func;

            return null;
        }

        public static IEnumerable<FunctionInformation> GetFunctions()
        {

            // Because this is an iterator, Load runs when enumeration begins rather than when
            // GetFunctions is called; entries come straight from the cached maps, grouped by
            // category.
            Load();

            foreach (var items in _functions)
            {

                foreach (var functioninformation in items.Value.Values)
                {

                    yield return functioninformation;
                }
            }
        }
        #endregion
    }
}

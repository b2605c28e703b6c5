using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SourceCode.Install.VariableStore
{
    /// <summary>
    /// Install variables by their bracketed name, e.g. "[INSTALLDIR]" (case ignored).
    /// </summary>
    public class Variables
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string this[string name]
        {
            get => _values.TryGetValue(name, out var value) ? value : null;
            set => _values[name] = value;
        }

        public bool Contains(string name) => _values.ContainsKey(name);

        public void Clear() => _values.Clear();

        /// <summary>
        /// Replaces each "[NAME]" token of a known variable with its value; unknown tokens stay.
        /// With escape the values are escaped for a JSON string ("\" and quotes).
        /// </summary>
        public string ReplaceVariables(string text, bool escape)
        {
            return Regex.Replace(text, @"\[[A-Za-z0-9_.\-]+\]", m =>
            {
                var value = this[m.Value];
                if (value == null) return m.Value;
                return escape ? value.Replace("\\", "\\\\").Replace("\"", "\\\"") : value;
            });
        }
    }

    /// <summary>
    /// The process-wide variable store.
    /// </summary>
    public static class Store
    {
        public static Variables Variables { get; } = new Variables();

        public static void Clear() => Variables.Clear();

        /// <summary>Sets every given variable, keeping the others.</summary>
        public static void Update(IDictionary<string, string> variables)
        {
            foreach (var variable in variables)
            {
                Variables[variable.Key] = variable.Value;
            }
        }

        /// <summary>The value, or an empty string for a variable not set.</summary>
        public static string GetVariable(string name) => Variables[name] ?? string.Empty;

        /// <summary>The value read as a boolean ("true"/"false", "1"/"0"), or null when not set or not one of those.</summary>
        public static bool? GetBooleanVariable(string name)
        {
            var value = Variables[name]?.Trim();
            if (bool.TryParse(value, out var result)) return result;
            if (value == "1") return true;
            if (value == "0") return false;
            return null;
        }

        public static void SetVariable(string name, string value) => Variables[name] = value;

        public static bool VariableExists(string name) => Variables.Contains(name);
    }
}

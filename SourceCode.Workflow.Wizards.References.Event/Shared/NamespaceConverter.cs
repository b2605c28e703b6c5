using System;
using System.Windows.Data;
using System.Collections.Generic;

using SourceCode.ProjectSystem;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    /// <summary>
    /// Convert function to generate an object array of namespace items from
    /// an object
    /// </summary>
    public class NamespaceConverter : IValueConverter
    {
        private static readonly Dictionary<string, System.Reflection.Assembly> loadedAssemblies = new Dictionary<string, System.Reflection.Assembly>();

        #region IValueConverter Members

        /// <summary>
        /// Convert function to generate an object array of namespace items from
        /// an object
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>Object that contains an array of namespace items</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            NamespaceItem[] items = null;

            // validate if object is right type
            try
            {
                // Any failure, such as a missing file or types that cannot be loaded, is
                // swallowed, and the converter returns null.
                if (value is Reference)
                {
                    // cast to refernce
                    Reference reference = value as Reference;
                    
                    // load assembly and get nformation
                    byte[] rawAssembly = System.IO.File.ReadAllBytes(reference.Path);
                    // The assembly is loaded from its bytes, so the file is not locked on disk.
                    // Each distinct file content is loaded into the current AppDomain once and reused.
                    string key;
                    using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
                    {
                        key = System.Convert.ToBase64String(sha.ComputeHash(rawAssembly));
                    }
                    System.Reflection.Assembly loadedAssembly;
                    lock (loadedAssemblies)
                    {
                        if (!loadedAssemblies.TryGetValue(key, out loadedAssembly))
                        {
                            loadedAssembly = AppDomain.CurrentDomain.Load(rawAssembly);
                            loadedAssemblies.Add(key, loadedAssembly);
                        }
                    }
                    Type[] types = loadedAssembly.GetTypes();

                    // build collection of namespaces
                    Dictionary<String, NamespaceItem> namespaces = new Dictionary<string, NamespaceItem>();
                    // Only the first public type seen for each namespace is kept, as a
                    // representative. A public type with no namespace is keyed by its FullName, so
                    // each one gets its own entry.
                    foreach (Type typ in types)
                    {
                        if (typ.Namespace != null)
                        {
                            if(typ.IsPublic && typ.Namespace != null && namespaces.ContainsKey(typ.Namespace) == false)
                            {
                                namespaces.Add(typ.Namespace, new NamespaceItem(reference, typ));
                            }
                        }
                        else
                        {
                            if(typ.IsPublic && namespaces.ContainsKey(typ.FullName) == false)
                                namespaces.Add(typ.FullName, new NamespaceItem(reference, typ));
                        }
                    }

                    // build array
                    List<NamespaceItem> list = new List<NamespaceItem>();
                    foreach (NamespaceItem item in namespaces.Values)
                    {
                        list.Add(item);
                    }

                    // sort items
                    list.Sort(new NamespaceComparer<NamespaceItem>());
                    items = list.ToArray();
                }
            }
            catch {}

            // return object
            return items;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}

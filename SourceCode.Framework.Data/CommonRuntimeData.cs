/*
 * Combines several child runtime data strings into one and resolves them as a single value.
 * CommonRuntimeData writes each child provider's get data as the text of a Provider element under
 * a Providers root, and RuntimeDataBuilder tags the result with CommonRuntimeDataResolverGuid.
 * CommonRuntimeDataResolver parses that fragment, resolves each child string through the
 * ResolverManager and shapes the results according to IsList and ListType. Writes are only queued
 * by OnSetValue and reach the child providers when OnCommit runs.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SourceCode.Framework.Data
{
    /// <summary>
    /// An IRuntimeDataProvider implementation that combines the runtime data of child providers.
    /// </summary>
    public class CommonRuntimeData : IRuntimeDataProvider
    {
        /// <summary>
        /// The order of this list is the order of the Provider elements, and so the order of the
        /// values the resolver returns.
        /// </summary>
        private List<IRuntimeDataProvider> _runtimeDataProviders;
        private Type _valueType;
        private bool _isList = false;

        public CommonRuntimeData()
        {
            _runtimeDataProviders = new List<IRuntimeDataProvider>();
            _valueType = typeof(string);
        }

        public List<IRuntimeDataProvider> RuntimeDataProviders
        {
            get { return _runtimeDataProviders; }
        }

        public Type ValueType
        {
            get
            {
                return _valueType;
            }
            set
            {
                _valueType = value;
            }
        }

        /// <seealso cref="IRuntimeDataProvider.IsList"/>
        public bool IsList
        {
            get
            {
                return _isList;
            }
            set
            {
                _isList = value;
            }
        }
        /// <summary>
        /// Provides the runtimeData from a child provider.
        /// </summary>
        /// <returns></returns>
        public string GetGetRuntimeData()
        {
            RuntimeDataValueInfo valueInfo = new RuntimeDataValueInfo(_valueType, _isList, true, true);
            // The id passed here is the one the resolver's Id returns, which is how
            // ResolverManager routes this data to CommonRuntimeDataResolver.
            return new RuntimeDataBuilder(CommonRuntimeDataResolver.CommonRuntimeDataResolverGuid, OnGetGetRuntimeData(), valueInfo).ToString();
        }

        /// <summary>
        /// Provides the runtimeData used to set the value.
        /// </summary>
        /// <returns>the runtime data string</returns>
        public string GetSetRuntimeData()
        {
            RuntimeDataValueInfo valueInfo = new RuntimeDataValueInfo(_valueType, _isList, true, true);
            return new RuntimeDataBuilder(CommonRuntimeDataResolver.CommonRuntimeDataResolverGuid, OnGetSetRuntimeData(), valueInfo).ToString();
        }

        private string OnGetSetRuntimeData()
        {
            return string.Empty;
        }

        private string OnGetGetRuntimeData()
        {
            System.Text.StringBuilder stringBuilder = null;
            System.Xml.XmlWriterSettings settings = null;

            try
            {
                stringBuilder = new System.Text.StringBuilder();
                settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = System.Text.Encoding.UTF8;
                settings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;

                using (System.Xml.XmlWriter tw = System.Xml.XmlWriter.Create(stringBuilder, settings))
                {
                    tw.WriteStartElement("Providers");
                    foreach (IRuntimeDataProvider data in this.RuntimeDataProviders)
                    {
                        tw.WriteStartElement("Provider");
                        // WriteValue escapes the child's runtime data as text, so its markup is
                        // kept intact and comes back unchanged as the node's InnerText in the
                        // resolver.
                        tw.WriteValue(data.GetGetRuntimeData());
                        tw.WriteEndElement();
                    }
                    
                    tw.WriteEndElement();
                    tw.Flush();
                    tw.Close();

                    // The string is read after Flush and Close so it holds everything the writer
                    // produced.
                    return stringBuilder.ToString();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                settings = null;
                if (stringBuilder != null)
                {
                    stringBuilder = null;
                }
            }
        }
    }

    /// <summary>
    /// Resolves the combined runtime data of child providers.
    /// </summary>
    public class CommonRuntimeDataResolver : RuntimeDataResolverBase
    {
        /// <summary>
        /// CommonRuntimeData embeds this id in its output, and ResolverManager matches it against
        /// the id attribute of the runtime data.
        /// </summary>
        public static string CommonRuntimeDataResolverGuid = "D84B95DF-0BAE-412d-A7F1-27286E47108A";
        
        private class SetValueData
        {
            private string _data;
            private object _value;

            public SetValueData(string data, object value)
            {
                _data = data;
                _value = value;
            }

            public object Value
            {
                get { return _value; }
                set { _value = value; }
            }

            public string Data
            {
                get { return _data; }
                set { _data = value; }
            }
        }

        /// <summary>
        /// Holds SetValueData pairs from OnSetValue, first in first out, until OnCommit drains
        /// them.
        /// </summary>
        private System.Collections.Queue _setQueue;
        
        public CommonRuntimeDataResolver()
        {
            _setQueue = new System.Collections.Queue();
        }
        
        #region Overrides of RuntimeDataResolverBase

        public override string Id
        {
            get
            {
                return CommonRuntimeDataResolverGuid;
            }
        }

        public override object OnGetValue(string data)
        {
            System.Collections.ArrayList resolvedData = new System.Collections.ArrayList();
            XmlDocument xmlDoc = XmlHelper.CreateXmlDocument(data, false);
            foreach (XmlNode node in xmlDoc.SelectNodes("Providers/Provider"))
            {
                string s = node.InnerText;
                // The key combines this instance's hash with the child string's hash, so a child
                // string that appears again under this instance is resolved once and then served
                // from the manager's shared Cache; integer overflow in the sum wraps without
                // error.
                int hash = GetHashCode() + s.GetHashCode();
                if (!this.ResolverManager.Cache.ContainsKey(hash))
                {
                    // Going back through ResolverManager.GetValue routes each child string to
                    // whatever resolver its own id names.
                    this.ResolverManager.Cache[hash] = this.ResolverManager.GetValue(s);
                }
                resolvedData.Add(this.ResolverManager.Cache[hash]);
            }

            // When not a list, the results become a ValueType array and FlattenIfList joins the
            // string forms of its elements, so "a" and "b" become "ab".
            if (IsList)
            {
                switch (this.ListType)
                {
                    // Example with ValueType int and resolved values {int[]{1,2}, "3", null}: the
                    // array adds 1 and 2, "3" goes through int.Parse to 3, null is skipped, and
                    // the result is int[]{1,2,3}.
                    case ListType.SingleDimensional:
                        /* For single dimensional lists we try to map the 
                         * resolved values to the destined ValueType. We 
                         * flatten arrays etc.
                         */

                        System.Collections.ArrayList value = new System.Collections.ArrayList();
                        foreach (object o in resolvedData)
                        {
                            object item = o;
                            if (item == null)
                                continue;
                            // Array elements are added without conversion, so they must already
                            // fit ValueType or the later ToArray throws.
                            if (item.GetType().IsArray)
                            {
                                // Flatten list
                                value.AddRange(item as System.Collections.ICollection);
                            }
                            else
                            {
                                if (item != null)
                                {
                                    // An exact type match or an assignable type is kept as is.
                                    // Otherwise a public Parse(string) is looked up on ValueType,
                                    // and InvalidCastException is thrown when there is none.
                                    if (!item.GetType().Equals(ValueType))
                                    {
                                        if (ValueType.IsAssignableFrom(item.GetType()))
                                        {
                                            // Cast object: the item is already assignable to ValueType, so it is kept as is.
                                        }
                                        else
                                        {
                                            // Convert object, try static Parse method
                                            System.Reflection.MethodInfo parseMethod =
                                                ValueType.GetMethod("Parse", new Type[] { typeof(string) });
                                            if (parseMethod == null)
                                            {
                                                throw new System.InvalidCastException();
                                            }
                                            item = parseMethod.Invoke(null, new object[] { item.ToString() });
                                        }
                                    }
                                    value.Add(item);
                                }
                            }
                        }
                        // ToArray(ValueType) throws InvalidCastException if any collected item
                        // cannot be stored in a ValueType array.
                        return value.ToArray(ValueType);
                    // Example with ValueType int and resolved values {int[]{1,2}, 5, null}: the
                    // result is int[][]{{1,2},{5},null}, because a null result leaves its slot
                    // null.
                    case ListType.Jagged:
                        /* For jagged lists we leave the elements as
                         * is. ie, we don't attempt to flatten or
                         * convert the list elements to one uniform
                         * ValueType.
                         * 
                         * Element types and sizes are preserved.
                         * 
                         */

                        Array result = Array.CreateInstance(ValueType.MakeArrayType(), resolvedData.Count);
                        for (int i = 0; i < resolvedData.Count; ++i)
                        {
                            object obj = resolvedData[i];
                            if (obj == null)
                                continue;
                            if (obj.GetType().IsArray)
                            {
                                // The element type becomes ValueType while the length is kept;
                                // CopyTo throws if the source elements cannot be stored in it.
                                result.SetValue(Array.CreateInstance(ValueType, (obj as Array).Length), i);
                                (obj as Array).CopyTo(result.GetValue(i) as Array, 0);
                            }
                            else
                            {
                                // A single value is stored as a one-element ValueType[].
                                Array single = Array.CreateInstance(ValueType, 1);
                                single.SetValue(obj, 0);
                                result.SetValue(single, i);
                            }
                        }
                        return result;

                }
                // Any ListType other than these two returns null.
                return null;
            }
            else
                return this.FlattenIfList(resolvedData.ToArray(ValueType));
        }

        /// <summary>
        /// Flattens an array into one string made of the string values of its elements.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to flatten.</param>
        /// <returns>The concatenated string for an array; otherwise the object itself.</returns>
        private object FlattenIfList(object obj)
        {
            // Nested arrays are joined depth first, so {{"a","b"},"c"} gives "abc"; null elements
            // add nothing, and a non-array is returned unchanged.
            if (obj != null && obj.GetType().IsArray)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (object o in obj as System.Collections.ICollection)
                    sb.Append(FlattenIfList(o));
                return sb.ToString();
            }
            return obj;
        }

        public override void OnSetValue(string data, object value)
        {
            // Nothing is written here; the value waits in the queue until OnCommit.
            _setQueue.Enqueue(new SetValueData(data, value));
        }

        public override void OnCommit()
        {
            // Each queued write is parsed on its own, and every child provider it lists receives
            // the whole value through ResolverManager.SetValue, in document order.
            while (_setQueue.Count > 0)
            {
                SetValueData setData = _setQueue.Dequeue() as SetValueData;

                XmlDocument xmlDoc = XmlHelper.CreateXmlDocument(setData.Data, false);
                foreach (XmlNode node in xmlDoc.SelectNodes("Providers/Provider"))
                {
                    string s = node.InnerText;
                    this.ResolverManager.SetValue(s, setData.Value);
                }
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Extensions;

namespace SourceCode.WebDesigner.Framework.ObjectModel.Core
{
    /// <summary>
    /// Builds the designer's object model from its JSON. Each component class has a
    /// (ComponentController, parent, JObject) constructor that reads its own members and calls back
    /// here for nested components. A JSON object may carry "$id": n; elsewhere in the same document
    /// {"$ref": n} stands for that component, which is built once and shared. A list entry may name
    /// a component class derived from the list's type in "$type".
    /// </summary>
    public class ComponentController
    {
        private readonly Dictionary<int, JObject> definitions = new Dictionary<int, JObject>();
        private readonly Dictionary<int, object> components = new Dictionary<int, object>();

        /// <summary>Builds the root component of type <typeparamref name="T"/> from a JSON document.</summary>
        public T Load<T>(string json)
        {
            JObject root = JObject.Parse(json);
            definitions.Clear();
            components.Clear();
            foreach (JObject item in root.DescendantsAndSelf().OfType<JObject>())
            {
                int id = item.ComponentNumber("$id");
                if (id > 0)
                {
                    definitions[id] = item;
                }
            }
            int rootId = GetComponentId(root, typeof(T));
            return rootId > 0 ? GetObject<T>(null, root, rootId) : (T)Create(typeof(T), null, root);
        }

        /// <summary>
        /// The document id of the component the JSON defines ("$id") or refers to ("$ref"); 0 when
        /// it has none, and the caller builds the component in place.
        /// </summary>
        public int GetComponentId(JToken json, Type type)
        {
            int reference = json.ComponentNumber("$ref");
            if (reference > 0 && !definitions.ContainsKey(reference))
            {
                throw new InvalidOperationException(string.Format("The {0} referred to as {1} is not defined in the document.", type.Name, reference));
            }
            return reference > 0 ? reference : json.ComponentNumber("$id");
        }

        /// <summary>The component with document id <paramref name="id"/>, built on first use.</summary>
        public T GetObject<T>(object parent, JToken json, int id)
        {
            if (!components.TryGetValue(id, out object component))
            {
                component = Create(typeof(T), parent, definitions.TryGetValue(id, out JObject definition) ? definition : json as JObject);
                components[id] = component;
            }
            return (T)component;
        }

        /// <summary>One component for each entry of a JSON array; no array gives an empty list.</summary>
        public VariantListCollection<T> CreateVariantList<T>(object parent, JToken json)
        {
            var list = new VariantListCollection<T>();
            if (json is JArray items)
            {
                foreach (JToken item in items)
                {
                    int id = GetComponentId(item, typeof(T));
                    list.Add(id > 0 ? GetObject<T>(parent, item, id) : (T)Create(typeof(T), parent, item as JObject));
                }
            }
            return list;
        }

        private object Create(Type declared, object parent, JObject json)
        {
            Type type = declared;
            string variant = (string)json?["$type"];
            if (!string.IsNullOrEmpty(variant))
            {
                type = declared.Assembly.GetType(declared.Namespace + "." + variant) ?? Type.GetType(variant);
                if (type == null || !declared.IsAssignableFrom(type))
                {
                    throw new InvalidOperationException(string.Format("'{0}' is not a kind of {1}.", variant, declared.Name));
                }
            }
            ConstructorInfo constructor = type.GetConstructor(new[] { typeof(ComponentController), typeof(object), typeof(JObject) });
            if (constructor == null || !type.IsDefined(typeof(ComponentAttribute), true))
            {
                throw new InvalidOperationException(string.Format("{0} is not a component.", type.FullName));
            }
            try
            {
                return constructor.Invoke(new object[] { this, parent, json });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

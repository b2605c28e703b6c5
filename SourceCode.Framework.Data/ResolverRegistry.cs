using System;
using System.Collections.Generic;
using System.Reflection;

namespace SourceCode.Framework.Data
{
    /// <summary>
    /// provides a registry of resolver factories
    /// </summary>
    public static class ResolverRegistry
    {
        /// <summary>
        /// Assembly.Load needs this exact name and version to be resolvable.
        /// </summary>
        private const string WorkflowAssembly = "SourceCode.Workflow.Data.Resolvers, Version=4.0.0.0, Culture=neutral";

        /// <summary>
        /// handles RequestResolver events for the default set of resolvers
        /// </summary>
        /// <returns>the event handler</returns>
        public static EventHandler<RequestResolverEventArgs> DefaultLookup()
        {
            Assembly wfAssembly = Assembly.Load(WorkflowAssembly);
            if (wfAssembly == null)
                throw new Exception(string.Format("Unable to load assembly '{0}'.", WorkflowAssembly));
            
            return AssemblyLookup(wfAssembly);
        }

        /// <summary>
        /// appends the default resolvers to the specified event handler
        /// </summary>
        /// <param name="previous">the previous event handler</param>
        /// <returns>the chained event handler</returns>
        public static EventHandler<RequestResolverEventArgs> DefaultLookup(EventHandler<RequestResolverEventArgs> previous)
        {
            Assembly wfAssembly = Assembly.Load(WorkflowAssembly);
            if (wfAssembly == null)
                throw new Exception(string.Format("Unable to load assembly '{0}'.", WorkflowAssembly));
            
            return AssemblyLookup(previous, wfAssembly);
        }

        /// <summary>
        /// handles RequestResolver events for one assembly
        /// </summary>
        /// <param name="assembly">the assembly to search for implementations</param>
        /// <returns>an event handler that handles requests for the discovered resolvers with a core set of ids</returns>
        public static EventHandler<RequestResolverEventArgs> AssemblyLookup(Assembly assembly)
        {
            return AssemblyLookupImpl(assembly);
        }

        /// <summary>
        /// appends the resolvers in one assembly 
        /// </summary>
        /// <param name="previous">the previous event handler</param>
        /// <param name="assembly">the assembly</param>
        /// <returns>the chained event handler</returns>
        public static EventHandler<RequestResolverEventArgs> AssemblyLookup(EventHandler<RequestResolverEventArgs> previous, Assembly assembly)
        {
            return Chain(previous, AssemblyLookupImpl(assembly));
        }

        /// <summary>
        /// handles RequestResolver events for the specified types
        /// </summary>
        /// <param name="types">the resolver types</param>
        /// <returns>the event handler</returns>
        public static EventHandler<RequestResolverEventArgs> TypesLookup(params Type[] types)
        { 
            return TypesLookupImpl(types);
        }

        /// <summary>
        /// handles RequestResolver events for the specified types
        /// </summary>
        /// <param name="types">the resolver types</param>
        /// <returns>the event handler</returns>
        public static EventHandler<RequestResolverEventArgs> TypesLookup(IEnumerable<Type> types) { return TypesLookupImpl(types); }

        /// <summary>
        /// appends the specified types to the existing event handler
        /// </summary>
        /// <param name="previous">the previous event handler</param>
        /// <param name="types">the types</param>
        /// <returns>the chained event handler</returns>
        public static EventHandler<RequestResolverEventArgs> TypesLookup(EventHandler<RequestResolverEventArgs> previous, params Type[] types)
        {
            return Chain(previous, TypesLookupImpl(types));
        }

        /// <summary>
        /// appends the specified types to the existing event handler
        /// </summary>
        /// <param name="previous">the previous event handler</param>
        /// <param name="types">the types</param>
        /// <returns>the chained event handler</returns>
        public static EventHandler<RequestResolverEventArgs> TypesLookup(EventHandler<RequestResolverEventArgs> previous, IEnumerable<Type> types) { return Chain(previous, TypesLookupImpl(types)); }

        /// <summary>
        /// One handler per assembly, kept for the life of the process; access goes through the
        /// lock.
        /// </summary>
        private static readonly Dictionary<Assembly, EventHandler<RequestResolverEventArgs>> _coreFunctions = new Dictionary<Assembly, EventHandler<RequestResolverEventArgs>>();

        // the core implementation of AssemblyLookup
        private static EventHandler<RequestResolverEventArgs> AssemblyLookupImpl(Assembly assembly)
        {
            lock (_coreFunctions)
            {
                EventHandler<RequestResolverEventArgs> function;
                if (_coreFunctions.TryGetValue(assembly, out function))
                    return function;

                // GetTypes throws ReflectionTypeLoadException if some type cannot load; nothing is
                // cached then, so the next call tries again.
                function = TypesLookupImpl(assembly.GetTypes());
                if (function != null)
                    _coreFunctions.Add(assembly, function);
                return function;
            }
        }

        // the core implementation of TypesLookup
        private static EventHandler<RequestResolverEventArgs> TypesLookupImpl(IEnumerable<Type> allTypes)
        {
            // Ids compare case-insensitively. Two types with the same id make Add throw
            // ArgumentException.
            Dictionary<string, RuntimeDataFactory> lookup = new Dictionary<string, RuntimeDataFactory>(StringComparer.OrdinalIgnoreCase);

            foreach (Type type in allTypes)
            {
                if (type.IsClass && !type.IsAbstract && typeof(IRuntimeDataResolver).IsAssignableFrom(type))
                {
                    KeyValuePair<string, RuntimeDataFactory> entry = CreateFactory(type);
                    // Types without a usable public parameterless constructor or with an empty Id
                    // are skipped.
                    if (entry.Value != null)
                        lookup.Add(entry.Key, entry.Value);
                }
            }

            // With no resolvers found, the handler leaves Resolver null.
            if (lookup.Count == 0)
                return delegate(object sender, RequestResolverEventArgs e) { };

            return delegate(object sender, RequestResolverEventArgs e)
            {
                RuntimeDataFactory factory;
                // Each request builds a new resolver instance.
                if (lookup.TryGetValue(e.ResolverId, out factory) && factory != null)
                    e.Resolver = factory();
            };
        }

        // creates a factory for resolvers of the given type without exposing the activator to the consuming code. if the type is
        // not valid, the result has no factory
        private static KeyValuePair<string, RuntimeDataFactory> CreateFactory(Type type)
        {
            object initial;
            // One instance is built just to read its Id, then disposed; any constructor failure
            // drops the type.
            try
            {
                // ensure the type has a public parameterless constructor
                initial = Activator.CreateInstance(type);
            }
            catch
            {
                return default(KeyValuePair<string, RuntimeDataFactory>);
            }

            using (initial as IDisposable)
            {
                IRuntimeDataResolver resolver = initial as IRuntimeDataResolver;
                // The id is taken from this one instance, so every instance of the type must
                // report the same id.
                if (resolver != null && !string.IsNullOrEmpty(resolver.Id))
                    return new KeyValuePair<string, RuntimeDataFactory>(resolver.Id, delegate() { return (IRuntimeDataResolver)Activator.CreateInstance(type); });
            }

            return default(KeyValuePair<string, RuntimeDataFactory>);
        }
        
        private static EventHandler<RequestResolverEventArgs> Chain(EventHandler<RequestResolverEventArgs> previous, EventHandler<RequestResolverEventArgs> current)
        {
            if (previous == null)
                return current;

            return delegate(object s, RequestResolverEventArgs e)
            {
                // The previous handler runs first; the current one only runs if the previous one
                // supplied no resolver.
                previous(s, e);
                if (e.Resolver == null)
                    current(s, e);
            };
        }

        // factory to create resolvers without making the type a requirement
        private delegate IRuntimeDataResolver RuntimeDataFactory();
    }
}

/*
 * Loads assemblies from references, names or files and enumerates their types. It can filter the
 * types and collect a filtered set of methods for each one. The loading methods catch their
 * exceptions and return null when every attempt fails. GetTypes is an iterator, so its work runs
 * as the caller enumerates, with the cancel callback checked before each type. EnumerateTypes
 * drives it and passes each result to an action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using SourceCode.ProjectSystem;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class TypeCache
    {
        private AppDomain _appDomain;
        private AssemblyLoader _loader;
        private Func<Type, bool> _predicate;
        private Func<MethodBase, bool> _methodPredicate;
        private Func<Type, IEnumerable> _methodDiscovery;

        public TypeCache()
            : this(null, null, null)
        {
            
        }

        /// <summary>
        /// Any delegate may be null. A null type predicate accepts every type, a null method
        /// discovery collects no methods, and a null method predicate accepts every discovered
        /// method.
        /// </summary>
        public TypeCache(Func<Type, bool> typePredicate, Func<MethodBase, bool> methodPredicate, Func<Type, IEnumerable> methodDiscovery)
        {
            _appDomain = AppDomain.CurrentDomain;
            _loader = new AssemblyLoader();

            _predicate = typePredicate;
            _methodPredicate = methodPredicate;
            _methodDiscovery = methodDiscovery;
        }

        /// <summary>
        /// For assembly and project references the order is: an assembly already loaded in the
        /// current AppDomain with the same full name, then loading by full name, then loading from
        /// the reference's path. Any other reference kind is only loaded by its full name. Each
        /// attempt swallows its exception, and the method returns null when none succeeds.
        /// </summary>
        public Assembly LoadAssembly(Reference reference)
        {
            string foundAsPath = null;
            string foundByFullName = null;
            if (reference is AssemblyReference)
            {
                var aRef = reference as AssemblyReference;
                foundAsPath = aRef.Path;
                foundByFullName = aRef.FullName;
            }
            else if (reference is ProjectReference)
            {
                var pRef = reference as ProjectReference;
                foundAsPath = pRef.Path;
                foundByFullName = pRef.FullName;
            }
            else
            {
                try
                {
                    return _loader.Load(reference.FullName);
                }
                catch { }
                return null;
            }

            try
            {
                foreach (var assembly in _appDomain.GetAssemblies())
                {
                    if(assembly.FullName == foundByFullName)
                    {
                        return assembly;
                    }
                }
            }
            catch { }

            try
            {
                return _loader.Load(foundByFullName);
            }
            catch { }

            
            try
            {
                return _loader.LoadFile(foundAsPath);
            }
            catch { }
            

            return null;
        }

        /// <summary>
        /// Returns an already loaded assembly with exactly this full name if there is one, and
        /// otherwise tries to load it by name. Any failure gives null.
        /// </summary>
        public Assembly LoadAssemblyName(string assemblyName)
        {
            try
            {
                foreach (var assembly in _appDomain.GetAssemblies())
                {
                    if (assembly.FullName == assemblyName)
                        return assembly;
                }
                return _loader.Load(assemblyName);
            }
            catch
            {
            }
            return null;
        }

        public Assembly LoadAssemblyFile(string filename)
        {
            try
            {
                return _loader.LoadFile(filename);
            }
            catch
            {
            }
            return null;
        }

        public void EnumerateTypes(Assembly reference, Func<bool> cancel, Action<Assembly,CachedType> action)
        {
            foreach (var item in GetTypes(reference, cancel))
            {
                action(reference, item);
            }
        }


#pragma warning disable 1591
        /// <summary>
        /// As an iterator, this method runs nothing, including Assembly.GetTypes, until the first
        /// MoveNext, and exceptions from that call surface there. A null assembly yields nothing.
        /// Cancellation stops before the next type, and types already yielded stay with the caller.
        /// </summary>
        public IEnumerable<CachedType> GetTypes(Assembly reference, Func<bool> cancel)
        {
            if (reference != null)
            {
                var result = new CachedAssembly();

                var types = reference.GetTypes();
                foreach (var type in types)
                {
                    if (cancel != null && cancel())
                        break;

                    if (_predicate != null && !_predicate(type))
                        continue;

                    var cached = new CachedType(type);
                    if (_methodDiscovery != null)
                    {
                        // Discovery may return any IEnumerable, but each item is cast to
                        // MethodBase, so an item of another type throws InvalidCastException.
                        foreach (var method in _methodDiscovery(cached.Type))
                        {
                            if (_methodPredicate != null && !_methodPredicate((MethodBase)method))
                                continue;

                            cached.Add((MethodBase)method);
                        }
                    }
                    result.Add(cached);

                    yield return cached;
                }

                types = null;
            }
        }
#pragma warning restore 1591

        /// <summary>
        /// Thin wrapper over Assembly.Load and Assembly.LoadFile. Deriving from MarshalByRefObject
        /// allows it to be called across AppDomain boundaries.
        /// </summary>
        private class AssemblyLoader : MarshalByRefObject
        {
            public Assembly Load(string assemblyName)
            {
                return System.Reflection.Assembly.Load(assemblyName);
            }

            public Assembly LoadFile(string filename)
            {
                return System.Reflection.Assembly.LoadFile(filename);
            }
        }
        public class CachedAssembly : List<CachedType> { }

        /// <summary>
        /// A type together with the methods that passed discovery and filtering, in discovery
        /// order.
        /// </summary>
        public class CachedType : List<MethodBase>
        {
            public Type Type { get; private set; }

            public CachedType(Type type)
            {
                Type = type;
            }
        }
    }
}

/*
 * Keeps a type-keyed table of design-time services that can be copied into, or removed from, a
 * designer loader host. Services are registered either as instances or as ServiceCreatorCallback
 * delegates. A callback runs on the first GetService request for its type, and its result replaces
 * it in the table. Registration keeps the first entry for a type and ignores later ones. Prepare
 * and UnloadServices walk the same table, so UnloadServices also removes services that were added
 * after Prepare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace SourceCode.MelneLin.Common
{
    public class K2ServiceProvider : IServiceContainer, IServiceProvider
    {
        private Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public void Prepare(IDesignerLoaderHost loaderHost)
        {
            foreach (Type key in _services.Keys)
            {
                loaderHost.AddService(key, _services[key]);
            }
        }

        public void UnloadServices(IDesignerLoaderHost loaderHost)
        {
            foreach (Type key in _services.Keys)
            {
                loaderHost.RemoveService(key);
            }
        }

        public object GetService(Type serviceType)
        {
            object service;
            // For an unregistered type, TryGetValue leaves service null, so null is returned.
            _services.TryGetValue(serviceType, out service);
            if (service is ServiceCreatorCallback)
            {
                ServiceCreatorCallback serviceCreatorCallback = (ServiceCreatorCallback)service;
                service = serviceCreatorCallback(this, serviceType);
                // Caching the created object in place of the callback means the callback runs at
                // most once per type.
                _services[serviceType] = service;
            }
            return service;
        }

        public List<object> GetAllServices()
        {
            // Entries whose callback has not been requested yet are returned as the callback
            // delegate itself, not as the created service.
            List<object> lItems = new List<object>();
            foreach (object item in this._services.Values)
            {
                lItems.Add(item);
            }
            return lItems;
        }
        

        public void AddService(Type serviceType, object serviceInstance)
        {
            AddService(serviceType, serviceInstance, false);
        }

        public void RemoveService(Type serviceType)
        {
            RemoveService(serviceType, false);
        }

        public void AddService(Type serviceType, ServiceCreatorCallback callback)
        {
            AddService(serviceType, callback, false);
        }

        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
        {
            if (!_services.ContainsKey(serviceType))
            {
                _services.Add(serviceType, callback);
            }
        }

        public void AddService(Type serviceType, object serviceInstance, bool promote)
        {
            if (!_services.ContainsKey(serviceType))
            {
                _services.Add(serviceType, serviceInstance);
            }
        }

        public void RemoveService(Type serviceType, bool promote)
        {
            if (_services.ContainsKey(serviceType))
            {
                _services.Remove(serviceType);
            }
        }
    }
}

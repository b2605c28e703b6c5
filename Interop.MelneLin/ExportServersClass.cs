/*
 * Exposes the settings manager's current environment as a collection holding at most one export
 * server. Add and Item both ignore their arguments and return a wrapper cached in a Hashtable
 * keyed by the CurrentEnvironment object, creating it on first request. Every call made while the
 * same environment is current therefore returns the same ExportServerClass.
 */
using System;
using System.Collections;

namespace MelneLin
{
    [System.Reflection.DefaultMember("Item")]
    public class ExportServersClass : ExportServers, IExportServers
    {
        private SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager _environmentSettingsManager;
        /// <summary>
        /// Keyed by the environment object and not its name, so a different current environment
        /// gets its own wrapper, and an earlier wrapper is found again if its environment becomes
        /// current once more.
        /// </summary>
        private Hashtable _objectCache;

        public ExportServersClass(SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager environmentSettingsManager)
        {
            _objectCache = new Hashtable();
            _environmentSettingsManager = environmentSettingsManager;
        }

        #region ExportServers Members

        /// <summary>
        /// Name is not used; the result is the cached or newly created wrapper for whichever
        /// environment is current, exactly as Item returns.
        /// </summary>
        public virtual ExportServer Add(string Name)
        {
            ExportServerClass exportServerClass = null;

            if (_objectCache.ContainsKey(_environmentSettingsManager.CurrentEnvironment))
            {
                exportServerClass = _objectCache[_environmentSettingsManager.CurrentEnvironment] as ExportServerClass;
            }
            else
            {
                exportServerClass = new ExportServerClass(_environmentSettingsManager);
                _objectCache[_environmentSettingsManager.CurrentEnvironment] = exportServerClass;
            }
            return exportServerClass;
        }

        /// <summary>
        /// Index is not consulted, so any value, including an out-of-range position, yields the
        /// wrapper for the current environment.
        /// </summary>
        public virtual ExportServer Item(object Index)
        {
            ExportServerClass exportServerClass = null;

            if (_objectCache.ContainsKey(_environmentSettingsManager.CurrentEnvironment))
            {
                exportServerClass = _objectCache[_environmentSettingsManager.CurrentEnvironment] as ExportServerClass;
            }
            else
            {
                exportServerClass = new ExportServerClass(_environmentSettingsManager);
                _objectCache[_environmentSettingsManager.CurrentEnvironment] = exportServerClass;
            }
            return exportServerClass;
        }

        public virtual void Remove(object Index)
        {
            if (Index is string)
            {
                return;
            }
        }

        #endregion
        #region IExportServers Members

        /// <summary>
        /// 1 when a current environment exists, otherwise 0 (also without a settings manager),
        /// matching the single entry Item can return.
        /// </summary>
        public virtual int Count
        {
            get
            {
                if (_environmentSettingsManager == null || _environmentSettingsManager.CurrentEnvironment == null)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Each read returns a new parameterless PropertyTemplateClass, unlike ImportsClass, which
        /// keeps one instance.
        /// </summary>
        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                return new PropertyTemplateClass();
            }
            set
            {
                
            }
        }
        #endregion
    }
}

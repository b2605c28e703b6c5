/*
 * Presents the current environment of an environment settings manager as an export server. Name
 * reads and writes that environment's EnvironmentName, and StringTable builds a StringTableClass
 * over the same manager on first read and reuses it after that.
 */
using System;

namespace MelneLin
{
    public class ExportServerClass : ExportServer, IExportServer
    {
        private SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager _environmentSettingsManager;
        private StringTableClass _stringTable;

        public ExportServerClass()
        {
        }
        /// <summary>
        /// Only this internal constructor supplies the settings manager that Name, Server and
        /// StringTable all dereference.
        /// </summary>
        internal ExportServerClass(SourceCode.EnvironmentSettings.Client.EnvironmentSettingsManager environmentSettingsManager)
        {
            _environmentSettingsManager = environmentSettingsManager;
        }

        #region ExportServer Members

        public virtual string ConnectionString
        {
            get
            {
                return String.Empty;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Name and Server both go through CurrentEnvironment at call time, so switching the
        /// manager's current environment changes what this object reports without rebuilding it.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _environmentSettingsManager.CurrentEnvironment.EnvironmentName;
            }
            set
            {
                _environmentSettingsManager.CurrentEnvironment.EnvironmentName = value;
            }
        }

        public virtual string Server
        {
            get
            {
                return _environmentSettingsManager.CurrentEnvironment.EnvironmentName;
            }
            set
            {
                
            }
        }

        public virtual StringTable StringTable
        {
            get
            {
                // Created on first read and kept in the field, so later reads return the same
                // instance built over the manager passed at construction.
                if (_stringTable == null)
                {
                    _stringTable = new StringTableClass(_environmentSettingsManager);
                }
                return _stringTable;
            }
            set
            {
                
            }
        }

        public virtual bool WindowsAuthentication
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }
        #endregion
    }
}

/*
 * Defines a serializable workflow event item that holds three SolriVo values (domain, location and
 * SmartObject server) and carries them through saving, loading, cloning and build configuration
 * under the same string keys. During a build, PrepareConfigurationForBuild copies the values into
 * the extender configuration, References supplies three assembly paths under the configuration
 * folder, and PrepareCodeFiles loads code files from disk, named after the runtime type, when none
 * are registered. At design time, the SmartObject server value selects a SmartObject through the
 * provider. That SmartObject's input properties for the method named by a class-level attribute,
 * minus those already covered by the item's own properties, form the additional properties list.
 */
using System;
using System.Xml.Serialization;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using SourceCode.Workflow.Design.Common;
using SourceCode.Configuration;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    [Serializable]
    public class ActiveDirectoryEventItem : EventItem
    {
        /// <summary>
        /// These names are the keys for change notification, for saving and loading, and for the
        /// extender configuration, so renaming one changes the stored key and values saved under
        /// the old key will no longer be read back.
        /// </summary>
        public const string StrDomain = "Domain";
        public const string StrLocation = "Location";
        public const string StrSmartObjectServer = "SmartObjectServer";

        #region Constructor
        public ActiveDirectoryEventItem()
            : base()
        {
            // Non-null starting values give the getters, OnSave and Clone objects to work with
            // before anything is loaded or assigned.
            Extender = new CodeExtender();
            _domain = new SolriVo();
            _location = new SolriVo();
            _smartObjectServer = new SolriVo();
        }

        #endregion

        #region Public Properties

        private SolriVo _domain;
        public SolriVo Domain
        {
            get { return _domain; }
            set { this.OnNotifyPropertyChanged(StrDomain, ref _domain, value); }
        }

        private SolriVo _location;
        /// <summary>
        /// GetNonAdditionalPropertyNames reports this property as OrganizationalUnit, so the
        /// SmartObject input property of that name is left out of the additional properties.
        /// </summary>
        [SmartObjectProperty("OrganizationalUnit")]
        public SolriVo Location
        {
            get { return _location; }
            set { this.OnNotifyPropertyChanged(StrLocation, ref _location, value); }
        }

        private SolriVo _smartObjectServer;
        public SolriVo SmartObjectServer
        {
            get { return _smartObjectServer; }
            set { this.OnNotifyPropertyChanged(StrSmartObjectServer, ref _smartObjectServer, value); }
        }

        public EnvironmentSettingsManager EnvironmentSettingsManager { get; set; }

        private ISmartObjectServerProvider<IActiveDirectorySmartObject> _smartObjectServerProvider;

        public ISmartObjectServerProvider<IActiveDirectorySmartObject> SmartObjectServerProvider
        {
            // When nothing has been assigned, each get builds a new
            // ActiveDirectorySmartObjectProvider; that default is never stored in the field.
            get { return _smartObjectServerProvider ?? new ActiveDirectorySmartObjectProvider(); }
            set { _smartObjectServerProvider = value; }
        }

        /// <summary>
        /// Gets the Names of all the Properties that are defined by this class, and not by the SmartObject
        /// </summary>
        public IEnumerable<string> NonAdditionalPropertyNames
        {
            get
            {
                // Uses the runtime type, so public properties declared by a derived item also
                // count as non-additional.
                return GetNonAdditionalPropertyNames(GetType());
            }
        }

        public string SmartObjectMethodName
        {
            get
            {
                // Looks the attribute up on the runtime type, inherited declarations included, and
                // takes the first one; with none present, the empty name makes
                // GetAdditionalSmartObjectProperties return nothing.
                var result = GetType().GetCustomAttributes(typeof(SmartObjectMethodAttribute), true);
                return result.Length > 0 ? ((SmartObjectMethodAttribute)result[0]).Name : string.Empty;
            }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// saves the activedirectory event item to the serialization info content object.
        /// </summary>
        /// <param name="content"></param>
        protected override void OnSave(ISerializationInfo content)
        {
            content.SetPropertyIfNotEmpty(StrDomain, this.Domain);
            content.SetPropertyIfNotEmpty(StrLocation, this.Location);
            content.SetPropertyIfNotEmpty(StrSmartObjectServer, this.SmartObjectServer);
            // The item's own values are written before the base class adds its part, and OnLoad
            // reads them in the same order.
            base.OnSave(content);
        }

        /// <summary>
        /// Loads all the ActiveDirectoryEventItem's properties from a SerializationInfo object.
        /// </summary>
        /// <param name="content"></param>
        protected override void OnLoad(ISerializationInfo content)
        {
            content.ExcuteIfK2PropertyIsPresent(StrDomain, value => this.Domain = value);
            content.ExcuteIfK2PropertyIsPresent(StrLocation, value => this.Location = value);
            content.ExcuteIfK2PropertyIsPresent(StrSmartObjectServer, value => this.SmartObjectServer = value);
            base.OnLoad(content);
        }


        /// <summary>
        /// Preparing the configuration object for deployment
        /// Gets called from the AddTo method
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();

            // These run after the base preparation, so any entry the base step wrote under one of
            // these keys is replaced.
            Extender.Configuration[StrDomain] = Domain;
            Extender.Configuration[StrLocation] = Location;
            Extender.Configuration[StrSmartObjectServer] = SmartObjectServer;
        }


        #endregion
        #region Overrides
        /// <summary>
        /// Internal constants used by K2 build to put our assembly into
        /// the application configuration
        /// </summary>
        const string SmoClientDll = "SourceCode.SmartObjects.Client.dll";
        const string HostClientApiDll = "SourceCode.HostClientAPI.dll";
        const string ADCommonDll = "SourceCode.Workflow.Common.ActiveDirectory.dll";

        /// <summary>
        /// Adds the required references to build the Assembly.
        /// </summary>
        protected override string[] References
        {
            get
            {
                // Each path is combined with ConfigurationManager.ConfigurationFolder, so the
                // build looks for all three assemblies in that folder.
                return new[]
                {
                    Path.Combine(ConfigurationManager.ConfigurationFolder, SmoClientDll),
                    Path.Combine(ConfigurationManager.ConfigurationFolder, HostClientApiDll),
                    Path.Combine(ConfigurationManager.ConfigurationFolder, ADCommonDll)
                };
            }
        }



        #endregion
        #region Methods

        /// <summary>
        /// Adds the code files needed to build the dll to the extender of this instance.
        /// </summary>
        protected override void PrepareCodeFiles()
        {
            base.PrepareCodeFiles();

            // If there aren't any code files registered, resolve them from disk.
            if (Extender.CodeFiles.Count == 0)
            {
                // The resolver key joins a fixed prefix with the runtime type name, so an
                // ActiveDirectoryEventItem itself resolves
                // ActiveDirectory.ActiveDirectoryEventItem; the using block disposes the resolver
                // once its files are added.
                using (CodeFileResolver codeFileResolver = new CodeFileResolver(Extender, string.Format(@"ActiveDirectory.{0}", GetType().Name)))
                {
                    foreach (var cf in codeFileResolver.GetCodeFilesFromDisk())
                    {
                        Extender.CodeFiles.Add(cf);
                    }
                }
            }
        }


        /// <summary>
        /// Clones the base state, then gives the copy its own clones of the three values so it
        /// shares none of these value objects with this item; the final as-cast yields null when T
        /// is not compatible with ActiveDirectoryEventItem.
        /// </summary>
        public override T Clone<T>()
        {
            var cloned = base.Clone<ActiveDirectoryEventItem>();
            cloned.Domain = _domain.Clone<SolriVo>();
            cloned.Location = _location.Clone<SolriVo>();
            cloned.SmartObjectServer = _smartObjectServer.Clone<SolriVo>();
            return cloned as T;
        }

        /// <summary>
        /// Gets additional properties that can be set on the selected SO. These are not defined in the properties
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SmartProperty> GetAdditionalSmartObjectProperties()
        {
            // Returns an empty array unless a server value and a method name are both set.
            // Otherwise it asks the provider for the SmartObject chosen by the server's
            // design-time value, keeps the input properties whose names match no non-additional
            // name exactly, and sorts them by name. Where and OrderBy are deferred, so the filter
            // re-reads NonAdditionalPropertyNames by reflection for each candidate only when the
            // result is enumerated.
            if (SmartObjectServer != null && !string.IsNullOrEmpty(SmartObjectMethodName))
                return SmartObjectServerProvider.GetSmartObject(SmartObjectServer.DesignTimeValue).GetInputProperties(SmartObjectMethodName).Where(p => !NonAdditionalPropertyNames.Any(name => p.Name == name)).OrderBy(p => p.Name);
            else
                return new SmartProperty[] { };
        }

        /// <summary>
        /// Lists every public instance property of the type, inherited ones included. A property
        /// uses the Name of the first SmartObjectPropertyAttribute on it, or its own name when it
        /// has none; for ActiveDirectoryEventItem, Location yields OrganizationalUnit while Domain
        /// yields Domain.
        /// </summary>
        public static IEnumerable<string> GetNonAdditionalPropertyNames(Type type)
        {
            return from a in (
                                from property in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                                select new
                                {
                                    property,
                                    attributes = property.GetCustomAttributes(typeof(SmartObjectPropertyAttribute), false)
                                })
                   select new
                   {
                       a,
                       withAttribute = a.attributes.Count() > 0
                   } into x
                   select x.withAttribute ? (x.a.attributes[0] as SmartObjectPropertyAttribute).Name : x.a.property.Name;
        }

        public string GetServiceConfig()
        {
            // Returns empty when no server value is set; otherwise the SmartObject chosen by the
            // server's design-time value supplies the configuration string.
            return SmartObjectServer != null ? SmartObjectServerProvider.GetSmartObject(this.SmartObjectServer.DesignTimeValue).GetServiceConfig() : string.Empty;
        }

        #endregion
    }
}

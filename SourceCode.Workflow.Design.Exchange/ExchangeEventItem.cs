/*
 * Base event item that carries one SolriVo server value through the designer's save, load, build
 * and clone steps. On save the value is written under the StrSmartObjectServer key only when it is
 * not empty, and on load it is read back through the same key. Before a build it is placed into
 * the extender configuration under that key, and on clone it is deep-copied. References lists five
 * assembly paths, each joined to the configuration folder.
 */
namespace SourceCode.Workflow.Design.Exchange
{
    using System.IO;

    using SourceCode.EnvironmentSettings.Client;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.Common.Extensions;

    /// <summary>
    /// Subclasses such as ExportMailboxEventItem call these base steps from their own OnSave,
    /// OnLoad and PrepareConfigurationForBuild, so the server key is handled alongside their own
    /// keys.
    /// </summary>
    public class ExchangeEventItem : EventItem
    {
        #region Constant Fields
        /// <summary>
        /// SmartObject server property field name
        /// </summary>
        public const string StrSmartObjectServer = "SmartObjectServer";

        /// <summary>
        /// These are bare file names; References joins each one with
        /// ConfigurationManager.ConfigurationFolder.
        /// </summary>
        private const string SmoClientDll = "SourceCode.SmartObjects.Client.dll";
        private const string HostClientApiDll = "SourceCode.HostClientAPI.dll";
        private const string ExchangeServerSettingsDll = "SourceCode.Workflow.Design.Exchange.dll";
        private const string EnvironmentSettingsClientDll = "SourceCode.EnvironmentSettings.Client.dll";
        private const string ExchangeCommonDll = "SourceCode.Workflow.Common.Exchange.dll";
        
        #endregion

        #region Fields
        private SolriVo _smartObjectServer = new SolriVo();
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeEventItem"/> class.
        /// </summary>
        public ExchangeEventItem()
            : base()
        {
            // Each item gets its own CodeExtender, and PrepareConfigurationForBuild fills its
            // Configuration dictionary.
            this.Extender = new CodeExtender();
            this._smartObjectServer = new SolriVo();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the SmartObject server.
        /// </summary>
        /// <value>The SmartObject server.</value>
        public SolriVo SmartObjectServer
        {
            get { return this._smartObjectServer; }
            set
            {
                // Going through OnNotifyPropertyChanged raises the change under the
                // StrSmartObjectServer name. ExchangeEvent's Action setter uses this property to
                // carry the server value over to a newly created item.
                this.OnNotifyPropertyChanged(StrSmartObjectServer, ref this._smartObjectServer, value);
                
            }
        }
        /// <summary>
        /// Gets or sets the environment settings manager.
        /// </summary>
        /// <value>
        /// The environment settings manager.
        /// </value>
        public EnvironmentSettingsManager EnvironmentSettingsManager { get; set; }
        #endregion

        #region Protected Methods
        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            // When the value is empty, no key is written. OnLoad then finds no key and leaves the
            // SolriVo created by the constructor in place.
            content.SetPropertyIfNotEmpty(StrSmartObjectServer, this.SmartObjectServer);
            base.OnSave(content);
        }

        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            content.ExcuteIfK2PropertyIsPresent(StrSmartObjectServer, value => SmartObjectServer = value);

            base.OnLoad(content);
        }

        protected override void PrepareConfigurationForBuild()
        {
            // Base configuration is prepared first, so this key is added on top of whatever the
            // base put there.
            base.PrepareConfigurationForBuild();

            this.Extender.Configuration[StrSmartObjectServer] = this.SmartObjectServer;
        }
        #endregion

        /// <summary>
        ///   Gets the references.
        /// </summary>
        /// <value>The references.</value>
        protected override string[] References
        {
            get
            {
                
                // A new array is built on every read, so a caller that changes it does not affect
                // later reads.
                return new[] 
                             { 
                                 Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder,SmoClientDll),
                                 Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder,HostClientApiDll),
                                 Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder,ExchangeServerSettingsDll),
                                 Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder,EnvironmentSettingsClientDll),
                                 Path.Combine(Configuration.ConfigurationManager.ConfigurationFolder,ExchangeCommonDll),
                                
                             };


            }
        }
        public override T Clone<T>()
        {
            
            // The base clone is taken as ExchangeEventItem, and its server value is replaced with
            // a separate clone so the copy and the original don't share one SolriVo. The final as
            // T yields null when T is not compatible with the object built.
            var result = base.Clone<ExchangeEventItem>();
            result.SmartObjectServer = this._smartObjectServer.Clone<SolriVo>();
            return result as T;
        }
    }

    }

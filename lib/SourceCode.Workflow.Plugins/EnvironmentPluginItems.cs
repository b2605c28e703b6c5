using SourceCode.EnvironmentSettings.Client;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Plugins.ObjectBrowser;

namespace SourceCode.Workflow.Plugins.EnvironmentSettings
{
    /// <summary>
    /// Root node listing the fields of one field type of the current environment of the
    /// environment library (IEnvironmentLibraryService); each field becomes the node
    /// CreateNewFieldContainer makes for it.
    /// </summary>
    public abstract class EnvironmentPluginRoot : ObjectBrowserItem
    {
        protected EnvironmentPluginRoot(ObjectBrowserPlugin plugin, string fieldType)
            : base(plugin)
        {
            FieldType = fieldType;
        }

        /// <summary>Full name of the field class listed.</summary>
        public string FieldType { get; private set; }

        public abstract ObjectBrowserItem CreateNewFieldContainer(EnvironmentField field);

        protected override void OnLoadItems()
        {
            IEnvironmentLibraryService library = ObjectBrowserPlugin.GetService(typeof(IEnvironmentLibraryService)) as IEnvironmentLibraryService;
            EnvironmentInstance environment = library == null ? null : library.EnvironmentSettingsManager.CurrentEnvironment;
            if (environment == null)
                return;
            foreach (EnvironmentField field in environment.EnvironmentFields)
                if (field.GetType().ToString() == FieldType)
                    Items.Add(CreateNewFieldContainer(field));
        }
    }

    /// <summary>An object-browser plug-in listing fields of the environment library.</summary>
    public class EnvironmentPlugin : ObjectBrowserPlugin
    {
        /// <summary>
        /// The environment library changed: the plug-in's nodes are loaded again, now, or with
        /// the next context change when deferred.
        /// </summary>
        public void NotifyRefresh(bool deferred)
        {
            if (deferred)
                ResetPending = true;
            else
                Reset();
        }
    }

    /// <summary>A node standing for one environment field.</summary>
    public class EnvironmentPluginField : ObjectBrowserItem
    {
        public EnvironmentPluginField(ObjectBrowserPlugin plugin, EnvironmentField environmentField)
            : base(plugin)
        {
            EnvironmentFieldInstance = environmentField;
        }

        public EnvironmentField EnvironmentFieldInstance { get; private set; }
    }
}

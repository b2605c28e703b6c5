using System.Resources;

namespace SourceCode.EventBus.Scheduler.ClientAPI
{
    /// <summary>The client API's messages (Resource.resx).</summary>
    internal static class Resource
    {
        private static readonly ResourceManager _resourceManager = new ResourceManager("SourceCode.EventBus.Scheduler.ClientAPI.Resource", typeof(Resource).Assembly);

        /// <summary>Looks up a localized string similar to Please set properties for selected pattern.</summary>
        internal static string SetPatternProperties
        {
            get { return _resourceManager.GetString("SetPatternProperties"); }
        }
    }
}

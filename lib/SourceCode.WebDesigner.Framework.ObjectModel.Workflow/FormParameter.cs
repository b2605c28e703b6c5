using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;

namespace SourceCode.WebDesigner.Framework.ObjectModel.Workflow.Process.K2Process.Events.Client
{
    /// <summary>A parameter of a form that a client event passes when it opens the form.</summary>
    [Component]
    public class FormParameter
    {
        public FormParameter()
        {
        }

        public FormParameter(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                name = (string)jsonObject["name"];
                dataType = (string)jsonObject["dataType"];
                defaultValue = (string)jsonObject["defaultValue"];
            }
        }

        public string name { get; set; }
        public string dataType { get; set; }
        public string defaultValue { get; set; }
    }
}

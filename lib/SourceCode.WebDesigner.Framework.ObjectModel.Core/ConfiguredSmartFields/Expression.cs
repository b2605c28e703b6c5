using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;

namespace SourceCode.WebDesigner.Framework.ObjectModel.Core.ConfiguredSmartFields
{
    /// <summary>An expression configured in the designer, e.g. a folio, kept as its text.</summary>
    [Component]
    public class Expression
    {
        public Expression()
        {
        }

        public Expression(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                value = (string)jsonObject["value"];
            }
        }

        public string value { get; set; }
    }
}

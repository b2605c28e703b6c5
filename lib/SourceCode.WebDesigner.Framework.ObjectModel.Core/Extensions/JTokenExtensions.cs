using Newtonsoft.Json.Linq;

namespace SourceCode.WebDesigner.Framework.ObjectModel.Core.Extensions
{
    public static class JTokenExtensions
    {
        /// <summary>
        /// The positive integer held under <paramref name="key"/> of a JSON object ("$id" or "$ref"),
        /// or 0 when the token is not an object or carries no such number.
        /// </summary>
        public static int ComponentNumber(this JToken token, string key)
        {
            JValue value = (token as JObject)?[key] as JValue;
            return value != null && int.TryParse(value.ToString(), out int number) && number > 0 ? number : 0;
        }
    }
}

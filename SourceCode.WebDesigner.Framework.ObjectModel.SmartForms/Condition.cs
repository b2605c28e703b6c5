/*
 * Builds a condition record (an id, a title, a current-activity flag and an activity name) from a
 * JSON object read through dynamic member access. Any member missing from the JSON falls back to
 * the default value of the matching property's type, which is found by reflection.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Core.Deployment.Component()]
    public class Condition
    {
        public Condition()
        {
            InitializeComponent();
        }

        public Condition(Core.ComponentController controller, object parent, Newtonsoft.Json.Linq.JObject jsonObject)
        {
            if (!object.ReferenceEquals(jsonObject, null))
            {
                // When the member is absent, dynamic lookup yields null and the fallback applies.
                // A present token is converted to the property's type on assignment.
                id = ((dynamic)jsonObject).id != null ? ((dynamic)jsonObject).id : GetDefaultValue("id");
                title = ((dynamic)jsonObject).title != null ? ((dynamic)jsonObject).title : GetDefaultValue("title");
                isCurrentActivityContextCondition = ((dynamic)jsonObject).isCurrentActivityContextCondition != null ? ((dynamic)jsonObject).isCurrentActivityContextCondition : GetDefaultValue("isCurrentActivityContextCondition");
                currentActivityName = ((dynamic)jsonObject).currentActivityName != null ? ((dynamic)jsonObject).currentActivityName : GetDefaultValue("currentActivityName");
                // Returning here skips InitializeComponent, which runs only when no JSON object is
                // given.
                return;
            }

            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        private object GetDefaultValue(string propName)
        {
            // The name must match a public property exactly. For the bool property this gives
            // false, and for the string properties it gives null.
            var propType = this.GetType().GetProperty(propName).PropertyType;
            if (propType.IsValueType)
            {
                return Activator.CreateInstance(propType);
            }
            else
            {
                return null;
            }
        }

        public string id
        { get; set; }

        public string title
        { get; set; }

        public bool isCurrentActivityContextCondition
        { get; set; }
        
        public string currentActivityName
        { get; set; }
    }
}

using System.Collections.Generic;
using System.Xml.Serialization;

namespace SourceCode.MelneLin.Common
{
    /// <summary>
    /// Base of the ribbon definition items: the events of the item and the method each is
    /// handled by, read from Events/Event elements.
    /// </summary>
    public class EventBase
    {
        private List<ControlEventHandler> _events;

        [XmlArray("Events", Namespace = "http://schemas.example/bp/schema/ribbon.xsd")]
        [XmlArrayItem("Event", Namespace = "http://schemas.example/bp/schema/ribbon.xsd")]
        public List<ControlEventHandler> Events
        {
            get
            {
                if (_events == null)
                    _events = new List<ControlEventHandler>();
                return _events;
            }
        }
    }
}

/*
 * Describes one event binding for XML serialization, with the event name stored as the name
 * attribute and the handler method as the method attribute.
 */
using System.Xml.Serialization;

namespace SourceCode.MelneLin.Common
{
    public class ControlEventHandler
    {
        private string _eventName;
        private string _handlerMethod;

        [XmlAttribute("name")]
        public string EventName { get { return _eventName; } set { _eventName = value; } }
        [XmlAttribute("method")]
        public string HandlerMethod { get { return _handlerMethod; } set { _handlerMethod = value; } }
    }
}

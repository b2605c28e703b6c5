/*
 * Shared state for writing one XML configuration. It holds an XmlWriter over an in-memory buffer
 * and a map that gives each distinct instance name a number in the order names are first seen.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class XmlGenerationContext
    {
        public XmlWriter Writer { get; private set; }

        private Dictionary<string, int> _instances;
        private int _instanceCounter;
        private StringBuilder _result;

        public XmlGenerationContext()
        {
            _instances = new Dictionary<string, int>();
            _result = new StringBuilder();
            Writer = XmlWriter.Create(_result);
        }

        /// <summary>
        /// Numbers start at 0. Example: the names a, b, a return 0, 1, 0, and InstanceCount is then
        /// 2. A null name throws from the dictionary.
        /// </summary>
        public int GetInstance(string instanceName)
        {
            int result;
            if (!_instances.TryGetValue(instanceName, out result))
            {
                _instances.Add(instanceName, result = _instanceCounter++);
            }
            return result;
        }

        public int InstanceCount
        {
            get { return _instances.Count; }
        }

        /// <summary>
        /// Flushes first, so buffered output reaches the string builder before it is read.
        /// </summary>
        public string Result
        {
            get
            {
                Writer.Flush();
                return _result.ToString();
            }
        }
    }
}

/*
 * Read-only model of a destination queue holding a data string and a property template, plus a
 * plain collection type for several queues.
 */
using System;

namespace MelneLinFileReader
{
    public partial class DestinationQueue : Super
    {
        private String m_Data;
        PropertyTemplate m_PropertyTemplate;

        public String Data
        { get { return m_Data; } }
        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
    }

    public class DestinationQueues : SuperCollection<DestinationQueue>
    {
        public DestinationQueues()
        {
        }
    }
}

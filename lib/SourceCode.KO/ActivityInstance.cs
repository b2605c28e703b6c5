using System.Collections.Generic;

namespace SourceCode.KO
{
    /// <summary>
    /// An activity of a process instance and the destinations (users) it was sent to.
    /// </summary>
    public class ActivityInstance
    {
        public List<ActivityInstanceDestination> Destinations { get; } = new List<ActivityInstanceDestination>();
    }

    /// <summary>
    /// One destination of an activity instance: the user the work is for.
    /// </summary>
    public class ActivityInstanceDestination
    {
        public User User { get; set; }

        /// <summary>The activity data fields of this destination's slot.</summary>
        public DataFields DataFields { get; } = new DataFields();

        /// <summary>The activity XML fields of this destination's slot.</summary>
        public XmlFields XmlFields { get; } = new XmlFields();
    }
}

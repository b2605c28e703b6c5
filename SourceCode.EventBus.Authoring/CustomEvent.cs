namespace SourceCode.EventBus.Authoring
{
    using System;
    using System.Collections.Generic;


    ///<summary>
    ///Custom Event object
    ///</summary>
    [Serializable]
    public class CustomEvent
    {
        /// <summary>
        /// Plain data holder with no validation; every field can be set to any value, including
        /// null lists, through its property setters.
        /// </summary>
        private int _id;
        private string _name;
        private string _description;
        /// <summary>
        /// Stays Guid.Empty unless set through EventGuid, since neither constructor assigns it.
        /// </summary>
        private Guid _eventGuid = Guid.Empty;
        /// <summary>
        /// Neither constructor sets the system ID, so it is null until assigned.
        /// </summary>
        private string _systemID;
        private string _eventIdentifier;
        private string _eventData;
        private List<PolicyMapping> _conditionalPolicyMappings;
        private List<PolicyMapping> _actionPolicyMappings;
        private int _eventTypeID;
        private bool _disabled;
        /// <summary>
        /// Repair and ExternalOwned start true for every new instance, whichever constructor runs;
        /// Disabled starts false.
        /// </summary>
        private bool _repair = true;
        private bool _externalOwned = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomEvent"/> class.
        /// </summary>
        public CustomEvent()
        {
            // Both lists are created here so callers can add mappings straight away without a null
            // check.
            _conditionalPolicyMappings = new List<PolicyMapping>();
            _actionPolicyMappings = new List<PolicyMapping>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomEvent"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="eventIdentifier">The event identifier.</param>
        /// <param name="eventData">The event data.</param>
        /// <param name="eventTypeID">The event type ID.</param>
        public CustomEvent(int id, string name, string description, string eventIdentifier, string eventData, int eventTypeID)
        {
            _id = id;
            _name = name;
            _description = description;
            _eventIdentifier = eventIdentifier;
            _eventData = eventData;
            _eventTypeID = eventTypeID;
            // The parameterized constructor also creates both lists, so either constructor yields
            // non-null, empty mapping lists.
            _conditionalPolicyMappings = new List<PolicyMapping>();
            _actionPolicyMappings = new List<PolicyMapping>();
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        
        /// <summary>
        /// Gets or sets the event GUID.
        /// </summary>
        /// <value>The event GUID.</value>
        public Guid EventGuid
        {
            get { return _eventGuid; }
            set { _eventGuid = value; }
        }

        /// <summary>
        /// Gets or sets the system ID.
        /// </summary>
        /// <value>The system ID.</value>
        public string SystemID
        {
            get { return _systemID; }
            set { _systemID = value; }
        }

        /// <summary>
        /// Gets or sets the event identifier.
        /// </summary>
        /// <value>The event identifier.</value>
        public string EventIdentifier
        {
            get { return _eventIdentifier; }
            set { _eventIdentifier = value; }
        }

        /// <summary>
        /// Gets or sets the event data.
        /// </summary>
        /// <value>The event data.</value>
        public string EventData
        {
            get { return _eventData; }
            set { _eventData = value; }
        }

        /// <summary>
        /// Gets or sets the conditional policy mappings.
        /// </summary>
        /// <value>The conditional policy mappings.</value>
        public List<PolicyMapping> ConditionalPolicyMappings
        {
            // Returns the live list, not a copy; changes made through it change this event.
            get { return _conditionalPolicyMappings; }
            // Accepts null, which undoes the non-null guarantee the constructors give.
            set { _conditionalPolicyMappings = value; }
        }

        /// <summary>
        /// Gets or sets the action policy mappings.
        /// </summary>
        /// <value>The action policy mappings.</value>
        public List<PolicyMapping> ActionPolicyMappings
        {
            get { return _actionPolicyMappings; }
            set { _actionPolicyMappings = value; }
        }

        /// <summary>
        /// Gets or sets the event type ID.
        /// </summary>
        /// <value>The event type ID.</value>
        public int EventTypeID
        {
            get { return _eventTypeID; }
            set { _eventTypeID = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the event is disabled.
        /// </summary>
        /// <value><c>true</c> if disabled; otherwise, <c>false</c>.</value>
        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [repair].
        /// </summary>
        /// <value><c>true</c> if [repair]; otherwise, <c>false</c>.</value>
        public bool Repair
        {
            get { return _repair; }
            set { _repair = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [external owned].
        /// </summary>
        /// <value><c>true</c> if [external owned]; otherwise, <c>false</c>.</value>
        public bool ExternalOwned
        {
            get { return _externalOwned; }
            set { _externalOwned = value; }
        }
    }
}

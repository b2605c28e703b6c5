namespace SourceCode.EventBus.Authoring
{
    using System;


    /// <summary>
    /// Names a workflow task item by folder, process, activity and event; Add chooses between
    /// adding and removing it.
    /// </summary>
    [Serializable]
    public class WorklistItemIdentifier
    {
        private string _processServerFolderPath;
        private string _processName;
        private string _activityName;
        private string _eventName;
        private string _data;
        /// <summary>
        /// False after the parameterless constructor, so such an instance means remove until Add is
        /// set.
        /// </summary>
        private bool _add;
        private PolicyMapping _mailPolicyMapping;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorklistItemIdentifier"/> class.
        /// </summary>
        public WorklistItemIdentifier()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorklistItemIdentifier"/> class.
        /// </summary>
        /// <param name="processServerFolderPath">The process server folder path.</param>
        /// <param name="processName">Name of the process.</param>
        /// <param name="activityName">Name of the activity.</param>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="add">if set to <c>true</c> [add].</param>
        public WorklistItemIdentifier(string processServerFolderPath, string processName, string activityName, string eventName, bool add)
            : this(processServerFolderPath, processName, activityName, eventName, "", add)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorklistItemIdentifier"/> class.
        /// </summary>
        /// <param name="processServerFolderPath">The process server folder path.</param>
        /// <param name="processName">Name of the process.</param>
        /// <param name="activityName">Name of the activity.</param>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="mailPolicyMapping">The mail policy mapping.</param>
        public WorklistItemIdentifier(string processServerFolderPath, string processName, string activityName, string eventName, PolicyMapping mailPolicyMapping)
        {
            _processServerFolderPath = processServerFolderPath;
            _processName = processName;
            _activityName = activityName;
            _eventName = eventName;
            // A mail mapping always means add: this constructor forces Add to true and Data to "".
            _add = true;
            _data = "";
            _mailPolicyMapping = mailPolicyMapping;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorklistItemIdentifier"/> class.
        /// </summary>
        /// <param name="processServerFolderPath">The process server folder path.</param>
        /// <param name="processName">Name of the process.</param>
        /// <param name="activityName">Name of the activity.</param>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="data">The data.</param>
        /// <param name="add">if set to <c>true</c> [add].</param>
        public WorklistItemIdentifier(string processServerFolderPath, string processName, string activityName, string eventName, string data, bool add)
        {
            _processServerFolderPath = processServerFolderPath;
            _processName = processName;
            _activityName = activityName;
            _eventName = eventName;
            _data = data;
            _add = add;
            // Explicit null: the data-and-add constructors never carry a mail mapping.
            _mailPolicyMapping = null;
        }

        /// <summary>
        /// Gets or sets the process server folder path.
        /// </summary>
        /// <value>The process server folder path.</value>
        public string ProcessServerFolderPath
        {
            get { return _processServerFolderPath; }
            set { _processServerFolderPath = value; }
        }

        /// <summary>
        /// Gets or sets the name of the process.
        /// </summary>
        /// <value>The name of the process.</value>
        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the activity.
        /// </summary>
        /// <value>The name of the activity.</value>
        public string ActivityName
        {
            get { return _activityName; }
            set { _activityName = value; }
        }
        
        /// <summary>
        /// Gets or sets the name of the event.
        /// </summary>
        /// <value>The name of the event.</value>
        public string EventName
        {
            get { return _eventName; }
            set { _eventName = value; }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="WorklistItemIdentifier"/> is add.
        /// </summary>
        /// <value><c>true</c> if add; otherwise, <c>false</c>.</value>
        public bool Add
        {
            get { return _add; }
            set { _add = value; }
        }

        /// <summary>
        /// Gets or sets the mail policy mapping.
        /// </summary>
        /// <value>The mail policy mapping.</value>
        public PolicyMapping MailPolicyMapping
        {
            // Null unless it was set by the mail constructor or through this setter.
            get { return _mailPolicyMapping; }
            set { _mailPolicyMapping = value; }
        }
    }
}

namespace SourceCode.KO
{
    /// <summary>
    /// A running process instance as seen by process code.
    /// </summary>
    public class ProcessInstance
    {
        /// <summary>
        /// The user who started the instance.
        /// </summary>
        public User Originator { get; set; }
    }
}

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

        /// <summary>The instance's description, set when it starts and changeable while it runs.</summary>
        public string Folio { get; set; }

        /// <summary>The process data fields of the instance.</summary>
        public DataFields DataFields { get; } = new DataFields();

        /// <summary>The process XML fields of the instance.</summary>
        public XmlFields XmlFields { get; } = new XmlFields();
    }
}

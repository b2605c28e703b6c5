namespace SourceCode.KO
{
    /// <summary>
    /// A user as the workflow server hands it to process code: a security label and the name
    /// within it. The fully qualified name carries the label ("LABEL:DOMAIN\name") until
    /// SetFQNFormat switches it off.
    /// </summary>
    public class User
    {
        private bool _appendLabel = true;

        public User(string label, string name)
        {
            Label = label;
            Name = name;
        }

        public string Label { get; }

        public string Name { get; }

        public string FQN
        {
            get { return _appendLabel && !string.IsNullOrEmpty(Label) ? Label + ":" + Name : Name; }
        }

        /// <summary>
        /// Chooses whether FQN is written with the label (true) or as the bare name (false).
        /// </summary>
        public void SetFQNFormat(bool appendLabel)
        {
            _appendLabel = appendLabel;
        }
    }
}

using System.Collections.ObjectModel;
using System.IO;

namespace SourceCode.KO
{
    /// <summary>
    /// The files attached to a process instance.
    /// </summary>
    public class WorkflowAttachments : Collection<WorkflowAttachment>
    {
    }

    /// <summary>
    /// One attached file: its name and content.
    /// </summary>
    public class WorkflowAttachment
    {
        private readonly byte[] _content;

        public WorkflowAttachment(string fileName, byte[] content)
        {
            FileName = fileName;
            _content = content;
        }

        public string FileName { get; }

        /// <summary>
        /// A new stream over the file's content each call; null when the attachment has none.
        /// </summary>
        public Stream GetFile()
        {
            return _content == null ? null : new MemoryStream(_content, false);
        }
    }
}

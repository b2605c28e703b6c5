/*
 * Collection of ProcessFolder items, used for a folder's child folders.
 */
namespace MelneLinFileReader
{
    public class ProcessFolders : SuperCollection<ProcessFolder>
    {
        public ProcessFolders()
        {
        }
    }
}

/*
 * Collection of Import entries that builds its own property template as soon as it is constructed.
 */
namespace MelneLinFileReader
{
    public partial class Imports  : SuperCollection<Import>
    {
        PropertyTemplate m_PropertyTemplate;

        public Imports()
        {
            m_PropertyTemplate = new PropertyTemplate();
        }

        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
    }
}

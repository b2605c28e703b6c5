/*
 * Collects XmlField items and carries one PropertyTemplate for the whole set, created empty at
 * construction.
 */
namespace MelneLinFileReader
{
    public partial class XmlFields : SuperCollection<XmlField>
    {
        private PropertyTemplate m_PropertyTemplate = new PropertyTemplate();

        public PropertyTemplate PropertyTemplate
        {
            get
            {
                return this.m_PropertyTemplate;
            }
        }
    }
}

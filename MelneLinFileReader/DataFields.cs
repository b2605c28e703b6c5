/*
 * Collects DataField items and carries one PropertyTemplate for the whole set, created empty at
 * construction.
 */
namespace MelneLinFileReader
{
    public partial class DataFields : SuperCollection<DataField>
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

/*
 * Assembly-internal collection of ObjectField items that also carries one PropertyTemplate,
 * created empty at construction.
 */
namespace MelneLinFileReader
{
    internal partial class ObjectFields : SuperCollection<ObjectField>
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

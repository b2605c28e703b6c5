/*
 * Read-only model of an assembly reference, with its full name and a flag for whether it comes
 * from the global assembly cache. References is the collection a Project exposes, and it creates
 * its template when constructed.
 */
using System;

namespace MelneLinFileReader
{
    public partial class Reference : Super
    {
        private Boolean m_GlobalAssemblyCache;
        private String m_FullName;

        public Boolean GlobalAssemblyCache
        { get { return m_GlobalAssemblyCache; } }
        public String FullName
        { get { return m_FullName; } }
    }

    public partial class References : SuperCollection<Reference>
    {
        PropertyTemplate m_PropertyTemplate;

        public References()
        {
            m_PropertyTemplate = new PropertyTemplate();
        }

        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
    }
}

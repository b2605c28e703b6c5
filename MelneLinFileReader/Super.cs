/*
 * Base for named items, holding a read-only Name plus an ID and file version set within the
 * assembly.
 */
namespace MelneLinFileReader
{
    public partial class Super
    {
        internal int m_ID;
        internal int m_FileVersion;
        protected string m_Name;

        public Super()
        {
        }

        public string Name
        {
            get
            {
                return this.m_Name;
            }
        }
    }
}

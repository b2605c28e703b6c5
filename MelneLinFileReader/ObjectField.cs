namespace MelneLinFileReader
{
    /// <summary>
    /// Object field of a process or activity, with the flags of the other fields; internal, like
    /// its collection.
    /// </summary>
    internal class ObjectField : Super
    {
        private string m_MetaData;
        private bool m_Hidden;
        private bool m_Audit;
        private bool m_OnDemand;

        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_MetaData = ar->ReadString();
            m_Hidden = ar->ReadBool();
            m_Audit = ar->ReadBool();
            m_OnDemand = ar->ReadBool();
        }
    }
}

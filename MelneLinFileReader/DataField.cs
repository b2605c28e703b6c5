/*
 * Holds one data field's type number, value, metadata and its hidden, audit and on-demand flags,
 * all read-only; Name and ID come from Super.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Runtime.InteropServices;

    public partial class DataField : Super
    {
        private int m_Type;
        /// <summary>
        /// Stored as object, so a value-type value arrives boxed and callers must cast it
        /// themselves.
        /// </summary>
        private object m_Value;
        private string m_MetaData;
        private bool m_Hidden;
        private bool m_Audit;
        private bool m_OnDemand;

        public int Type
        {
            get
            {
                return this.m_Type;
            }
        }

        public string MetaData
        {
            get
            {
                return this.m_MetaData;
            }
        }

        public object Value
        {
            get
            {
                return this.m_Value;
            }
        }

        public bool Hidden
        {
            // Each flag getter marshals its bool as one byte for interop callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Hidden;
            }
        }

        public bool Audit
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_Audit;
            }
        }

        public bool OnDemand
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_OnDemand;
            }
        }
    }
}

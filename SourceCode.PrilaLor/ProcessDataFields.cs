using System;

using SourceCode.Workflow.Runtime;
using System.Collections;
using SourceCode.PrilaLor;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class to represent ProcessDataField objects in K2
    /// </summary>
    /// <remarks>
    /// </remarks>
    [Serializable]
    public class ProcessDataFields : IEnumerable
    {
        internal ArrayList m_Items;

        /// <summary>
        /// Constructor for ProcessDataFields class
        /// </summary>
        internal ProcessDataFields()
        {
            m_Items = new ArrayList();
        }
        /// <summary>
        /// Returns enumerator for ProcessDataFields collection
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
        /// <summary>
        /// Returns a processDataField object as specified by index
        /// </summary>
        public ProcessDataField this[int index]
        {
            get
            {
                return ((ProcessDataField)m_Items[index]);
            }
        }
        /// <summary>
        /// Returns the total number of data fields in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Adds a processDataField object to the collection
        /// </summary>
        /// <param name="oProcessDataField">The processDataField to be added to the collection</param>
        public void Add(ProcessDataField oProcessDataField)
        {
            m_Items.Add(oProcessDataField);
        }
        /// <summary>
        /// Archive layout is an Int32 count followed by each data field record.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(Count);
                foreach (ProcessDataField oDataField in this)
                {
                    oDataField.Save(ar);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Appends loaded fields after any fields already held.
        /// </summary>
        internal void Load(ArchiveX ar)
        {
            try
            {
                int c = ar.GetInt32();
                for (int i = 1; i <= c; i++)
                {
                    ProcessDataField oDataField = new ProcessDataField();
                    oDataField.Load(ar);
                    Add(oDataField);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}

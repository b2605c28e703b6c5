using System;

using SourceCode.Workflow.Runtime;
using System.Collections;
using SourceCode.PrilaLor;
namespace SourceCode.PrilaLor
{
    /// <summary>
    /// Class to represent Group objects in K2
    /// </summary>
    /// <remarks>
    /// </remarks>
    [Serializable]
    public class Groups : IEnumerable
    {
        internal ArrayList m_Items;

        /// <summary>
        /// Constructor for Groups class
        /// </summary>
        public Groups()
        {
            m_Items = new ArrayList();
        }
        /// <summary>
        /// Returns enumerator for groups collection
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
        /// <summary>
        /// Returns a group object as specified by index
        /// </summary>
        public Group this[int index]
        {
            get
            {
                return ((Group)m_Items[index]);
            }
        }
        /// <summary>
        /// Returns the total number of groups in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Adds a group object to the collection
        /// </summary>
        /// <param name="oGroup">The group to be added to the collection</param>
        /// <remarks>
        /// This method is normally called by the K2 API.  Groups objects are received from the Group
        /// collection returned from the following methods:<br/>
        /// K2Manager.GetGroups(omitDistributionLists,nameFilter1,nameFilter2,nameFilter3)
        /// </remarks>
        public void Add(Group oGroup)
        {
            m_Items.Add(oGroup);
        }
        /// <summary>
        /// Archive layout is an Int32 count followed by each group's own record, in enumeration
        /// order.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(Count);
                foreach (Group oGroup in this)
                {
                    oGroup.Save(ar);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Appends to the existing items rather than replacing them, so loading twice into one
        /// instance duplicates groups.
        /// </summary>
        internal void Load(ArchiveX ar)
        {
            try
            {
                int c = ar.GetInt32();
                // A count of zero or less adds nothing.
                for (int i = 1; i <= c; i++)
                {
                    Group oGroup = new Group();
                    oGroup.Load(ar);
                    Add(oGroup);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}

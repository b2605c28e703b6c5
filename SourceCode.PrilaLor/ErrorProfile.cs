/*
 * Describes an error profile: an ID and name, a process set, an optional from date and to date
 * each with its own on/off flag, and flags that choose which kinds of rule, event code and IPC
 * errors to include. A profile writes its eighteen fields to an ArchiveX stream in one fixed order
 * and reads them back in that order. There is no version test, so Save and Load must stay in step.
 * The collection class keeps profiles in a list and removes them by ID. It writes an Int32 count
 * before the profiles, and its Load reads that count back to rebuild that many profiles.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    /// <summary>
    /// To set the rule type checks and to view data.
    /// </summary>
    /// <example>
    ///   <para>The following example shows how to create a new <c>ErrorProfile</c>, for use in rules that check datescriteria/rule types to ensure they are passed in required format. </para>
    ///   <code>
    /// <![CDATA[
    /// 
    /// K2Manager oCon = new K2Manager();
    /// K2Connection = oCon.CreateConnection(Server);
    /// 
    /// oErrorProfile = oCon.CreateErrorProfile("TestProfile6", (long)2);
    /// oErrorProfile.UseFromDate = true;
    /// oErrorProfile.UseToDate = false;
    /// oErrorProfile.FromDate = DateTime.Now.AddDays(-5);
    /// oErrorProfile.UseLineRuleErrors = true;
    /// oErrorProfile.UsePrecedingRuleErrors = true;
    /// oErrorProfile.UseStartRuleErrors = true;
    /// oErrorProfile.UseDestinationRuleErrors = true;
    /// oErrorProfile.UseSucceedingRuleErrors = true;
    /// oErrorProfile.UseServerEventCodeErrors = true;
    /// oErrorProfile.UseClientEventCodeErrors = true;
    /// 
    /// long ErrorProfileId;
    /// ErrorProfileId = oCon.SaveErrorProfile(oErrorProfile);    
    /// 
    /// ]]>
    ///   </code>
    /// </example>
    public class ErrorProfile
    {

        private long m_ID;
        private string m_Name;
        private long m_ProcessSetID;
        private string m_ProcessSetName;
        private bool m_UseFromDate;
        private DateTime m_FromDate;
        private bool m_UseToDate;
        private DateTime m_ToDate;
        private bool m_UseLineRuleErrors;
        private bool m_UsePrecedingRuleErrors;
        private bool m_UseStartRuleErrors;
        private bool m_UseDestinationRuleErrors;
        private bool m_UseSucceedingRuleErrors;
        private bool m_UseEscalationRuleErrors;
        private bool m_UseEscalationActionErrors;
        private bool m_UseServerEventCodeErrors;
        private bool m_UseClientEventCodeErrors;
        private bool m_UseIPCErrors;

        /// <summary>
        /// A new profile has ID 0 and an empty process set name. Name stays null, both dates are
        /// DateTime.MinValue and every flag is false.
        /// </summary>
        public ErrorProfile()
        {
            m_ID = 0;
            m_ProcessSetName = "";
        }

        public long ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public long ProcessSetID
        {
            get { return m_ProcessSetID; }
            set { m_ProcessSetID = value; }
        }

        public string ProcessSetName
        {
            get { return m_ProcessSetName; }
            set { m_ProcessSetName = value; }
        }

        /// <summary>
        /// The flag and FromDate are stored separately, and Save writes the date even when the flag
        /// is false, so clearing the flag does not discard the date; ToDate works the same way.
        /// </summary>
        public bool UseFromDate
        {
            get { return m_UseFromDate; }
            set { m_UseFromDate = value; }
        }


        public DateTime FromDate
        {
            get { return m_FromDate; }
            set { m_FromDate = value; }
        }

        public bool UseToDate
        {
            get { return m_UseToDate; }
            set { m_UseToDate = value; }
        }

        public DateTime ToDate
        {
            get { return m_ToDate; }
            set { m_ToDate = value; }
        }

        public bool UseLineRuleErrors
        {
            get { return m_UseLineRuleErrors; }
            set { m_UseLineRuleErrors = value; }
        }

        public bool UsePrecedingRuleErrors
        {
            get { return m_UsePrecedingRuleErrors; }
            set { m_UsePrecedingRuleErrors = value; }
        }

        public bool UseStartRuleErrors
        {
            get { return m_UseStartRuleErrors; }
            set { m_UseStartRuleErrors = value; }
        }

        public bool UseDestinationRuleErrors
        {
            get { return m_UseDestinationRuleErrors; }
            set { m_UseDestinationRuleErrors = value; }
        }

        public bool UseSucceedingRuleErrors
        {
            get { return m_UseSucceedingRuleErrors; }
            set { m_UseSucceedingRuleErrors = value; }
        }


        public bool UseEscalationRuleErrors
        {
            get { return m_UseEscalationRuleErrors; }
            set { m_UseEscalationRuleErrors = value; }
        }

        public bool UseEscalationActionErrors
        {
            get { return m_UseEscalationActionErrors; }
            set { m_UseEscalationActionErrors = value; }
        }

        public bool UseServerEventCodeErrors
        {
            get { return m_UseServerEventCodeErrors; }
            set { m_UseServerEventCodeErrors = value; }
        }

        public bool UseClientEventCodeErrors
        {
            get { return m_UseClientEventCodeErrors; }
            set { m_UseClientEventCodeErrors = value; }
        }

        public bool UseIPCErrors
        {
            get { return m_UseIPCErrors; }
            set { m_UseIPCErrors = value; }
        }

        /// <summary>
        /// Writes 18 values: the ID, the name, the process set ID and name, each date flag followed
        /// by its date, then the ten error-type flags. Unlike the collection methods there is no
        /// try block, so archive errors reach the caller unchanged.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            // IMPORTANT: For the sake of (legacy) K2ClientAPI compatibility, in which (internal) read, and write is ALWAYS V4.
            {
                ar.AddInt64(m_ID);
                ar.AddString(m_Name);
                ar.AddInt64(m_ProcessSetID);
                ar.AddString(m_ProcessSetName);
                ar.AddBool(m_UseFromDate);
                ar.AddDateTime(m_FromDate);
                ar.AddBool(m_UseToDate);
                ar.AddDateTime(m_ToDate);
                ar.AddBool(m_UseLineRuleErrors);
                ar.AddBool(m_UsePrecedingRuleErrors);
                ar.AddBool(m_UseStartRuleErrors);
                ar.AddBool(m_UseDestinationRuleErrors);
                ar.AddBool(m_UseSucceedingRuleErrors);
                ar.AddBool(m_UseEscalationRuleErrors);
                ar.AddBool(m_UseEscalationActionErrors);
                ar.AddBool(m_UseServerEventCodeErrors);
                ar.AddBool(m_UseClientEventCodeErrors);
                ar.AddBool(m_UseIPCErrors);
            }
        }

        /// <summary>
        /// Reads in exactly the order Save writes. Moving a field in one method without the other
        /// shifts every later value by one position.
        /// </summary>
        internal void Load(ArchiveX ar)
        {
            this.m_ID = ar.GetInt64();
            this.m_Name = ar.GetString();
            this.m_ProcessSetID = ar.GetInt64();
            this.m_ProcessSetName = ar.GetString();
            this.m_UseFromDate = ar.GetBool();
            this.m_FromDate = ar.GetDateTime();
            this.m_UseToDate = ar.GetBool();
            this.m_ToDate = ar.GetDateTime();
            this.m_UseLineRuleErrors = ar.GetBool();
            this.m_UsePrecedingRuleErrors = ar.GetBool();
            this.m_UseStartRuleErrors = ar.GetBool();
            this.m_UseDestinationRuleErrors = ar.GetBool();
            this.m_UseSucceedingRuleErrors = ar.GetBool();
            this.m_UseEscalationRuleErrors = ar.GetBool();
            this.m_UseEscalationActionErrors = ar.GetBool();
            this.m_UseServerEventCodeErrors = ar.GetBool();
            this.m_UseClientEventCodeErrors = ar.GetBool();
            this.m_UseIPCErrors = ar.GetBool();
        }
    }

    ///<summary>
    ///    <para>
    ///        This class stores the ErrorProfiles data.
    ///    </para>
    ///</summary>
    [Serializable()]
    public class ErrorProfiles : System.Collections.IEnumerable
    {
        /// <summary>
        /// Remove replaces this list as a whole, so code that holds this reference keeps the old
        /// list after a removal.
        /// </summary>
        internal ArrayList m_Items;

        /// <summary>
        /// Internal, so only this assembly creates the collection.
        /// </summary>
        internal ErrorProfiles()
        {
            m_Items = new ArrayList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        /// <summary>
        /// Builds a new list of every profile whose ID differs from ErrorProfileID, keeping their
        /// order. Every profile with that ID is removed, and an ID that is not present leaves the
        /// contents unchanged.
        /// </summary>
        public void Remove(long ErrorProfileID)
        {
            ErrorProfile oErrP;
            ArrayList ItemsTmp = new ArrayList();

            foreach (ErrorProfile oErrP1 in m_Items)
            {
                oErrP = oErrP1;
                if (ErrorProfileID != oErrP.ID)
                {
                    ItemsTmp.Add(oErrP);
                }
            }

            // The old list is swapped out rather than edited, so an enumerator taken before the
            // call keeps walking the old list and does not throw for a changed collection.
            m_Items = ItemsTmp;
            ItemsTmp = null;
        }

        ///<summary>
        /// This method is the index of ErrorProfile in ErrorProfiles
        ///</summary>
        public ErrorProfile this[int index]
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count-1, and
            // InvalidCastException for an entry that is not an ErrorProfile.
            get { return (ErrorProfile)m_Items[index]; }
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        ///<summary>
        /// This method is to Add the ErrorProfile based on the index.
        ///</summary>
        public void Add(ErrorProfile oErrorProfile)
        {
            m_Items.Add(oErrorProfile);
        }

        internal void Save(ArchiveX ar)
        {
            try
            {
                // Writes the count first, then each profile's 18 values; Load reads the count back
                // as Int32 to match.
                ar.AddInt32(Count);
                foreach (ErrorProfile m in this)
                {
                    m.Save(ar);
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are lost.
                throw (new Exception(ex.Message));
            }
        }

        internal void Load(ArchiveX ar)
        {
            try
            {
                long iCount = ar.GetInt32();

                long i;
                // Creates one profile per counted entry and appends it, so existing profiles stay
                // in front; a count of zero or less adds none.
                for (i = 1; i <= iCount; i++)
                {
                    ErrorProfile profile = new ErrorProfile();
                    profile.Load(ar);
                    this.Add(profile);
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
    }
}

/*
 * Holds a list of error records and writes them to, or rebuilds them from, an ArchiveX stream. The
 * list writes an Int32 count, then has each item write its own fields in a fixed order. An item's
 * Load must read exactly what its Save wrote, in the same order, because the stream has no field
 * markers. Each item's code and IPC details are not part of that stream; three Load methods fetch
 * them by calling named members on a caller-supplied manager object through late binding.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Microsoft.VisualBasic.CompilerServices;
using SourceCode.Workflow.Runtime;

namespace SourceCode.PrilaLor
{
    ///<summary>
    ///    <para>
    ///        This class stores the ErrorLog data.
    ///    </para>
    ///</summary>
    [Serializable()]
    public class ErrorLog : System.Collections.IEnumerable
    {
        /// <summary>
        /// Holds ErrorLogItem objects.
        /// </summary>
        internal ArrayList m_Items;

        public ErrorLog()
        {
            // Starts empty; both Add and Load append to this list.
            m_Items = new ArrayList();
        }

        public IEnumerator GetEnumerator()
        {
            return (m_Items.GetEnumerator());
        }

        public ErrorLogItem this[int index]
        {
            // The entry is cast on read, so an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException, and an entry in the internal list that is not an
            // ErrorLogItem throws InvalidCastException here.
            get { return (ErrorLogItem)m_Items[index]; }
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        ///<summary>
        /// This method is to Add the Errorlog Item
        ///</summary>
        public void Add(ErrorLogItem oErrorLogItem)
        {
            m_Items.Add(oErrorLogItem);
        }

        /// <summary>
        /// The layout is a count followed by each item's fields, and Load reads that same layout,
        /// so the two methods must change together.
        /// </summary>
        internal void Save(ArchiveX ar)
        {
            try
            {
                ar.AddInt32(Count);
                foreach (ErrorLogItem m in this)
                {
                    m.Save(ar);
                }
            }
            catch (Exception ex)
            {
                // Only the message survives this rethrow; the original exception type, inner
                // exception and stack trace are dropped.
                throw (new Exception(ex.Message));
            }
        }

        internal void Load(ArchiveX ar)
        {
            try
            {
                // Read as Int32 to match the AddInt32 in Save, then widened to long for the loop.
                long iCount = ar.GetInt32();

                long i;
                // Runs once per counted item, so a count of 3 gives i = 1, 2, 3; a count of zero
                // or less reads no items.
                for (i = 1; i <= iCount; i++)
                {
                    ErrorLogItem Item = new ErrorLogItem();
                    Item.Load(ar);
                    // Appends to whatever the list already holds, so loading into a non-empty log
                    // keeps the earlier items ahead of the loaded ones.
                    this.Add(Item);
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
    }

    ///<summary>
    ///    <para>
    ///        This class stores the ErrorLogItem which
    ///        will be mapped from database ActivityInstance
    ///    </para>
    ///</summary>
    [Serializable()]
    public class ErrorLogItem
    {
        private long m_ID;
        private long m_TypeID;
        private string m_TypeDescription;
        private string m_Description;
        private System.DateTime m_ErrorDate;
        private string m_ProcName;
        private string m_ErrorItemName;
        private long m_CodeID;
        private long m_ProcInstId;
        /// <summary>
        /// This and the two IPC detail fields stay null until their Load method gets a non-null
        /// result; Save and Load do not carry them, so an item rebuilt from an archive starts with
        /// all three null.
        /// </summary>
        private CodeItem m_CodeItem = null;
        private IPCErrorDetails m_IPCErrorDetails = null;
        private IPCReturnErrorDetails m_IPCReturnErrorDetails = null;
        /// <summary>
        /// Written and read only when the archive version is 2 or more; otherwise it keeps its
        /// prior value, which is 0 on a new item.
        /// </summary>
        private long m_ObjectID;

        public ErrorLogItem()
        {

        }

        public long ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public long TypeID
        {
            get { return m_TypeID; }
            set { m_TypeID = value; }
        }

        public string TypeDescription
        {
            get { return m_TypeDescription; }
            set { m_TypeDescription = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public System.DateTime ErrorDate
        {
            get { return m_ErrorDate; }
            set { m_ErrorDate = value; }
        }

        public string ProcessName
        {
            get { return m_ProcName; }
            set { m_ProcName = value; }
        }

        public string ErrorItemName
        {
            get { return m_ErrorItemName; }
            set { m_ErrorItemName = value; }
        }

        public long CodeID
        {
            get { return m_CodeID; }
            set { m_CodeID = value; }
        }

        public long ProcInstID
        {
            get { return m_ProcInstId; }
            set { m_ProcInstId = value; }
        }

        public CodeItem Code
        {
            get { return m_CodeItem; }
            set { m_CodeItem = value; }
        }

        public long ObjectID
        {
            get { return m_ObjectID; }
            set { m_ObjectID = value; }
        }

        public IPCErrorDetails IPCErrorDetails
        {
            get { return m_IPCErrorDetails; }
            set { m_IPCErrorDetails = value; }
        }

        public IPCReturnErrorDetails IPCReturnErrorDetails
        {
            get { return m_IPCReturnErrorDetails; }
            set { m_IPCReturnErrorDetails = value; }
        }

        //
        //make calls to k2server(k2connection methods) to
        //populate the other CALRELIO Object Details
        //
        public void LoadIPCErrorDetails(object oK2Manager)
        {
            try
            {
                ArchiveX ar = new ArchiveX();

                // A zero or negative ObjectID skips the server call and leaves the current details
                // untouched.
                if (m_ObjectID > 0)
                {
                    IPCErrorDetails oErrorDetails = new IPCErrorDetails();
                    // LateGet finds and calls the member named GetIPCErrorDetails on oK2Manager at
                    // run time, with ObjectID as its one argument. A missing member or a result of
                    // another type fails only when this line runs, and the catch below rethrows it
                    // as a plain Exception.
                    oErrorDetails = ((IPCErrorDetails)(NewLateBinding.LateGet(oK2Manager, null, "GetIPCErrorDetails", new object[]{
                                    m_ObjectID}, null, null, null)));
                    // A null result keeps any details loaded earlier instead of clearing them.
                    if (oErrorDetails != null)
                    {
                        this.m_IPCErrorDetails = oErrorDetails;
                    }
                }
            }
            catch (Exception e)
            {
                throw (new Exception(e.Message));
            }
        }

        public void LoadIPCReturnErrorDetails(object oK2Manager)
        {
            try
            {
                ArchiveX ar = new ArchiveX();

                if (m_ID > 0)
                {
                    IPCReturnErrorDetails oRetErrorDetails = new IPCReturnErrorDetails();
                    // Uses the same late-bound call pattern as LoadIPCErrorDetails, here calling
                    // GetIPCReturnErrorDetails with ObjectID as the argument; a null result leaves
                    // the property as it was.
                    oRetErrorDetails = ((IPCReturnErrorDetails)
                        (NewLateBinding.LateGet(oK2Manager, null, "GetIPCReturnErrorDetails", new object[]{
                                    m_ObjectID}, null, null, null)));

                    if (oRetErrorDetails != null)
                    {
                        this.m_IPCReturnErrorDetails = oRetErrorDetails;
                    }
                }
            }
            catch (Exception e)
            {
                throw (new Exception(e.Message));
            }
        }

        public void LoadCodeItem(object oK2Manager)
        {
            try
            {
                ArchiveX ar = new ArchiveX();

                if (m_ID > 0)
                {
                    CodeItem oCodeItem = new CodeItem();
                    // Calls GetCodeItem late-bound with CodeID as the argument; a null result
                    // leaves Code as it was.
                    oCodeItem = ((CodeItem)(NewLateBinding.LateGet(oK2Manager, null, "GetCodeItem", new object[]{
                                    m_CodeID}, null, null, null)));
                    if (oCodeItem != null)
                    {
                        this.m_CodeItem = oCodeItem;
                    }
                }
            }
            catch (Exception e)
            {
                throw (new Exception(e.Message));
            }
        }

        internal void Save(ArchiveX ar)
        {
            try
            {
                // IMPORTANT: For the sake of (legacy) K2ClientAPI compatibility, in which (internal) read, and write is ALWAYS V4.
                {
                    // Writes nine values in this order, then ObjectID as a tenth only when the
                    // archive version converts to 2 or more. For example, version 1 yields nine
                    // values and version 2 yields ten. Load reads in the same order with the same
                    // version test, so reordering or adding a field here needs the matching change
                    // there.
                    ar.AddInt64(m_ID);
                    ar.AddInt64(m_TypeID);
                    ar.AddString(m_TypeDescription);
                    ar.AddString(m_Description);
                    ar.AddDateTime(m_ErrorDate);
                    ar.AddString(m_ProcName);
                    ar.AddString(m_ErrorItemName);
                    ar.AddInt64(m_CodeID);
                    ar.AddInt64(m_ProcInstId);

                    //only write object ID.. legacy clients will not read it.
                    if (Convert.ToInt32(ar.Version) >= 2)
                        ar.AddInt64(m_ObjectID);
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }

        internal void Load(ArchiveX ar)
        {
            try
            {
                // IMPORTANT: For the sake of (legacy) K2ClientAPI compatibility, in which (internal) read, and write is ALWAYS V4.
                {
                    // Mirrors Save field for field, so the writer and the reader must use the same
                    // archive version for the stream to line up.
                    m_ID = ar.GetInt64();
                    m_TypeID = ar.GetInt64();
                    m_TypeDescription = ar.GetString();
                    m_Description = ar.GetString();
                    m_ErrorDate = ar.GetDateTime();
                    m_ProcName = ar.GetString();
                    m_ErrorItemName = ar.GetString();
                    m_CodeID = ar.GetInt64();
                    m_ProcInstId = ar.GetInt64();

                    //only read object ID id.. legacy clients will not write it.
                    if (Convert.ToInt32(ar.Version) >= 2)
                        m_ObjectID = ar.GetInt64();
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
        }
    }
}

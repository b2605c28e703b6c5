/*
 * Holds workflow process data as plain property bags: process instances, process sets, XML fields
 * and process-set permissions. Most of these types have a pair of internal Save and Load methods
 * that write and read their fields through an ArchiveX in one fixed order. The archived collection
 * classes wrap an ArrayList and write an Int32 count followed by each item. On load they read that
 * count and then append that many items. Some fields are written and read only when the archive's
 * Version reaches a threshold, so Save and Load must test the same threshold to stay aligned.
 * ProcessSet also fills its Processes, Instances and permission sets through late-bound calls on a
 * manager object passed in as object.
 */
using System;
using System.Xml.XPath;
using System.Collections;
using System.DirectoryServices;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SourceCode.PrilaLor
{
	/// <summary>
	/// One process instance record. Its numeric fields are held as long or int but archived in
	/// narrower widths (Int32 and Int16), and Load restores them in exactly the order Save writes
	/// them.
	/// </summary>
	[Serializable()]
	public class ProcessInstance
	{
		private long m_ID;
		private long m_ProcID;
		private int m_Status;
		private DateTime m_StartDate;
		private DateTime m_FinishDate;
		private string m_Originator;
		private int m_Priority;
		private long m_ExpectedDuration;
		private string m_Folio;
        /// <summary>
        /// Archived only when the archive Version is 2 or more; loading an older archive leaves
        /// this field unchanged, which for a fresh instance is null.
        /// </summary>
        private string m_ProcSetFullName;
		
		public ProcessInstance()
		{
		}
		
		public long ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				this.m_ID = value;
			}
		}
		
		public long ProcID
		{
			get
			{
				return this.m_ProcID;
			}
			set
			{
				this.m_ProcID = value;
			}
		}
		
		/// <summary>
		/// Exposes the int status as a string through the Visual Basic conversions: setting "3"
		/// stores 3, and reading then gives back "3". A value that Conversions.ToInteger cannot
		/// convert throws instead of being stored.
		/// </summary>
		public string Status
		{
			get
			{
				return Conversions.ToString(this.m_Status);
			}
			set
			{
				this.m_Status = Conversions.ToInteger(value);
			}
		}
		
		public DateTime StartDate
		{
			get
			{
				return this.m_StartDate;
			}
			set
			{
				this.m_StartDate = value;
			}
		}
		
		public DateTime FinishDate
		{
			get
			{
				return this.m_FinishDate;
			}
			set
			{
				this.m_FinishDate = value;
			}
		}
		
		public string Originator
		{
			get
			{
				return this.m_Originator;
			}
			set
			{
				this.m_Originator = value;
			}
		}
		
		public int Priority
		{
			get
			{
				return this.m_Priority;
			}
			set
			{
				this.m_Priority = value;
			}
		}
		
		public long ExpectedDuration
		{
			get
			{
				return this.m_ExpectedDuration;
			}
			set
			{
				this.m_ExpectedDuration = value;
			}
		}
		
		public string Folio
		{
			get
			{
				return this.m_Folio;
			}
			set
			{
				this.m_Folio = value;
			}
		}

        public string ProcSetFullName
		{
			get
			{
                return this.m_ProcSetFullName;
			}
			set
			{
                this.m_ProcSetFullName = value;
			}
		}
		
		
		/// <summary>
		/// Writes the fields in a fixed order that Load mirrors. The checked casts throw
		/// OverflowException when a value does not fit: an ID of 3,000,000,000 exceeds
		/// Int32.MaxValue (2,147,483,647), and a Status or Priority above 32,767 exceeds Int16. The
		/// catch rethrows any failure as a new Exception carrying only the message.
		/// </summary>
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddInt32(checked((Int32)this.m_ID));
				ar.AddInt32(checked((Int32)this.m_ProcID));
				ar.AddInt16(checked((short)this.m_Status));
				ar.AddDateTime(this.m_StartDate);
				ar.AddDateTime(this.m_FinishDate);
				ar.AddString(this.m_Originator);
				ar.AddInt16(checked((short)this.m_Priority));
				ar.AddInt32(checked((Int32)this.m_ExpectedDuration));
				ar.AddString(this.m_Folio);

                // Must use the same threshold as Load, or every later item in the archive is read
                // from the wrong position.
                if ((Convert.ToInt32(ar.Version) >= 2))
                {
                    ar.AddString(this.m_ProcSetFullName);
                }
}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		
		/// <summary>
		/// Reads the values in the same order Save wrote them; the Int16 and Int32 values widen
		/// into the int and long fields without loss.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				this.m_ID = ar.GetInt32();
				this.m_ProcID = ar.GetInt32();
				this.m_Status = ar.GetInt16();
				this.m_StartDate = ar.GetDateTime();
				this.m_FinishDate = ar.GetDateTime();
				this.m_Originator = ar.GetString();
				this.m_Priority = ar.GetInt16();
				this.m_ExpectedDuration = ar.GetInt32();
				this.m_Folio = ar.GetString();

                if ((Convert.ToInt32(ar.Version) >= 2))
                {
                    this.m_ProcSetFullName = ar.GetString();
                }
}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
    }
    /// <summary>
    /// Ordered list of ProcessInstance objects that only code in the same assembly can construct;
    /// ProcessSet.Instances exposes one after LoadInstances obtains it.
    /// </summary>
    [Serializable()]
    public class ProcessInstances : System.Collections.IEnumerable
    {
        internal System.Collections.ArrayList m_Items;

        internal ProcessInstances()
        {
            m_Items = new System.Collections.ArrayList();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        /// <summary>
        /// Valid indexes run from 0 to Count-1; outside that range the ArrayList throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ProcessInstance this[int index]
        {
            get
            {
                return (ProcessInstance)(this.m_Items[index]);
            }
        }

        public int Count
        {
            get
            {
                return this.m_Items.Count;
            }
        }

        public void Add(ProcessInstance oProcessInstance)
        {
            this.m_Items.Add(oProcessInstance);
        }

        /// <summary>
        /// Writes the Int32 item count first so Load knows how many instances follow, then writes
        /// each instance in list order.
        /// </summary>
        internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
        {
            ProcessInstance oProcessInstance;

            try
            {
                ar.AddInt32(this.Count);
                foreach (ProcessInstance oProcessInstance_loopVariable in this)
                {
                    oProcessInstance = oProcessInstance_loopVariable;
                    oProcessInstance.Save(ar);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Appends to whatever is already in the list rather than replacing it. The loop runs from
        /// 1 to the stored count, so a count of 3 reads three instances and a count of 0 or below
        /// reads none.
        /// </summary>
        internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
        {
            ProcessInstance oProcessInstance;
            long l;

            try
            {
                Int32 i = ar.GetInt32();
                for (l = 1; (l <= i); l++)
                {
                    oProcessInstance = new ProcessInstance();

                    oProcessInstance.Load(ar);

                    this.Add(oProcessInstance);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
	
	/// <summary>
	/// Process-set record whose own Save and Load archive only its scalar fields. Its process
	/// versions are archived separately through SaveProcessVersions and LoadProcessVersions, and
	/// its instances and permissions are filled only by the late-bound load methods.
	/// </summary>
	[Serializable()]
	public class ProcessSet
	{
		private string m_Name;
		private string m_Description;
		private Processes m_Processes;
		private string m_FullName;
		private string m_Folder;
		private int m_ProcSetID;
		/// <summary>
		/// Has no setter, so it stays null until LoadInstances receives a non-null result.
		/// </summary>
		private ProcessInstances m_Instances;
		private Permissions m_UserPermissions;
		private Permissions m_GroupPermissions;
		private int m_ProcID;
		private string m_StringTable;
		
		/// <summary>
		/// Starts ProcSetID at 0, so LoadInstances does nothing until a positive ID is set or
		/// loaded.
		/// </summary>
		public ProcessSet()
		{
			this.m_ProcSetID = 0;
		}
		
		public string StringTable
		{
			get
			{
				return this.m_StringTable;
			}
			set
			{
				this.m_StringTable = value;
			}
		}
		
		public int ProcSetID
		{
			get
			{
				return this.m_ProcSetID;
			}
			set
			{
				this.m_ProcSetID = value;
			}
		}
		
		public int ProcID
		{
			get
			{
				return this.m_ProcID;
			}
			set
			{
				this.m_ProcID = value;
			}
		}
		
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				this.m_Name = value;
			}
		}
		
		public string Description
		{
			get
			{
				return this.m_Description;
			}
			set
			{
				this.m_Description = value;
			}
		}
		
		public Processes Processes
		{
			get
			{
				return this.m_Processes;
			}
			set
			{
				this.m_Processes = value;
			}
		}
		
		public string FullName
		{
			get
			{
				return this.m_FullName;
			}
			set
			{
				this.m_FullName = value;
			}
		}
		
		public string Folder
		{
			get
			{
				return this.m_Folder;
			}
			set
			{
				this.m_Folder = value;
			}
		}
		
		public ProcessInstances Instances
		{
			get
			{
				return this.m_Instances;
			}
		}
		
		public Permissions UserPermissions
		{
			get
			{
				return this.m_UserPermissions;
			}
			set
			{
				this.m_UserPermissions = value;
			}
		}
		
		public Permissions GroupPermissions
		{
			get
			{
				return this.m_GroupPermissions;
			}
			set
			{
				this.m_GroupPermissions = value;
			}
		}
		
		/// <summary>
		/// Runs only when ProcID is positive. Calls GetProcessVersions on the manager by name
		/// through late binding, passing ProcSetID in an argument array with copy-back enabled, so
		/// any value the callee writes back replaces ProcSetID. The result is cast to Processes and
		/// replaces the current list only when it is not null; otherwise the existing list is kept.
		/// </summary>
		public void LoadProcessVersions(object oK2Manager)
		{
			
			SourceCode.Workflow.Runtime.ArchiveX oArchive = new SourceCode.Workflow.Runtime.ArchiveX();
			
			try
			{
				if ((this.m_ProcID > 0))
				{
					Processes oProcesses;
					object[] oArgs = new object[] {this.m_ProcSetID};
					bool[] bCopyBack = new bool[] {true};
					object oResult = NewLateBinding.LateGet(oK2Manager, null, "GetProcessVersions", oArgs, null, null, bCopyBack);
					if (bCopyBack[0])
					{
						this.m_ProcSetID = (int)Conversions.ChangeType(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(oArgs[0]), typeof(int));
					}
					oProcesses = (Processes)oResult;
					if (!Information.IsNothing(oProcesses))
					{
						this.m_Processes = oProcesses;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

        /// <summary>
        /// Follows the same late-bound pattern as LoadProcessVersions but calls
        /// GetProcessInstancesProcSet, and is guarded by ProcSetID being positive rather than
        /// ProcID. A non-null result becomes the Instances collection.
        /// </summary>
        public void LoadInstances(object oK2Manager, string FolioFilter = null, string OriginatorFilter = null, string FromDate = null, string ToDate = null)
		{
			
			SourceCode.Workflow.Runtime.ArchiveX oArchive = new SourceCode.Workflow.Runtime.ArchiveX();
			
			try
			{
				if ((this.m_ProcSetID > 0))
				{
					ProcessInstances oInstances;
					object[] oArgs = new object[] {this.m_ProcSetID};
					bool[] bCopyBack = new bool[] {true};
					object oResult = NewLateBinding.LateGet(oK2Manager, null, "GetProcessInstancesProcSet", oArgs, null, null, bCopyBack);
					if (bCopyBack[0])
					{
						this.m_ProcSetID = (int)Conversions.ChangeType(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(oArgs[0]), typeof(int));
					}
					oInstances = (ProcessInstances)oResult;
					if (!Information.IsNothing(oInstances))
					{
						this.m_Instances = oInstances;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		/// <summary>
		/// Runs only when Name compares unequal to an empty string under binary comparison. Fetches
		/// user permissions through GetProcessUserPermissions with the same copy-back handling of
		/// ProcSetID, and keeps the previous UserPermissions when the call returns null.
		/// </summary>
		public void LoadUserPermissions(object oK2Manager)
		{
			
			SourceCode.Workflow.Runtime.ArchiveX oArchive = new SourceCode.Workflow.Runtime.ArchiveX();
			
			try
			{
				if ((Strings.StrComp(this.m_Name, "", CompareMethod.Binary) != 0))
				{
					Permissions oPermissions;
					object[] oArgs = new object[] {this.m_ProcSetID};
					bool[] bCopyBack = new bool[] {true};
					object oResult = NewLateBinding.LateGet(oK2Manager, null, "GetProcessUserPermissions", oArgs, null, null, bCopyBack);
					if (bCopyBack[0])
					{
						this.m_ProcSetID = (int)Conversions.ChangeType(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(oArgs[0]), typeof(int));
					}
					oPermissions = (Permissions)oResult;
					if (!Information.IsNothing(oPermissions))
					{
						this.m_UserPermissions = oPermissions;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		/// <summary>
		/// Mirrors LoadUserPermissions but calls GetProcessGroupPermissions and fills
		/// GroupPermissions.
		/// </summary>
		public void LoadGroupPermissions(object oK2Manager)
		{
			
			SourceCode.Workflow.Runtime.ArchiveX oArchive = new SourceCode.Workflow.Runtime.ArchiveX();
			
			try
			{
				if ((Strings.StrComp(this.m_Name, "", CompareMethod.Binary) != 0))
				{
					Permissions oPermissions;
					object[] oArgs = new object[] {this.m_ProcSetID};
					bool[] bCopyBack = new bool[] {true};
					object oResult = NewLateBinding.LateGet(oK2Manager, null, "GetProcessGroupPermissions", oArgs, null, null, bCopyBack);
					if (bCopyBack[0])
					{
						this.m_ProcSetID = (int)Conversions.ChangeType(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(oArgs[0]), typeof(int));
					}
					oPermissions = (Permissions)oResult;
					if (!Information.IsNothing(oPermissions))
					{
						this.m_GroupPermissions = oPermissions;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		
		/// <summary>
		/// Writes only the scalar fields; Processes, Instances and the permission sets are not part
		/// of this record.
		/// </summary>
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddString(this.m_Name);
				ar.AddString(this.m_Description);
				ar.AddString(this.m_FullName);
				ar.AddString(this.m_Folder);
				ar.AddInt32(this.m_ProcSetID);
				ar.AddInt32(this.m_ProcID);

                // StringTable is present only from archive Version 10, and Load tests the same
                // threshold.
                if ((Convert.ToInt32(ar.Version) >= 10))
                {
                    ar.AddString(this.m_StringTable);
                }
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		
		/// <summary>
		/// Replaces Processes with a new empty list before reading, which
		/// LoadProcessVersions(ArchiveX) depends on. On a set built by the constructor alone,
		/// Processes is null and adding to it fails. The fields are then read in Save's order.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				Processes oProcesses;

				oProcesses = new Processes();

				this.m_Processes = oProcesses;

				this.m_Name = ar.GetString();
				this.m_Description = ar.GetString();
				this.m_FullName = ar.GetString();
				this.m_Folder = ar.GetString();
				this.m_ProcSetID = ar.GetInt32();
				this.m_ProcID = ar.GetInt32();

                if ((Convert.ToInt32(ar.Version) >= 10))
                {
                    this.m_StringTable = ar.GetString();
                }
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		/// <summary>
		/// When Processes is null a zero count is written, so a later LoadProcessVersions reads
		/// no versions.
		/// </summary>
		internal void SaveProcessVersions(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			// Has no try block, so any exception from a Process.Save reaches the caller with its
			// original type.
			Process oProcess;
			
			if ((Information.IsNothing(this.m_Processes) == false))
			{
				// The count lets LoadProcessVersions read back exactly as many Process records as
				// are written here.
				ar.AddInt32(this.m_Processes.Count);
				foreach (Process oProcess_loopVariable in this.m_Processes)
				{
					oProcess = oProcess_loopVariable;
					oProcess.Save(ar);
				}
			}
			else
			{
				ar.AddInt32(0);
			}
		}
		
		/// <summary>
		/// Must run after Load(ArchiveX) has created the Processes list, because it only appends to
		/// it. Reads an Int32 count and then that many Process records. Unlike the other loaders it
		/// has no catch, so any failure reaches the caller with its original exception type.
		/// </summary>
		internal void LoadProcessVersions(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			Process oProcess;
			long l;
			
			Int32 i = ar.GetInt32();
			for (l = 1; (l <= i); l++)
			{
				oProcess = new Process();
				
				oProcess.Load(ar);
				
				this.m_Processes.Add(oProcess);
			}
		}
	}
						
	/// <summary>
	/// Ordered, publicly constructible list of ProcessSet objects, archived as a count followed by
	/// each set's scalar fields; the process versions of each set are not included.
	/// </summary>
	public class ProcessSets : System.Collections.IEnumerable
	{
		internal System.Collections.ArrayList m_Items;
		
		public ProcessSets()
		{
			this.m_Items = new System.Collections.ArrayList();
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
		
		public ProcessSet this[int index]
		{
			get
			{
				return (ProcessSet)(this.m_Items[index]);
			}
		}
		
		public int Count
		{
			get
			{
				return this.m_Items.Count;
			}
		}
		
		public void Add(ProcessSet oProcessSet)
		{
			this.m_Items.Add(oProcessSet);
		}
		
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			ProcessSet oProcessSet;
			
			try
			{
				ar.AddInt32(this.Count);
				foreach (ProcessSet oProcessSet_loopVariable in this)
				{
					oProcessSet = oProcessSet_loopVariable;
					oProcessSet.Save(ar);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		/// <summary>
		/// Appends the sets read from the archive, and each ProcessSet.Load also gives its set an
		/// empty Processes list. A stored count of 0 reads nothing.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			ProcessSet oProcessSet;
			long l;
			
			try
			{
				Int32 i = ar.GetInt32();
				for (l = 1; (l <= i); l++)
				{
					oProcessSet = new ProcessSet();
					
					oProcessSet.Load(ar);
					
					this.Add(oProcessSet);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}
	
	/// <summary>
	/// Plain list of ProcessVersion objects with no archive methods of its own.
	/// </summary>
	[Serializable()]
	public class ProcessVersions : System.Collections.IEnumerable
	{
		
		internal System.Collections.ArrayList m_Items;
		
		internal ProcessVersions()
		{
			this.m_Items = new System.Collections.ArrayList();
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
		
		public ProcessVersion this[int index]
		{
			get
			{
				return (ProcessVersion)(this.m_Items[index]);
			}
		}
		
		public int Count
		{
			get
			{
				return this.m_Items.Count;
			}
		}
		
		public void Add(ProcessVersion oProcess)
		{
			this.m_Items.Add(oProcess);
		}
	}
	
	/// <summary>
	/// Describes one XML field of a process. It is archived field by field, with InitialValue
	/// written as an arbitrary object through AddObject.
	/// </summary>
	[Serializable()]
	public class ProcessXmlField
	{
		private int m_ProcID;
		private string m_Name;
		private bool m_Hidden;
		private bool m_Audit;
		private bool m_Ondemand;
		private object m_Initialvalue;
		private string m_MetaData;
		private string m_Schema;
		private string m_Xsl;
		private string m_Category;
		
		/// <summary>
		/// The string fields start as empty strings, so Save has a string to write for each even
		/// when nothing was set. ProcID and InitialValue keep their defaults of 0 and null.
		/// </summary>
		public ProcessXmlField()
		{
			this.m_Name = "";
			this.m_Hidden = false;
			this.m_Audit = false;
			this.m_Ondemand = false;
			this.m_MetaData = "";
			this.m_Schema = "";
			this.m_Xsl = "";
			this.m_Category = "";
		}
		
		public int ProcID
		{
			get
			{
				return this.m_ProcID;
			}
			set
			{
				this.m_ProcID = value;
			}
		}
		
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				this.m_Name = value;
			}
		}
		
		public bool Hidden
		{
			get
			{
				return this.m_Hidden;
			}
			set
			{
				this.m_Hidden = value;
			}
		}
		
		public bool Audit
		{
			get
			{
				return this.m_Audit;
			}
			set
			{
				this.m_Audit = value;
			}
		}
		
		public bool OnDemand
		{
			get
			{
				return this.m_Ondemand;
			}
			set
			{
				this.m_Ondemand = value;
			}
		}
		
		public object InitialValue
		{
			get
			{
				return this.m_Initialvalue;
			}
			set
			{
				this.m_Initialvalue = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
			}
		}
		
		public string MetaData
		{
			get
			{
				return this.m_MetaData;
			}
			set
			{
				this.m_MetaData = value;
			}
		}
		
		public string Schema
		{
			get
			{
				return this.m_Schema;
			}
			set
			{
				this.m_Schema = value;
			}
		}
		
		public string Xsl
		{
			get
			{
				return this.m_Xsl;
			}
			set
			{
				this.m_Xsl = value;
			}
		}
		
		public string Category
		{
			get
			{
				return this.m_Category;
			}
			set
			{
				this.m_Category = value;
			}
		}
		
		/// <summary>
		/// The order here, including the three flags between Name and InitialValue, must match Load
		/// exactly.
		/// </summary>
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				ar.AddInt32(this.m_ProcID);
				ar.AddString(this.m_Name);
				ar.AddBool(this.m_Hidden);
				ar.AddBool(this.m_Audit);
				ar.AddBool(this.m_Ondemand);
				ar.AddObject(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(this.m_Initialvalue));
				ar.AddString(this.m_MetaData);
				ar.AddString(this.m_Schema);
				ar.AddString(this.m_Xsl);
				ar.AddString(this.m_Category);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			try
			{
				this.m_ProcID = ar.GetInt32();
				this.m_Name = ar.GetString();
				this.m_Hidden = ar.GetBool();
				this.m_Audit = ar.GetBool();
				this.m_Ondemand = ar.GetBool();
				this.m_Initialvalue = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(ar.GetObject());
				this.m_MetaData = ar.GetString();
				this.m_Schema = ar.GetString();
				this.m_Xsl = ar.GetString();
				this.m_Category = ar.GetString();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}
	
	/// <summary>
	/// Count-prefixed list of ProcessXmlField objects, archived the same way as ProcessInstances.
	/// </summary>
	[Serializable()]
	public class ProcessXmlFields : System.Collections.IEnumerable
	{
		internal System.Collections.ArrayList m_Items;
		
		internal ProcessXmlFields()
		{
			this.m_Items = new System.Collections.ArrayList();
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
		
		public ProcessXmlField this[int index]
		{
			get
			{
				return (ProcessXmlField)(this.m_Items[index]);
			}
		}
		
		public int Count
		{
			get
			{
				return this.m_Items.Count;
			}
		}
		
		public void Add(ProcessXmlField oProcessXmlField)
		{
			this.m_Items.Add(oProcessXmlField);
		}
		
		internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			ProcessXmlField oProcessXmlField;
			
			try
			{
				ar.AddInt32(this.Count);
				foreach (ProcessXmlField oProcessXmlField_loopVariable in this)
				{
					oProcessXmlField = oProcessXmlField_loopVariable;
					oProcessXmlField.Save(ar);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		
		/// <summary>
		/// Appends the stored number of fields to the current list; a count of 0 or less reads
		/// none.
		/// </summary>
		internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
		{
			ProcessXmlField oProcessXmlField;
			long l;
			
			try
			{
				Int32 i = ar.GetInt32();
				for (l = 1; (l <= i); l++)
				{
					oProcessXmlField = new ProcessXmlField();
					
					oProcessXmlField.Load(ar);
					
					this.Add(oProcessXmlField);
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}

    /// <summary>
    /// One permission entry for a process set, naming a user and a group with five right flags that
    /// stay false until they are set or loaded.
    /// </summary>
    [Serializable()]
    public class ProcSetPermissions
    {
        private long m_ProcSetID;
        private string m_ProcessName;
        private string m_ProcessFullName;
        private string m_UserName;
        private string m_GroupName;
        private bool m_Admin;
        private bool m_Start;
        private bool m_View;
        private bool m_ViewPart;
        private bool m_ServerEvent;

        public ProcSetPermissions()
        {
            this.m_Admin = false;
            this.m_Start = false;
            this.m_View = false;
            this.m_ViewPart = false;
            this.m_ServerEvent = false;
        }

        public long ProcSetID
        {
            get
            {
                return this.m_ProcSetID;
            }
            set
            {
                this.m_ProcSetID = value;
            }
        }

        public string ProcessName
        {
            get
            {
                return this.m_ProcessName;
            }
            set
            {
                this.m_ProcessName = value;
            }
        }

        public string ProcessFullName
        {
            get
            {
                return this.m_ProcessFullName;
            }
            set
            {
                this.m_ProcessFullName = value;
            }
        }

        public string UserName
        {
            get
            {
                return this.m_UserName;
            }
            set
            {
                this.m_UserName = value;
            }
        }

        public string GroupName
        {
            get
            {
                return this.m_GroupName;
            }
            set
            {
                this.m_GroupName = value;
            }
        }

        public bool Admin
        {
            get
            {
                return this.m_Admin;
            }
            set
            {
                this.m_Admin = value;
            }
        }

        public bool Start
        {
            get
            {
                return this.m_Start;
            }
            set
            {
                this.m_Start = value;
            }
        }

        public bool View
        {
            get
            {
                return this.m_View;
            }
            set
            {
                this.m_View = value;
            }
        }

        public bool ViewPart
        {
            get
            {
                return this.m_ViewPart;
            }
            set
            {
                this.m_ViewPart = value;
            }
        }

        public bool ServerEvent
        {
            get
            {
                return this.m_ServerEvent;
            }
            set
            {
                this.m_ServerEvent = value;
            }
        }

        /// <summary>
        /// The checked cast throws OverflowException when ProcSetID lies beyond the Int32 range,
        /// and the catch rethrows it as a plain Exception with the same message.
        /// </summary>
        internal void Save(SourceCode.Workflow.Runtime.ArchiveX ar)
        {
            try
            {
                ar.AddInt32(checked((Int32)this.m_ProcSetID));
                ar.AddString(this.m_ProcessName);
                ar.AddString(this.m_ProcessFullName);
                ar.AddString(this.m_UserName);
                ar.AddString(this.m_GroupName);
                ar.AddBool(this.m_Admin);
                ar.AddBool(this.m_Start);
                ar.AddBool(this.m_View);
                ar.AddBool(this.m_ViewPart);

                // ServerEvent exists only from archive Version 2; loading an older archive keeps
                // the constructor's false.
                if ((Convert.ToInt32(ar.Version) >= 2))
                {
                    ar.AddBool(this.m_ServerEvent);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reads in Save's order; the Int32 ProcSetID widens into the long field.
        /// </summary>
        internal void Load(SourceCode.Workflow.Runtime.ArchiveX ar)
        {
            try
            {
                this.m_ProcSetID = ar.GetInt32();
                this.m_ProcessName = ar.GetString();
                this.m_ProcessFullName = ar.GetString();
                this.m_UserName = ar.GetString();
                this.m_GroupName = ar.GetString();
                this.m_Admin = ar.GetBool();
                this.m_Start = ar.GetBool();
                this.m_View = ar.GetBool();
                this.m_ViewPart = ar.GetBool();

                if ((Convert.ToInt32(ar.Version) >= 2))
                {
                    this.m_ServerEvent = ar.GetBool();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

    }

}

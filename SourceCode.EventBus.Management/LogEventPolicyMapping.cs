/*
 * Holds one policy mapping record as plain settable properties. It can fill its child collection
 * of mapping instances by asking a Client for those whose parent is this mapping's ID. The child
 * collection stays null until LoadLogEventPolicyMappingInstances runs or a caller assigns it, and
 * ID has to be set before loading.
 */
using System;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogEventPolicyMapping.
	/// </summary>
	[Serializable]
	public class LogEventPolicyMapping
	{
		#region Member Variables
		private int					_id	= 0;
		private string				_sfName;
		private string				_sfNameSpace; 
		private int					_sfMajorVersion = 0;
		private string				_assemblyFullName;
		private string				_assemblyTypeName;
		private string				_assemblyMethodSignature;
		private int					_executableTypeID = 0;
		private int					_logCustomEventID = 0;
		private int					_eventPolicyMappingID = 0;
		private int					_policyTypeID;
		/// <summary>
		/// Stays null until assigned; the property hands out and stores the array itself, so a
		/// caller that edits the returned array changes this mapping's data.
		/// </summary>
		private byte[]				_mappingData = null;
		/// <summary>
		/// Null until loaded or set, so readers must handle that case.
		/// </summary>
		private LogEventPolicyMappingInstances _logEventPolicyMappingInstances;
		#endregion

		#region Constructor
		public LogEventPolicyMapping()	{}
		#endregion

		#region Accessor Methods
		public LogEventPolicyMappingInstances LogEventPolicyMappingInstances
		{
			get{ return _logEventPolicyMappingInstances;}
			set{ _logEventPolicyMappingInstances = value; }
		}

		public int EventPolicyMappingID
		{
			get {return _eventPolicyMappingID;}
			set {_eventPolicyMappingID = value;}
		}

		public int LogCustomEventID
		{
			get {return _logCustomEventID;}
			set {_logCustomEventID = value;}
		}

		public byte[] MappingData
		{
			get {return _mappingData;}
			set {_mappingData = value;}
		}

		public int PolicyTypeID
		{
			get {return _policyTypeID;}
			set {_policyTypeID = value;}
		}

		public int SmartFunctionMajorVersion
		{
			get {return _sfMajorVersion;}
			set {_sfMajorVersion = value;}
		}

		public string SmartFunctionNameSpace
		{
			get {return _sfNameSpace;}
			set {_sfNameSpace = value;}
		}

		public string SmartFunctionName
		{
			get {return _sfName;}
			set {_sfName = value;}
		}

		public string AssemblyFullName
		{
			get {return _assemblyFullName;}
			set {_assemblyFullName = value;}
		}

		public string AssemblyMethodSignature
		{
			get {return _assemblyMethodSignature;}
			set {_assemblyMethodSignature = value;}
		}

		public string AssemblyTypeName
		{
			get {return _assemblyTypeName;}
			set {_assemblyTypeName = value;}
		}

		public int ExecutableTypeID
		{
			get {return _executableTypeID;}
			set {_executableTypeID = value;}
		}

		public int ID
		{
			get {return _id;}
			set {_id = value;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Replaces any earlier collection with a fresh query keyed by the current ID, using a
		/// criteria object that starts with no filters or sorts; a null client throws
		/// NullReferenceException before the field changes.
		/// </summary>
		public void LoadLogEventPolicyMappingInstances ( Client managementClient )
		{
			_logEventPolicyMappingInstances = 
				managementClient.GetLogEventPolicyMappingInstancesByLogEventPolicyMappingID(this._id, new LogEventPolicyMappingInstanceCriteria());
		}
		#endregion
	}
}

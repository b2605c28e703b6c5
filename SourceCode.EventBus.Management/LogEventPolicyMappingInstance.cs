/*
 * Carries the identifiers of one mapping instance as plain integer properties with no behaviour of
 * its own; it is the element type of LogEventPolicyMappingInstances, the collection
 * LogEventPolicyMapping loads through a Client.
 */
using System;

namespace SourceCode.EventBus.Management
{
	/// <summary>
	/// Summary description for LogEventPolicyMappingInstance.
	/// </summary>
	[Serializable]
	public class LogEventPolicyMappingInstance
	{
		#region Member Variables
		/// <summary>
		/// Every field starts at 0, so an instance nobody has filled reads 0 for all its IDs,
		/// including ID and StatusID.
		/// </summary>
		private int	_id = 0;
		private int	_logCustomEventInstanceID = 0;
		private int _eventPolicyMappingID = 0;
		private int _policyTypeID = 0;
		private int _eventPolicyMappingLogID = 0;
		private int _statusID = 0;
		#endregion

		#region Accessor Methods
		public int StatusID
		{
			get {return _statusID;}
			set {_statusID = value;}
		}

		public int EventPolicyMappingLogID
		{
			get {return _eventPolicyMappingLogID;}
			set {_eventPolicyMappingLogID = value;}
		}

		public int PolicyTypeID
		{
			get {return _policyTypeID;}
			set {_policyTypeID = value;}
		}

		public int EventPolicyMappingID
		{
			get {return _eventPolicyMappingID;}
			set {_eventPolicyMappingID = value;}
		}

		public int LogCustomEventInstanceID
		{
			get {return _logCustomEventInstanceID;}
			set {_logCustomEventInstanceID = value;}
		}

		public int ID
		{
			get {return _id;}
			set {_id = value;}
		}
		#endregion

		#region Constructor
		public LogEventPolicyMappingInstance()	{}
		#endregion
	}
}

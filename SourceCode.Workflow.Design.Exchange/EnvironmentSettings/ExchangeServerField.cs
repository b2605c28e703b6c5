/*
 * Keeps an Exchange server name, default storage group and default mailbox database in step with
 * one connection string. Setting any of the three parts rebuilds the string with
 * ExchangeConnectionStringBuilder. Setting ConnectionString parses it back into the three parts.
 * InitializeCustomProperties loads the base Value through ConnectionString, and
 * CreateValueFromCustomProperties hands the stored string back, so the string is the value the
 * field produces.
 */
using System;
using System.Runtime.Serialization;
using SourceCode.EnvironmentSettings.Client;



using SourceCode.Workflow.Common.Exchange;



namespace SourceCode.Workflow.Design.Exchange.EnvironmentSettings
{
    [Serializable]
    public sealed class ExchangeServerField : EnvironmentField
	{
		#region Constants

		const string _cInvalidChars = "\\*?\"<>|";
		#endregion

		#region Fields
		/// <summary>
		/// Stays null after the public constructor until a part setter, ConnectionString or
		/// InitializeCustomProperties assigns it.
		/// </summary>
		string _connectionString;
		string _defaultStorageGroup;
		string _defaultMailboxDatabase;
		string _server;
		#endregion

		#region Constructors

		/// <summary>
		/// Sets the three parts to empty strings but builds no connection string.
		/// </summary>
		public ExchangeServerField()
		{
			_defaultStorageGroup = String.Empty;
			_defaultMailboxDatabase = String.Empty;
			_server = String.Empty;
		}

		/// <summary>
		/// Used for deserialization; it passes everything to the base constructor and sets none of
		/// this class's fields itself.
		/// </summary>
		ExchangeServerField(SerializationInfo si, StreamingContext context) : base (si, context) { }

		#endregion

		#region Properties

		[FieldDisplayable("DefaultMailboxDatabase", "SourceCode.Workflow.Design.Exchange.Properties.Resources", "lblEFDefaultMailboxDatabase",
						  typeof(ExchangeServerField))]
		public string DefaultMailboxDatabase
		{
			get
			{
				return _defaultMailboxDatabase;
			}
			set
			{
				_defaultMailboxDatabase = value;
				// The whole string is rebuilt from all three current parts, so the order in which
				// the parts are set does not change the result.
				UpdateConnectionString();
			}
		}

		[FieldDisplayable("DefaultStorageGroup", "SourceCode.Workflow.Design.Exchange.Properties.Resources", "lblEFDefaultStorageGroup",
						  typeof(ExchangeServerField))]
		public string DefaultStorageGroup
		{
			get
			{
				return _defaultStorageGroup;
			}
			set
			{
				_defaultStorageGroup = value;
				UpdateConnectionString();
			}
		}

		[FieldDisplayable("ExchangeServer", "SourceCode.Workflow.Design.Exchange.Properties.Resources", "lblEFExchangeServer",
						  typeof(ExchangeServerField))]
		public string ExchangeServer
		{
			get
			{
				return _server;
			}
			set
			{
				_server = value;
				UpdateConnectionString();
			}
		}

		/// <summary>
		/// Uses whatever the parts hold at the time of the call, so parts not yet set go into the
		/// builder as empty strings.
		/// </summary>
		void UpdateConnectionString()
		{
            ExchangeConnectionStringBuilder connectionStringBuilder = new ExchangeConnectionStringBuilder();
			connectionStringBuilder.ExchangeServer = _server;			
			connectionStringBuilder.DefaultStorageGroup = _defaultStorageGroup;			
			connectionStringBuilder.DefaultMailboxDatabase = _defaultMailboxDatabase;
			_connectionString = connectionStringBuilder.GetConnectionString();
		}

		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
			set
			{
				// A null assignment is ignored, leaving both the string and the parts unchanged.
				if (value != null)
				{
					// The fields are written directly rather than through the part setters, so
					// UpdateConnectionString does not run and the given string is kept exactly as
					// passed.
					_connectionString = value;
					ExchangeConnectionStringBuilder cb = new ExchangeConnectionStringBuilder(value);
					_defaultStorageGroup = cb.DefaultStorageGroup;
					_defaultMailboxDatabase = cb.DefaultMailboxDatabase;
					_server = cb.ExchangeServer;
				}
			}
		}
		#endregion

		/// <summary>
		/// Returns null if no part or connection string has been set since the public constructor.
		/// </summary>
		public override string CreateValueFromCustomProperties()
		{
			return _connectionString;
		}

		protected override void InitializeCustomProperties()
		{
			base.InitializeCustomProperties();
			// Goes through the property setter so the three parts are filled from the stored
			// value.
			this.ConnectionString = base.Value;
		}

		public override FieldValidationResult OnValidate()
        {
			return base.OnValidate();
        }

	}
}

/*
 * Holds four SolriVo values for a mailbox-creation event item and carries them through saving,
 * loading, build configuration and cloning. Each value sits in a field behind a property, and each
 * setter goes through OnNotifyPropertyChanged. OnSave and OnLoad read and write the values under
 * the key constants, and PrepareConfigurationForBuild copies them into Extender.Configuration.
 * PrepareCodeFiles fills Extender.CodeFiles from disk only when nothing earlier has added any.
 */
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.Exchange
{
	public class CreateMailboxEventItem : ExchangeFromReferenceEventItem
	{
		#region public const string

		/// <summary>
		/// The setter notification, OnSave, OnLoad and the build configuration all use these keys.
		/// Changing one changes the stored key, so items saved under the old key no longer load
		/// into that property.
		/// </summary>
		public const string StrUserName = "UserName";
		public const string StrServerName = "ServerName";
		public const string StrStorageGroupName = "StorageGroupName";
		public const string StrMailboxDatabaseName = "MailboxDatabaseName";

		#endregion

		#region private fields

		/// <summary>
		/// Each field starts as an empty SolriVo, so the getters, OnSave and Clone have an object
		/// to work on before anything is loaded.
		/// </summary>
		private SolriVo _userName = new SolriVo();
		private SolriVo _serverName = new SolriVo();
		private SolriVo _storageGroupName = new SolriVo();
		private SolriVo _mailboxDatabaseName = new SolriVo();

		#endregion

		#region public properties

		public CreateMailboxEventItem()
		{
			// Gives each instance its own CodeExtender, which PrepareConfigurationForBuild and
			// PrepareCodeFiles then fill.
			Extender = new CodeExtender();
		}

		public SolriVo UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				OnNotifyPropertyChanged(StrUserName, ref _userName, value);
			}
		}

		public SolriVo ServerName
		{
			get
			{
				return _serverName;
			}
			set
			{
				OnNotifyPropertyChanged(StrServerName, ref _serverName, value);
			}
		}

		public SolriVo StorageGroupName
		{
			get
			{
				return _storageGroupName;
			}
			set
			{
				OnNotifyPropertyChanged(StrStorageGroupName, ref _storageGroupName, value);
			}
		}

		public SolriVo MailboxDatabaseName
		{
			get
			{
				return _mailboxDatabaseName;
			}
			set
			{
				OnNotifyPropertyChanged(StrMailboxDatabaseName, ref _mailboxDatabaseName, value);
			}
		}

		#endregion

		#region protected override methods

		protected override void OnSave(ISerializationInfo content)
		{
			content
				.SetPropertyIfNotEmpty(StrUserName, UserName)
				.SetPropertyIfNotEmpty(StrServerName, ServerName)
				.SetPropertyIfNotEmpty(StrStorageGroupName, StorageGroupName)
				.SetPropertyIfNotEmpty(StrMailboxDatabaseName, MailboxDatabaseName);

			base.OnSave(content);
		}

		protected override void OnLoad(ISerializationInfo content)
		{
			content.ExcuteIfK2PropertyIsPresent(StrUserName, value => UserName = value);
			content.ExcuteIfK2PropertyIsPresent(StrServerName, value => ServerName = value);
			content.ExcuteIfK2PropertyIsPresent(StrStorageGroupName, value => StorageGroupName = value);
			content.ExcuteIfK2PropertyIsPresent(StrMailboxDatabaseName, value => MailboxDatabaseName = value);

			base.OnLoad(content);
		}

		protected override void PrepareConfigurationForBuild()
		{
			base.PrepareConfigurationForBuild();

			Extender.Configuration[StrUserName] = UserName;
			Extender.Configuration[StrServerName] = ServerName;
			Extender.Configuration[StrStorageGroupName] = StorageGroupName;
			Extender.Configuration[StrMailboxDatabaseName] = MailboxDatabaseName;
		}

		protected override void PrepareCodeFiles()
		{
			base.PrepareCodeFiles();

			// Loading runs only when the list is still empty, so a second call, or files added by
			// base.PrepareCodeFiles, do not get added twice. For this type the resolver key is
			// "Exchange.CreateMailboxEventItem", built from GetType().Name.
			if (Extender.CodeFiles.Count == 0)
			{
				using (var resolver = new CodeFileResolver(Extender, String.Format("Exchange.{0}", GetType().Name)))
				{
					foreach (var codeFile in resolver.GetCodeFilesFromDisk())
					{
						Extender.CodeFiles.Add(codeFile);
					}
				}
			}
		}

		public override T Clone<T>()
		{
			var cloned = base.Clone<CreateMailboxEventItem>();
			cloned.UserName = _userName.Clone<SolriVo>();
			cloned.ServerName = _serverName.Clone<SolriVo>();
			cloned.StorageGroupName = _storageGroupName.Clone<SolriVo>();
			cloned.MailboxDatabaseName = _mailboxDatabaseName.Clone<SolriVo>();
			return cloned as T;
		}

		#endregion
	}
}

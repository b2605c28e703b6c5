/*
 * Represents a mailbox database value that can carry the storage group it belongs to. The group is
 * persisted as a nested object and copied on clone. The database name goes to the base value-type
 * part through the constructor, while the group is optional and may stay null.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Exchange
{
	public class ExchangeMailboxDatabaseValueTypePart : ValueTypePart
	{
		private ExchangeStorageGroupValueTypePart _exStorageGroup;
		private const string _exStorageGroupConstant = "ExchangeStorageGroup";

		public ExchangeMailboxDatabaseValueTypePart(ExchangeStorageGroupValueTypePart exStorageGroup, string mailboxDatabaseName) :base(mailboxDatabaseName)
		{
			_exStorageGroup = exStorageGroup;
		}
		public ExchangeMailboxDatabaseValueTypePart() : base()
		{
		}

		public ExchangeStorageGroupValueTypePart ExchangeStorageGroup
		{
			get { return _exStorageGroup; }
			set { OnNotifyPropertyChanged(_exStorageGroupConstant, ref _exStorageGroup, value); }
		}

        protected override string ResolverId => base.ResolverId;

        public override T Clone<T>()
		{
			ExchangeMailboxDatabaseValueTypePart exchangeMailboxDatabaseValueTypePart = base.Clone<ExchangeMailboxDatabaseValueTypePart>();
			// The group is cloned rather than shared, so editing the copy's group does not change
			// this one. When there is no group, none is assigned here.
			if (_exStorageGroup != null)
			{
				exchangeMailboxDatabaseValueTypePart.ExchangeStorageGroup = _exStorageGroup.Clone<ExchangeStorageGroupValueTypePart>();
			}
			return exchangeMailboxDatabaseValueTypePart as T;
		}

		#region Persistance
		protected override void OnLoad(ISerializationInfo content)
		{
			base.OnLoad(content);
			// Only a present key replaces the group, so loading content that was saved without a
			// group leaves the current value in place.
			if (content.HasProperty(_exStorageGroupConstant))
			{
				ExchangeStorageGroup = (ExchangeStorageGroupValueTypePart)content.GetPropertyAsPersistableObject(_exStorageGroupConstant);
			}
		}

		protected override void OnSave(ISerializationInfo content)
		{
			base.OnSave(content);
			if (_exStorageGroup != null)
			{
				content.SetProperty(_exStorageGroupConstant, _exStorageGroup);
			}
		}
		#endregion
	}
}

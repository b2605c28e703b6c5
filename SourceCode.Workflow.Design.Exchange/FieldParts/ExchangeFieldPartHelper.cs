/*
 * Static factories that wrap values as field parts. An Exchange server environment field becomes
 * an ArtifactLibraryFieldPart, and storage group or mailbox database names become ValueTypeParts
 * holding the string.
 */
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Exchange.EnvironmentSettings;

namespace SourceCode.Workflow.Design.Exchange.FieldParts
{
    public class ExchangeFieldPartHelper
	{
		public static ArtifactLibraryFieldPart CreateServerFieldPart(ExchangeServerField environmentField)
		{
			return new ArtifactLibraryFieldPart(environmentField);
		}
		public static ValueTypePart CreateGetStorageGroupFieldPart(string storageGroupName)
		{
			return new ValueTypePart(storageGroupName);
		}
		/// <summary>
		/// Identical to the storage group method apart from its name.
		/// </summary>
		public static ValueTypePart CreateGetMailboxDatabaseFieldPart(string mailboxDatabaseName)
		{
			return new ValueTypePart(mailboxDatabaseName);
		}
	}
}

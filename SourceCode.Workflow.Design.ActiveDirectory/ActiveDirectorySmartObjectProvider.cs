/*
 * Supplies Active Directory smart objects by always returning a user smart object built from the
 * given connection string.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public class ActiveDirectorySmartObjectProvider : ISmartObjectServerProvider<IActiveDirectorySmartObject>
    {
        public IActiveDirectorySmartObject GetSmartObject(string connectionString)
        {
            return new ActiveDirectoryUserSmartObject(connectionString);
        }
    }
}

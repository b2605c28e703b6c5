namespace SmartObjectServiceTester.Properties
{
    /// <summary>
    /// The service types and instances the tester refuses to refresh (comma-separated guids or
    /// type names; none here) and the messages it shows for them.
    /// </summary>
    internal static class Resources
    {
        internal const string UnConfigurableServiceTypesGuids = "";
        internal const string UnConfigurableServiceTypes = "";
        internal const string UnConfigurableServiceInstances = "";
        internal const string labelUnConfigurableServiceTypes = "This service type cannot be refreshed.";
        internal const string labelUnConfigurableServiceInstances = "This service instance cannot be refreshed.";
    }
}

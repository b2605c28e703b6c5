/*
 * Holds the identifier shared by DataProvider's ResolverId and DataResolver's Id.
 */
namespace SourceCode.SharePoint15.EventBus.ProcessStarterXmlResolver
{
    public static class Constants
    {
        public const string DataResolverId = "911AF585-6E72-40FF-B33B-35C028705077";

    }
}

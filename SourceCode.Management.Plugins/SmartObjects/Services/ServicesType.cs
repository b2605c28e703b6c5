/*
 * Enumerates four services type values, Root through ServiceInstances, numbered 0 to 3.
 */
namespace SourceCode.Management.Plugins.SmartObjects.Services
{
	public enum ServicesType
	{
		Root = 0,
		Server = 1,
		ServiceTypes = 2,
		ServiceInstances = 3
	}

}

namespace SourceCode.Management.Scripts { class ZzTmp {} }
namespace SourceCode.SmartObjects.Services.SmartBox.Management { class ZzTmp {} }
namespace SourceCode.Management.Plugins.HostServer.Management { class ZzTmp {} }
namespace SourceCode.Security.UserRoleManager.Management { public class UserRoleManager : SourceCode.Hosting.Client.BaseAPI.BaseAPI {} public class Role {} }

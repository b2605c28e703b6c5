namespace SourceCode.WebDesigner.Config
{
    // The web designer's configuration services. Each edition (SA, SF) republishes them under its
    // own namespace; the designer's service host resolves them there by type name.

    /// <summary>Categories of the designer's items.</summary>
    public class Categories
    {
    }

    /// <summary>Runs data-object methods for the designer.</summary>
    public class ExecuteSmartObject
    {
    }

    /// <summary>The designer's object model.</summary>
    public class ObjectModel
    {
    }

    /// <summary>The shapes of the design canvas.</summary>
    public class Shapes
    {
    }

    /// <summary>The forms known to the designer.</summary>
    public class SmartForms
    {
    }

    /// <summary>The wizards and their steps.</summary>
    public class Wizards
    {
    }

    /// <summary>The settings of the hosting server.</summary>
    public class HostConfig
    {
    }
}

namespace SourceCode.WebDesigner.Config.EventPlatform
{
    /// <summary>Events of the designer's event platform.</summary>
    public class EventManager
    {
    }
}

namespace SourceCode.WebDesigner.Config.CustomSteps
{
    /// <summary>Custom steps registered for the designer.</summary>
    public class CustomSteps
    {
    }
}

namespace SourceCode.WebDesigner.Config.Security
{
    using SourceCode.Hosting.Server.Interfaces;

    /// <summary>Identity lookups, answered through the host's identity service.</summary>
    public class Identities
    {
        public Identities(IIdentityService identityService)
        {
            IdentityService = identityService;
        }

        protected IIdentityService IdentityService { get; }
    }
}

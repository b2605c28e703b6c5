using System.Collections.ObjectModel;

namespace SourceCode.Framework.Deployment
{
    /// <summary>Kinds of resources a deployment package carries to the server.</summary>
    public enum ResourceGroups
    {
        /// <summary>The layout a web designer keeps of a process.</summary>
        WebLayout
    }

    /// <summary>One named resource of a deployment package.</summary>
    public class DeploymentPackageResource
    {
        public DeploymentPackageResource(ResourceGroups group, string name, string data)
        {
            Group = group;
            Name = name;
            Data = data;
        }

        public ResourceGroups Group { get; private set; }
        public string Name { get; private set; }
        public string Data { get; private set; }
    }

    /// <summary>What is deployed to the server for a project: the resources its items add.</summary>
    public class DeploymentPackage
    {
        private readonly Collection<DeploymentPackageResource> _resources = new Collection<DeploymentPackageResource>();

        public Collection<DeploymentPackageResource> Resources
        {
            get { return _resources; }
        }
    }
}

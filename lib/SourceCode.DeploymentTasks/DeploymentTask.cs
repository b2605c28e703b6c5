using System;
using System.Collections.Generic;

namespace SourceCode.DeploymentTasks
{
    /// <summary>The environment a package is deployed to, as the tasks need it.</summary>
    public class DeploymentEnvironment
    {
        public string SmartObjectConnectionString { get; set; }
    }

    /// <summary>
    /// One step of a package deployment. The deployment engine hands the task its settings
    /// (resources, by name) and the target environment, then calls Execute.
    /// </summary>
    public abstract class DeploymentTask
    {
        private readonly Dictionary<string, object> _resources = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public IDictionary<string, object> Settings { get { return _resources; } }

        public DeploymentEnvironment CurrentEnvironment { get; set; }

        /// <summary>True when the step is done.</summary>
        public abstract bool Execute();

        /// <summary>The named setting as text; null when the task has no such setting.</summary>
        protected string GetStringResource(string name)
        {
            object value = GetObjectResource(name);
            return value == null ? null : value.ToString();
        }

        /// <summary>The named setting; null when the task has no such setting.</summary>
        protected object GetObjectResource(string name)
        {
            object value;
            return _resources.TryGetValue(name, out value) ? value : null;
        }
    }
}

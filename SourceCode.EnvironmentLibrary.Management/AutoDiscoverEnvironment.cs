/*
 * Serializable holder for the environment fields returned in an auto-discover response; the
 * constructor starts it with an empty, non-null field list.
 */
using System;
using System.Collections.Generic;

namespace SourceCode.EnvironmentLibrary.Management
{
    [Serializable]
    public class AutoDiscoverEnvironment
    {
        public AutoDiscoverEnvironment()
        {
            this.Fields = new List<AutoDiscoverField>();
        }

        public List<AutoDiscoverField> Fields;
    }
}

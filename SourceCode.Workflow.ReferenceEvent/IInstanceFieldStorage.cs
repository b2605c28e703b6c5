/*
 * Describes a pair of retrieve and store settings, each a SolriVo field with an instance string, a
 * read-only object and a read-only allow flag, plus a declared type and a name.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.ReferenceEvent
{
    /// <summary>
    /// Interface for fields storing instance information
    /// </summary>
    public interface IInstanceFieldStorage
    {
        SolriVo RetrieveField { get; set; }

        string RetrieveInstance { get; set; }

        object Retrieve { get; }

        bool AllowRetrieve { get; }

        SolriVo StoreField { get; set; }

        string StoreInstance { get; set; }

        object Store { get; }

        bool AllowStore { get; }

        RuntimeTypeInformation DeclarationType { get; }

        string Name { get; }
    }
}

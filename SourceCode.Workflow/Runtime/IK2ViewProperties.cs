/*
 * Enumerable, read-only string properties looked up by name, with a count and key check.
 */
using System.Collections;

namespace SourceCode.Workflow.Runtime {
	public interface IK2ViewProperties : IEnumerable {
		int Count { get; }
		string this[string name] { get; }
		bool ContainsKey(string name);
	}
}

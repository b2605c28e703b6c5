using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Exchange
{
    /// <summary>
    /// Implemented by steps that can store their result as a data item reference instead of a
    /// property.
    /// </summary>
    public interface ICreateItemReference
	{
		/// <summary>
		/// Create item reference instead of property
		/// </summary>
		bool CreateItemReference { get; set; }

		/// <summary>
		/// Name of the reference
		/// </summary>
		string ItemReferenceName { get; set; }

		/// <summary>
		/// Create data item reference in server data item collection.
		/// </summary>
		void SetItemReference();

		/// <summary>
		/// Remove data item reference from server data item collection.
		/// </summary>
		void RemoveItemReference();

		/// <summary>
		/// Remove data item reference from server process data item collection.
		/// </summary>
		void RemoveItemReference(Process process);
	}
}

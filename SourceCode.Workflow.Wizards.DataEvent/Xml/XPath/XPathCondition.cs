namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	/// <summary>
	/// Describes the type of terms that are used to define a condition
	/// </summary>
	public enum XPathCondition
	{
		/// <summary>
		/// Terms that combine conditions (And, Or) or compare values (Equals).
		/// </summary>
		And,
		Or,
		Equals
	}
}

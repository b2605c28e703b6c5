/*
 * Adapts two delegates to IPTParent. Save and Close each call the delegate given to the
 * constructor, and do nothing when it is null, as it is after the parameterless constructor.
 */
using SourceCode.K2PTI;

namespace SourceCode.Workflow.Wizards.Interop
{
	public sealed class PropertyTemplateParent : IPTParent
	{
		// Delegates
		Save _saveDelegate = null;
		Close _closeDelegate = null;

		public PropertyTemplateParent()
		{
			_saveDelegate = null;
			_closeDelegate = null;
		}

		public PropertyTemplateParent(Save saveDelegate, Close closeDelegate)
			: this()
		{
			_closeDelegate = closeDelegate;
			_saveDelegate = saveDelegate;
		}

		#region IPTParent Members

		public void Close()
		{
			if (_closeDelegate != null)
				_closeDelegate();
		}

		public void Save()
		{
			if (_saveDelegate != null)
				_saveDelegate();
		}

		#endregion IPTParent Members
	}
}

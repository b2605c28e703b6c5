/*
 * XPath step list rendered as a path whose leading separator is chosen by two flags.
 */
using SourceCode.Framework;
using System.Linq;
using System.Text;
using System.Xml;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.XPath
{
	public class AbstractXPath : XPathList
	{
		bool _selectAnyChild;
		bool _selectHere;

		public bool SelectAnyChild { get { return _selectAnyChild; } set { _selectAnyChild = value; } }

		public bool SelectHere { get { return _selectHere; } set { _selectHere = value; } }

		public override string ToString()
		{
			return ToXPath(false);
		}

		public bool _nextRepeating;

		public bool NextRepeating
		{
			// Read once: the getter returns the flag and clears it, so true is followed by false
			// on the next read.
			get
			{
				bool result = _nextRepeating;
				_nextRepeating = false;
				return result;
			}
			set { _nextRepeating = value; }
		}

		public string ToXPath(bool extended)
		{
			StringBuilder result = new StringBuilder();
			// SelectHere gives a relative path such as a/b; otherwise the prefix is // when
			// SelectAnyChild is set and / when not.
			if (!SelectHere)
			{
				if (SelectAnyChild)
				{
					result.Append("/");
				}
				result.Append("/");
			}
			result.Append(GetAtom(extended));
			return result.ToString();
		}
	}
}

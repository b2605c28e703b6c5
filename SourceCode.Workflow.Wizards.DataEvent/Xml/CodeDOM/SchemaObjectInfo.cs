/*
 * Base node of the tree that models schema objects, linking each node to its parent and to lazily
 * built children. Subclasses supply children through OnGetChildren and type lookup that falls back
 * up the parent chain. Each also adds its own XPath step through OnXPathRequest, which GetXPath
 * calls from the root down.
 */
using SourceCode.Workflow.Wizards.DataEvent.Xml.XPath;
using System.Collections.Generic;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM
{
	public class SchemaObjectInfo
	{
		SchemaObjectInfo[] _children;
		SchemaObjectInfo _parent;

		protected internal bool Exclude { get; set; }
		public virtual string ImageKey { get { return "unknown"; } }

		public SchemaObjectInfo[] Children
		{
			// Children is cached after the first GetChildren call, while GetChildren itself always
			// rebuilds and re-caches; a null result from OnGetChildren leaves nothing cached.
			get { return _children ?? GetChildren(); }
		}

		public SchemaObjectInfo Parent
		{
			get { return _parent; }
		}

		public SchemaObjectInfo Root
		{
			get
			{
				SchemaObjectInfo result = this;
				while (result.Parent != null)
					result = result.Parent;
				return result;
			}
		}

		public virtual string ClrType
		{
			get { return null; }
		}

		string _namespaceUri;
		public string NamespaceUri
		{
			get { return _namespaceUri; }
			protected set { _namespaceUri = value; }
		}

		string _localName;
		public string LocalName
		{
			get { return _localName; }
			protected set { _localName = value; }
		}

		protected SchemaObjectInfo()
		{ }

		protected SchemaObjectInfo(SchemaObjectInfo parent)
		{
			_parent = parent;
		}

		public SchemaObjectInfo[] GetChildren()
		{
			return _children = OnGetChildren();
		}

		protected virtual SchemaObjectInfo[] OnGetChildren()
		{
			return new SchemaObjectInfo[] { };
		}

		public override string ToString()
		{
			return base.ToString();
		}

		protected void Parented()
		{
			if (Parent != null)
			{
				// Copies the parent's namespace and local name onto this node; without a parent
				// nothing changes.
				NamespaceUri = Parent.NamespaceUri;
				LocalName = Parent.LocalName;
			}
		}

		protected virtual System.CodeDom.CodeTypeDeclaration LookupType(string type)
		{
			if (Parent == null)
				return null;
			return Parent.LookupType(type);
		}

		public virtual AbstractXPath GetXPath()
		{
			// Ancestors are pushed from this node upward, skipping excluded ones, so popping
			// visits them root first: for root R, excluded P and child Q, only R then Q add steps.
			Stack<SchemaObjectInfo> stack = new Stack<SchemaObjectInfo>();
			SchemaObjectInfo info = this;
			while (info != null)
			{
				if (!info.Exclude)
					stack.Push(info);
				info = info.Parent;
			}
			AbstractXPath xpath = new AbstractXPath();
			while (stack.Count != 0)
			{
				info = stack.Pop();
				info.OnXPathRequest(xpath);
			}
			return xpath;
		}

		protected internal virtual void OnXPathRequest(AbstractXPath path)
		{ }
	}
}

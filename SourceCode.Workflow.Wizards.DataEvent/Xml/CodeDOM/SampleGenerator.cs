/*
 * Writes a sample XML instance for a schema object tree to an XmlWriter, leaving every attribute
 * and element empty. Generate dispatches on the object's kind and recurses through children,
 * writing attributes before child elements. A visited set keeps each object to one write per
 * Generate call, which also stops recursion on cyclic schemas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM
{
	public class SampleGenerator
	{
		XmlWriter _writer;
		SchemaObjectInfo _info;
		HashSet<SchemaObjectInfo> _visitedObjects = new HashSet<SchemaObjectInfo>();

		public SampleGenerator(XmlWriter writer, SchemaObjectInfo info)
		{
			_writer = writer;
			_info = info;
		}

		public void Generate()
		{
			_visitedObjects.Clear();
			Generate(_info);
		}

		private void Generate(SchemaObjectInfo info)
		{
			// Marked before dispatch, so even a skipped repeating item is not revisited.
			if (_visitedObjects.Contains(info))
				return;
			_visitedObjects.Add(info);

			if (info is SchemaSetInfo)
				throw new InvalidOperationException("Cannot generate sample XML data for a schema set.");

			if (info is SchemaPropertyInfo)
				Generate((SchemaPropertyInfo)info);

			if (info is SchemaType)
				Generate((SchemaType)info);
		}

		private void Generate(SchemaPropertyInfo info)
		{
			if (info.IsAttribute)
			{
				_writer.WriteAttributeString(info.LocalName, info.NamespaceUri, "");
				return;
			}
			// A repeating property is written only when it is the starting object; nested
			// repeating properties, and all repeating types, are left out of the sample.
			if (info.IsRepeating && info != _info)
				return;
			_writer.WriteStartElement(info.LocalName, info.NamespaceUri);
			foreach (var i in AttributesFirst(info.Children))
			{
				Generate(i);
			}
			_writer.WriteEndElement();
		}

		/// <summary>
		/// The schema lists a type's attributes after its child elements; they are written first,
		/// while the start tag is still open.
		/// </summary>
		private static IEnumerable<SchemaObjectInfo> AttributesFirst(SchemaObjectInfo[] children)
		{
			// OrderBy is stable and false sorts before true, so attributes come first and the rest
			// keep their order: [elemA, attrB, elemC] becomes [attrB, elemA, elemC].
			return children.OrderBy(c => !(c is SchemaPropertyInfo ? ((SchemaPropertyInfo)c).IsAttribute : c is SchemaType && ((SchemaType)c).IsAttribute));
		}

		private void Generate(SchemaType info)
		{
			if (info.IsAttribute)
			{
				_writer.WriteAttributeString(info.LocalName, info.NamespaceUri, "");
				return;
			}
			if (info.IsRepeating)
				return;
			_writer.WriteStartElement(info.LocalName, info.NamespaceUri);
			foreach (var i in AttributesFirst(info.Children))
			{
				Generate(i);
			}
			_writer.WriteEndElement();
		}
	}
}

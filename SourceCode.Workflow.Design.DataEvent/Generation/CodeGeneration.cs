/*
 * Builds a CodeDom compile unit for a data event that moves values between runtime data fields,
 * either by direct transfer with type conversion, by XML node-to-node mapping, or by applying a
 * stored XSL transform. Generate wraps one partial class in a namespace. GenerateClass emits one
 * numbered PerformMappingN method per mapping, through GenerateMethod and its transfer, manipulate
 * and transform branches, plus a PerformMapping method that calls them in order. It also adds
 * private XML helper methods that those bodies call at run time. The generated code reads and
 * writes all field values through this.K2.ResolverManager using runtime data strings worked out at
 * generation time.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using SourceCode.Framework;
using SourceCode.Framework.Data;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.DataEvent.Properties;

namespace SourceCode.Workflow.Design.DataEvent.Generation
{
	internal static class CodeGeneration
	{
		/// <summary>
		/// Matches one step of an extended XPath, either `*[local-name()='x']` or
		/// `attribute::*[local-name()='x']`, each with an optional ` and namespace-uri()='y'`
		/// clause. The AttributeAxis and ElementAxis groups tell the two kinds apart, and LocalName
		/// and NamespaceUri capture the quoted values. For example, the step
		/// `attribute::*[local-name()='id']` gives AttributeAxis success and LocalName "id", with
		/// NamespaceUri unmatched. The lazy `.*?` stops each name at its first closing quote. Path
		/// splitting, element-versus-attribute tests and node creation all rely on this pattern.
		/// </summary>
		private static Regex eXPathRegex = new Regex("((?<AttributeAxis>attribute\\:\\:\\*\\[local-name\\(\\)='(?<LocalName>.*?)'(\\ and\\ namespace-uri\\(\\)='(?<NamespaceUri>.*?)')?\\])|(?<ElementAxis>\\*\\[local-name\\(\\)='(?<LocalName>.*?)'(\\ and\\ namespace-uri\\(\\)='(?<NamespaceUri>.*?)')?\\]))");

		/// <summary>
		/// The literal token strings below are written into the generated unit as the namespace
		/// name and the class name.
		/// </summary>
		private const string _namespaceToken = "$rootnamespace$";

		private const string _contextToken = "$contexttype$";

		private const string _classToken = "$safeitemname$";

		/// <summary>
		/// Returns a unit holding a single namespace named by the namespace token, and that
		/// namespace holds the single generated class.
		/// </summary>
		public static CodeCompileUnit Generate(DataEventItem de)
		{
			CodeCompileUnit compileUnit = new CodeCompileUnit();
			CodeNamespace codeNamespace = new CodeNamespace();
			codeNamespace.Name = _namespaceToken;
			codeNamespace.Types.Add(GenerateClass(de));
			compileUnit.Namespaces.Add(codeNamespace);
			return compileUnit;
		}

		/// <summary>
		/// The assembly name is parsed from the executing assembly's full name so its version can
		/// be stamped into the GeneratedCode attribute.
		/// </summary>
		private static CodeTypeDeclaration GenerateClass(DataEventItem de)
		{
			AssemblyName assemblyName = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
			CodeTypeDeclaration type = new CodeTypeDeclaration(_classToken);
			type.IsPartial = true;
			// The attribute's two arguments are the tool name string and the version of the
			// assembly doing the generating.
			type.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(typeof(GeneratedCodeAttribute)), new CodeAttributeArgument[2]
			{
				new CodeAttributeArgument(new CodePrimitiveExpression("K2")),
				new CodeAttributeArgument(new CodePrimitiveExpression(assemblyName.Version.ToString()))
			}));
			type.Comments.Add(new CodeCommentStatement(Properties.Resources.CodeWarning));
			// A static constructor is always emitted, even when no mapping needs it.
			// GenerateTransform appends statements to it that load each compiled XSL transform
			// once per type.
			CodeTypeConstructor ctor = new CodeTypeConstructor();
			type.Members.Add(ctor);
			AddWarning(ctor.Statements);
			// The counter is shared between the mapping methods and the transform fields, so
			// method PerformMappingN and fields transformDataN and transformOperationN carry the
			// same N. After the loop it equals the number of mappings, which is what the
			// dispatcher needs.
			int counter = 0;
			foreach (Mapping mapping in (CollectionBase)de.MappingCollection)
			{
				type.Members.Add(GenerateMethod(de, mapping, type, ctor, counter++));
			}
			// This overload builds the PerformMapping dispatcher. It must come after the loop
			// because it needs the final counter value.
			type.Members.Add(GenerateMethod(de, counter));
			type.Members.Add(GenerateHasNilAttributeMethod());
			type.Members.Add(GenerateRemoveNilAttributeMethod());
			type.Members.Add(GenerateAddNilAttributeMethod());
			type.Members.Add(GenerateFlattenListMethod());
			return type;
		}

		/// <summary>
		/// Emits FlattenList(object), which replaces a non-null IList argument with its first
		/// element when the list has at least one item. Any other value, including an empty list or
		/// null, is returned unchanged. For example, a list holding "a" and "b" yields "a".
		/// </summary>
		private static CodeTypeMember GenerateFlattenListMethod()
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Attributes = MemberAttributes.Private;
			method.Name = "FlattenList";
			method.ReturnType = new CodeTypeReference(typeof(object));
			method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "obj"));
			CodeVariableReferenceExpression refObj = new CodeVariableReferenceExpression("obj");
			// The null test is combined with BooleanAnd, so GetType is never called on a null
			// argument at run time.
			CodeBinaryOperatorExpression notNull = new CodeBinaryOperatorExpression(refObj, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null));
			CodeMethodInvokeExpression isList = new CodeMethodInvokeExpression(new CodeTypeOfExpression(typeof(IList)), "IsAssignableFrom", new CodeExpression[1]
			{
				new CodeMethodInvokeExpression(refObj, "GetType", new CodeExpression[0])
			});
			CodeConditionStatement listCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(notNull, CodeBinaryOperatorType.BooleanAnd, isList), new CodeStatement[0]);
			method.Statements.Add(listCondition);
			listCondition.TrueStatements.Add(new CodeVariableDeclarationStatement(typeof(IList), "iList", new CodeCastExpression(typeof(IList), refObj)));
			CodeVariableReferenceExpression refList = new CodeVariableReferenceExpression("iList");
			// An empty list fails this test and is returned as the list object itself, not as
			// null.
			CodeConditionStatement countCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeFieldReferenceExpression(refList, "Count"), CodeBinaryOperatorType.GreaterThan, new CodePrimitiveExpression(0)), new CodeStatement[0]);
			listCondition.TrueStatements.Add(countCondition);
			countCondition.TrueStatements.Add(new CodeAssignStatement(refObj, new CodeIndexerExpression(refList, new CodeExpression[1]
			{
				new CodePrimitiveExpression(0)
			})));
			method.Statements.Add(new CodeMethodReturnStatement(refObj));
			return method;
		}

		/// <summary>
		/// Emits AddNilAttribute(XmlNode), which marks a destination node as nil. A null node
		/// returns at once. An attribute node is removed from its owner element. Any other node has
		/// all its children and attributes cleared and then gets an xsi:nil="true" attribute.
		/// </summary>
		private static CodeTypeMember GenerateAddNilAttributeMethod()
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Attributes = MemberAttributes.Private;
			method.Name = "AddNilAttribute";
			method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(XmlNode), "node"));
			method.ReturnType = new CodeTypeReference(typeof(void));
			CodeArgumentReferenceExpression refNode = new CodeArgumentReferenceExpression("node");
			// object.ReferenceEquals is used for the null test so the check does not depend on any
			// equality overloads on XmlNode.
			CodeConditionStatement nullCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(object)), "ReferenceEquals", new CodeExpression[2]
			{
				refNode,
				new CodePrimitiveExpression(null)
			}), new CodeStatement[0]);
			nullCondition.TrueStatements.Add(new CodeMethodReturnStatement());
			method.Statements.Add(nullCondition);
			// The attribute test sits in the false branch of the null test, so GetType is only
			// reached for non-null nodes.
			CodeConditionStatement attributeCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeOfExpression(typeof(XmlAttribute)), "IsAssignableFrom", new CodeExpression[1]
			{
				new CodeMethodInvokeExpression(refNode, "GetType", new CodeExpression[0])
			}), new CodeStatement[0]);
			// An attribute cannot carry xsi:nil, so the attribute itself is dropped from
			// OwnerElement.Attributes instead.
			attributeCondition.TrueStatements.Add(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(new CodeFieldReferenceExpression(new CodeCastExpression(typeof(XmlAttribute), refNode), "OwnerElement"), "Attributes"), "Remove", new CodeExpression[1]
			{
				new CodeCastExpression(typeof(XmlAttribute), refNode)
			}));
			nullCondition.FalseStatements.Add(attributeCondition);
			CodeExpression ownerDocument = new CodeFieldReferenceExpression(refNode, "OwnerDocument");
			// RemoveAll clears both child nodes and existing attributes. Any earlier xsi:nil is
			// therefore gone before the new one is appended, so the attribute is not duplicated.
			attributeCondition.FalseStatements.Add(new CodeMethodInvokeExpression(refNode, "RemoveAll", new CodeExpression[0]));
			CodeConditionStatement elementCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeOfExpression(typeof(XmlElement)), "IsAssignableFrom", new CodeExpression[1]
			{
				new CodeMethodInvokeExpression(refNode, "GetType", new CodeExpression[0])
			}), new CodeStatement[0]);
			// Setting IsEmpty makes an element serialize as a self-closing tag, for example an
			// empty element written in its short form instead of with a start and end tag.
			elementCondition.TrueStatements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeCastExpression(typeof(XmlElement), refNode), "IsEmpty"), new CodePrimitiveExpression(true)));
			attributeCondition.FalseStatements.Add(elementCondition);
			// The attribute is created with the "xsi" prefix and the XML Schema instance
			// namespace, the same local name and namespace that ElementHasNilAttribute and
			// RemoveNilAttribute look for.
			attributeCondition.FalseStatements.Add(new CodeVariableDeclarationStatement(typeof(XmlAttribute), "nilAttribute", new CodeMethodInvokeExpression(ownerDocument, "CreateAttribute", new CodeExpression[3]
			{
				new CodePrimitiveExpression("xsi"),
				new CodePrimitiveExpression("nil"),
				new CodePrimitiveExpression("http://www.w3.org/2001/XMLSchema-instance")
			})));
			CodeVariableReferenceExpression refNilAttribute = new CodeVariableReferenceExpression("nilAttribute");
			attributeCondition.FalseStatements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(refNilAttribute, "Value"), new CodePrimitiveExpression("true")));
			attributeCondition.FalseStatements.Add(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(refNode, "Attributes"), "Append", new CodeExpression[1]
			{
				refNilAttribute
			}));
			return method;
		}

		/// <summary>
		/// Emits RemoveNilAttribute(XmlNode), which deletes an xsi:nil attribute from the node if
		/// one is present. It does nothing for a null node or an attribute node.
		/// </summary>
		private static CodeTypeMember GenerateRemoveNilAttributeMethod()
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Attributes = MemberAttributes.Private;
			method.Name = "RemoveNilAttribute";
			method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(XmlNode), "node"));
			method.ReturnType = new CodeTypeReference(typeof(void));
			CodeArgumentReferenceExpression refNode = new CodeArgumentReferenceExpression("node");
			CodeConditionStatement nullCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(object)), "ReferenceEquals", new CodeExpression[2]
			{
				refNode,
				new CodePrimitiveExpression(null)
			}), new CodeStatement[0]);
			nullCondition.TrueStatements.Add(new CodeMethodReturnStatement());
			method.Statements.Add(nullCondition);
			CodeConditionStatement attributeCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeOfExpression(typeof(XmlAttribute)), "IsAssignableFrom", new CodeExpression[1]
			{
				new CodeMethodInvokeExpression(refNode, "GetType", new CodeExpression[0])
			}), new CodeStatement[0]);
			attributeCondition.TrueStatements.Add(new CodeMethodReturnStatement());
			nullCondition.FalseStatements.Add(attributeCondition);
			// An XPathNavigator is used because MoveToAttribute both finds the attribute by local
			// name and namespace and positions the navigator on it. DeleteSelf can then remove
			// exactly that attribute.
			attributeCondition.FalseStatements.Add(new CodeVariableDeclarationStatement(typeof(XPathNavigator), "nav", new CodeMethodInvokeExpression(refNode, "CreateNavigator", new CodeExpression[0])));
			CodeVariableReferenceExpression refNavigator = new CodeVariableReferenceExpression("nav");
			CodeConditionStatement moveCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(refNavigator, "MoveToAttribute", new CodeExpression[2]
			{
				new CodePrimitiveExpression("nil"),
				new CodePrimitiveExpression("http://www.w3.org/2001/XMLSchema-instance")
			}), new CodeStatement[0]);
			attributeCondition.FalseStatements.Add(moveCondition);
			moveCondition.TrueStatements.Add(new CodeMethodInvokeExpression(refNavigator, "DeleteSelf"));
			return method;
		}

		/// <summary>
		/// Emits ElementHasNilAttribute(XmlNode), whose answer depends on the node. A null node
		/// counts as nil and returns true. An attribute node returns false. Any other node returns
		/// true only when it carries an attribute named nil in the XML Schema instance namespace.
		/// </summary>
		private static CodeTypeMember GenerateHasNilAttributeMethod()
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Attributes = MemberAttributes.Private;
			method.Name = "ElementHasNilAttribute";
			method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(XmlNode), "node"));
			method.ReturnType = new CodeTypeReference(typeof(bool));
			CodeArgumentReferenceExpression refNode = new CodeArgumentReferenceExpression("node");
			CodeConditionStatement nullCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(object)), "ReferenceEquals", new CodeExpression[2]
			{
				refNode,
				new CodePrimitiveExpression(null)
			}), new CodeStatement[0]);
			// Returning true for null lets callers treat a missing source node the same way as an
			// explicitly nil one.
			nullCondition.TrueStatements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(true)));
			method.Statements.Add(nullCondition);
			CodeConditionStatement attributeCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeOfExpression(typeof(XmlAttribute)), "IsAssignableFrom", new CodeExpression[1]
			{
				new CodeMethodInvokeExpression(refNode, "GetType", new CodeExpression[0])
			}), new CodeStatement[0]);
			attributeCondition.TrueStatements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(false)));
			nullCondition.FalseStatements.Add(attributeCondition);
			// The attribute's value is not read, so an xsi:nil="false" attribute still counts as
			// present.
			attributeCondition.FalseStatements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(refNode, "CreateNavigator", new CodeExpression[0]), "MoveToAttribute", new CodeExpression[2]
			{
				new CodePrimitiveExpression("nil"),
				new CodePrimitiveExpression("http://www.w3.org/2001/XMLSchema-instance")
			})));
			return method;
		}

		/// <summary>
		/// Builds PerformMappingN for one mapping. The source and destination are reduced with
		/// Helpers.Simplify, and the runtime data strings that the generated code will pass to the
		/// resolver are taken from them. The body is then chosen by the data event's action. An
		/// action outside the three cases leaves the method holding only the warning comment.
		/// </summary>
		private static CodeTypeMember GenerateMethod(DataEventItem de, Mapping mapping, CodeTypeDeclaration type, CodeTypeConstructor ctor, int counter)
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Name = "PerformMapping" + counter.ToString();
			method.ReturnType = new CodeTypeReference(typeof(void));
			AddWarning(method.Statements);
			// The destination set string always comes from the simplified part, while the source
			// get string may come from either the whole field or its simplified part, depending on
			// the transfer behaviour.
			SolriVoPart destinationPart = Helpers.Simplify(mapping.Destination);
			SolriVo source = mapping.Source;
			SolriVoPart part = Helpers.Simplify(source);
			string setDestRD = ((IRuntimeDataProvider)destinationPart).GetSetRuntimeData();
			// The isXml flag is true when the simplified destination is an XmlFieldPart. It is
			// only passed on to GenerateTransfer.
			bool isXml = destinationPart is XmlFieldPart;
			switch (de.Action)
			{
			case DataEventItem.eAction.TRANSFERDATA:
			{
				bool shouldConvert;
				bool useFieldRuntimeData;
				bool customFlattenList;
				// Helpers.GetTransferBehaviour decides three things: whether a string value should
				// be parsed to the source type, whether the whole source field supplies the
				// runtime data, and whether a list value is flattened to its first item.
				Helpers.GetTransferBehaviour(part, destinationPart, out shouldConvert, out useFieldRuntimeData, out customFlattenList);
				string getSourceRD;
				if (useFieldRuntimeData)
				{
					getSourceRD = ((IRuntimeDataProvider)source).GetGetRuntimeData();
				}
				else
				{
					getSourceRD = ((IRuntimeDataProvider)part).GetGetRuntimeData();
				}
				GenerateTransfer(mapping, method, getSourceRD, setDestRD, isXml, shouldConvert, customFlattenList);
				break;
			}
			case DataEventItem.eAction.MANIPULATEXMLDATA:
			{
				// Manipulate and transform both read the source through the simplified part's
				// runtime data, not through the whole field.
				string getSourceRD = ((IRuntimeDataProvider)part).GetGetRuntimeData();
				GenerateManipulate(mapping, method, getSourceRD, setDestRD);
				break;
			}
			case DataEventItem.eAction.TRANSFORMDATA:
			{
				// The counter is passed on so the transform's static fields get names that match
				// this method's number.
				string getSourceRD = ((IRuntimeDataProvider)part).GetGetRuntimeData();
				GenerateTransform(mapping, method, type, ctor, getSourceRD, setDestRD, counter);
				break;
			}
			}
			return method;
		}

		/// <summary>
		/// Embeds the mapping's XSL into the generated class and emits code to apply it. The
		/// design-time value is Base64 text. It is decoded here and written out as a static byte
		/// array initializer, and a static XslCompiledTransform field is loaded from those bytes in
		/// the static constructor. The mapping method then runs the transform over the source value
		/// read as XML and stores the text result in the destination.
		/// </summary>
		private static void GenerateTransform(Mapping mapping, CodeMemberMethod method, CodeTypeDeclaration type, CodeTypeConstructor ctor, string source, string dest, int counter)
		{
			string designTimeValue = mapping.Xsl.DesignTimeValue;
			// The field is named transformData plus the counter, for example transformData2 for
			// the third mapping, so each transform mapping gets its own byte field.
			CodeMemberField dataField = new CodeMemberField(typeof(byte[]), "transformData" + counter);
			CodeArrayCreateExpression dataArray = new CodeArrayCreateExpression();
			// Convert.FromBase64String throws FormatException when the design-time value is not
			// valid Base64, so generation stops for that data event.
			byte[] data = Convert.FromBase64String(designTimeValue);
			dataArray.CreateType = new CodeTypeReference(typeof(byte));
			foreach (byte value in data)
			{
				dataArray.Initializers.Add(new CodePrimitiveExpression(value));
			}
			dataField.Attributes = MemberAttributes.Private | MemberAttributes.Static;
			dataField.InitExpression = dataArray;
			type.Members.Add(dataField);
			// XslCompiledTransform is constructed with false, which turns debug support off. Being
			// static, the field is compiled once per type and not once per call.
			CodeMemberField transformField = new CodeMemberField(typeof(XslCompiledTransform), "transformOperation" + counter);
			transformField.InitExpression = new CodeObjectCreateExpression(typeof(XslCompiledTransform), new CodeExpression[1]
			{
				new CodePrimitiveExpression(false)
			});
			transformField.Attributes = MemberAttributes.Private | MemberAttributes.Static;
			type.Members.Add(transformField);
			// The stream variable is named ms plus the counter because all transforms' loading
			// code shares the single static constructor body, where one name per transform keeps
			// the declarations from clashing.
			CodeVariableDeclarationStatement streamDeclaration = new CodeVariableDeclarationStatement(typeof(MemoryStream), "ms" + counter, new CodePrimitiveExpression(null));
			CodeVariableReferenceExpression refStream = new CodeVariableReferenceExpression(streamDeclaration.Name);
			ctor.Statements.Add(streamDeclaration);
			// The try/finally pair is the CodeDom form of a using block. The stream is disposed in
			// finally only if it was actually created.
			CodeTryCatchFinallyStatement streamTry = new CodeTryCatchFinallyStatement();
			ctor.Statements.Add(streamTry);
			streamTry.TryStatements.Add(new CodeAssignStatement(refStream, new CodeObjectCreateExpression(typeof(MemoryStream), new CodeExpression[1]
			{
				new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(type.Name), "transformData" + counter)
			})));
			// The null check guards the case where the MemoryStream constructor itself threw
			// before the variable was assigned.
			streamTry.FinallyStatements.Add(new CodeConditionStatement(new CodeBinaryOperatorExpression(refStream, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeStatement[1]
			{
				new CodeExpressionStatement(new CodeMethodInvokeExpression(refStream, "Dispose", new CodeExpression[0]))
			}));
			// The reader is declared inside the stream's try block, so it is always disposed
			// before the stream that it reads from.
			CodeVariableDeclarationStatement readerDeclaration = new CodeVariableDeclarationStatement(typeof(XmlReader), "xr", new CodePrimitiveExpression(null));
			CodeVariableReferenceExpression refReader = new CodeVariableReferenceExpression(readerDeclaration.Name);
			streamTry.TryStatements.Add(readerDeclaration);
			CodeTryCatchFinallyStatement readerTry = new CodeTryCatchFinallyStatement();
			streamTry.TryStatements.Add(readerTry);
			readerTry.TryStatements.Add(new CodeAssignStatement(refReader, new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(XmlReader)), "Create", new CodeExpression[1]
			{
				refStream
			})));
			readerTry.FinallyStatements.Add(new CodeConditionStatement(new CodeBinaryOperatorExpression(refReader, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeStatement[1]
			{
				new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeCastExpression(typeof(IDisposable), refReader), "Dispose", new CodeExpression[0]))
			}));
			// Load runs while both the reader and the stream are still open. Moving it after
			// either finally block would leave it reading from a disposed source.
			readerTry.TryStatements.Add(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(type.Name), transformField.Name), "Load", new CodeExpression[1]
			{
				refReader
			}));
			// Every generated mapping method reaches field values through this.K2.ResolverManager,
			// which the partial class is expected to expose.
			CodeFieldReferenceExpression resolverRef = new CodeFieldReferenceExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "K2"), "ResolverManager");
			// sourceReader is declared outside the try block so that the finally block can see it
			// and dispose it.
			method.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlReader), "sourceReader", new CodePrimitiveExpression(null)));
			CodeVariableReferenceExpression refSourceReader = new CodeVariableReferenceExpression("sourceReader");
			CodeTryCatchFinallyStatement sourceTry = new CodeTryCatchFinallyStatement();
			method.Statements.Add(sourceTry);
			// Convert.ToString turns the resolver's value into text before it is parsed as XML.
			// For a null value Convert.ToString returns an empty string, which then fails as XML
			// input on the first read.
			sourceTry.TryStatements.Add(new CodeAssignStatement(refSourceReader, new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(XmlReader)), "Create", new CodeExpression[1]
			{
				new CodeObjectCreateExpression(typeof(StringReader), new CodeExpression[1]
				{
					new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Convert)), "ToString", new CodeExpression[1]
					{
						new CodeMethodInvokeExpression(resolverRef, "GetValue", new CodeExpression[1]
						{
							new CodePrimitiveExpression(source)
						})
					})
				})
			})));
			sourceTry.FinallyStatements.Add(new CodeConditionStatement(new CodeBinaryOperatorExpression(refSourceReader, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeStatement[1]
			{
				new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeCastExpression(typeof(IDisposable), refSourceReader), "Dispose", new CodeExpression[0]))
			}));
			// The writer sits in a nested try block inside the source reader's try block. Both are
			// therefore disposed in reverse order of creation, the writer first.
			CodeVariableDeclarationStatement writerDeclaration = new CodeVariableDeclarationStatement(typeof(TextWriter), "wr", new CodePrimitiveExpression(null));
			CodeVariableReferenceExpression refWriter = new CodeVariableReferenceExpression(writerDeclaration.Name);
			sourceTry.TryStatements.Add(writerDeclaration);
			CodeTryCatchFinallyStatement writerTry = new CodeTryCatchFinallyStatement();
			sourceTry.TryStatements.Add(writerTry);
			writerTry.TryStatements.Add(new CodeAssignStatement(refWriter, new CodeObjectCreateExpression(typeof(StringWriter), new CodeExpression[0])));
			writerTry.FinallyStatements.Add(new CodeConditionStatement(new CodeBinaryOperatorExpression(refWriter, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeStatement[1]
			{
				new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeCastExpression(typeof(IDisposable), refWriter), "Dispose", new CodeExpression[0]))
			}));
			// The XsltArgumentList is empty, so the stylesheet receives no parameters.
			writerTry.TryStatements.Add(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(type.Name), transformField.Name), "Transform", new CodeExpression[3]
			{
				refSourceReader,
				new CodeObjectCreateExpression(typeof(XsltArgumentList), new CodeExpression[0]),
				refWriter
			}));
			// SetValue is called inside the writer's try block because the StringWriter text must
			// be read before the writer is disposed.
			writerTry.TryStatements.Add(new CodeMethodInvokeExpression(resolverRef, "SetValue", new CodeExpression[2]
			{
				new CodePrimitiveExpression(dest),
				new CodeMethodInvokeExpression(refWriter, "ToString", new CodeExpression[0])
			}));
		}

		/// <summary>
		/// Emits code that loads the source value and the current destination value as
		/// XmlDocuments, copies nodes or values between them for each mapping node, and writes the
		/// whole destination document back. An empty or null destination text leaves destDoc as a
		/// new empty document, so the mapping can build its structure from nothing.
		/// </summary>
		private static void GenerateManipulate(Mapping mapping, CodeMemberMethod method, string source, string dest)
		{
			CodeFieldReferenceExpression resolverRef = new CodeFieldReferenceExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "K2"), "ResolverManager");
			method.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlDocument), "sourceDoc", new CodeObjectCreateExpression(typeof(XmlDocument), new CodeExpression[0])));
			method.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlDocument), "destDoc", new CodeObjectCreateExpression(typeof(XmlDocument), new CodeExpression[0])));
			CodeVariableReferenceExpression refSourceDoc = new CodeVariableReferenceExpression("sourceDoc");
			CodeVariableReferenceExpression refDestDoc = new CodeVariableReferenceExpression("destDoc");
			// The values are read into object variables and cast to string later. The cast throws
			// at run time if the resolver returns a value that is not a string.
			GenerateGetValue(method.Statements, resolverRef, "sourceText", source);
			GenerateGetValue(method.Statements, resolverRef, "destText", dest);
			CodeVariableReferenceExpression refSourceText = new CodeVariableReferenceExpression("sourceText");
			CodeVariableReferenceExpression refDestText = new CodeVariableReferenceExpression("destText");
			CodeCastExpression sourceString = new CodeCastExpression(typeof(string), refSourceText);
			CodeCastExpression destString = new CodeCastExpression(typeof(string), refDestText);
			method.Statements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(refSourceDoc, "LoadXml", new CodeExpression[1]
			{
				sourceString
			})));
			// Only the destination is guarded against empty text. The source is always passed to
			// LoadXml.
			CodeConditionStatement destCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(string)), "IsNullOrEmpty", new CodeExpression[1]
			{
				destString
			}), new CodeStatement[0]);
			destCondition.FalseStatements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(refDestDoc, "LoadXml", new CodeExpression[1]
			{
				destString
			})));
			method.Statements.Add(destCondition);
			method.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "sourceElement"));
			method.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "destElement"));
			CodeVariableReferenceExpression refSourceElement = new CodeVariableReferenceExpression("sourceElement");
			CodeVariableReferenceExpression refDestElement = new CodeVariableReferenceExpression("destElement");
			// A mapping without repeating XPaths copies single nodes. Otherwise
			// GenerateManipulateMultiple copies one destination item for each repeating source
			// node.
			if (mapping.RepeatingXPaths.Count == 0)
			{
				GenerateManipulateSingle(mapping, method, source, dest, refSourceElement, refSourceDoc, refDestElement, refDestDoc);
			}
			else
			{
				GenerateManipulateMultiple(mapping, method, source, dest, refSourceElement, refSourceDoc, refDestElement, refDestDoc);
			}
			// The destination is written back as the OuterXml of the whole document, so nodes
			// created by the guaranteed selects are kept.
			GenerateSetValue(method.Statements, resolverRef, dest, new CodeFieldReferenceExpression(refDestDoc, "OuterXml"));
		}

		/// <summary>
		/// Handles a mapping whose source repeats. At run time it selects every node matching the
		/// first repeating XPath, guarantees a destination root, and optionally clears existing
		/// items. It then appends one new item element per source node and maps each mapping node's
		/// value into that item. The shape of the item element is taken from the first mapping
		/// node's destination path.
		/// </summary>
		private static void GenerateManipulateMultiple(Mapping mapping, CodeMemberMethod method, string source, string dest, CodeVariableReferenceExpression refSourceElement, CodeVariableReferenceExpression refSourceDoc, CodeVariableReferenceExpression refDestElement, CodeVariableReferenceExpression refDestDoc)
		{
			// With no mapping nodes, or with an empty first destination fragment, no item name can
			// be found, so no statements are emitted and the document is written back unchanged.
			if (mapping.MappingNodes.Count == 0)
			{
				return;
			}
			if (string.IsNullOrEmpty(mapping.MappingNodes[0].DestinationXPathFragment))
			{
				return;
			}
			int matchIndex = 0;
			bool isRepeatingSource = false;
			MatchCollection matches;
			// When the first node's source is the repeating path itself, the item element is the
			// first step of its destination fragment. Otherwise it is the last step of the full
			// destination path. For example, if the full path's steps are list then item, the item
			// element is item.
			if (mapping.MappingNodes[0].SourceExtendedXPath != mapping.RepeatingXPaths[0].ExtendedXPath)
			{
				matches = eXPathRegex.Matches(mapping.MappingNodes[0].DestinationExtendedXPath);
				matchIndex = matches.Count - 1;
			}
			else
			{
				matches = eXPathRegex.Matches(mapping.MappingNodes[0].DestinationXPathFragment);
				isRepeatingSource = true;
			}
			// A destination path that the step regex cannot parse gives no item element, so the
			// mapping is skipped.
			if (matches.Count == 0)
			{
				return;
			}
			// matchIndex is 0 for a repeating source and the last step's index otherwise, matching
			// the two cases above.
			Match itemMatch = matches[matchIndex];
			string localName = itemMatch.Groups["LocalName"].Value;
			string namespaceUri = itemMatch.Groups["NamespaceUri"].Value;
			string itemXPath = itemMatch.Value;
			// The repeating path is evaluated against the source document root. Each of its
			// matches becomes one destination item.
			method.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlNodeList), "sourceRootElements", new CodeMethodInvokeExpression(refSourceDoc, "SelectNodes", new CodeExpression[1]
			{
				new CodePrimitiveExpression(mapping.RepeatingXPaths[0].ExtendedXPath)
			})));
			method.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "destinationRootElement"));
			CodeVariableReferenceExpression refSourceRootElements = new CodeVariableReferenceExpression("sourceRootElements");
			CodeVariableReferenceExpression refDestinationRootElement = new CodeVariableReferenceExpression("destinationRootElement");
			// When no source nodes match, nothing is created or cleared. The destination keeps its
			// existing items even if ClearExistingData is set.
			CodeConditionStatement countCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeFieldReferenceExpression(refSourceRootElements, "Count"), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(0)), new CodeStatement[0]);
			method.Statements.Add(countCondition);
			// When the source is not the repeating path, remove is 1. This drops the last step,
			// the item element, so destinationRootElement is the item's parent. For example, a
			// path of root, list, item guarantees root and list only.
			countCondition.TrueStatements.AddRange(GenerateGuaranteedSelect("destMapping", mapping.MappingNodes[0].DestinationExtendedXPath, refDestDoc, refDestDoc, refDestinationRootElement, 0, isRepeatingSource ? 0 : 1));
			if (mapping.ClearExistingData)
			{
				// Existing items are found with the single item step relative to the destination
				// root, so only direct children with the item's name and namespace are removed.
				countCondition.TrueStatements.Add(new CodeVariableDeclarationStatement(typeof(XmlNodeList), "removeItems", new CodeMethodInvokeExpression(refDestinationRootElement, "SelectNodes", new CodeExpression[1]
				{
					new CodePrimitiveExpression(itemXPath)
				})));
				CodeVariableReferenceExpression currentCollection = new CodeVariableReferenceExpression("removeItems");
				// Each selected node is removed through its own ParentNode, so items whose parents
				// differ are also removed.
				CodeIterationStatement removeLoop = new CodeIterationStatement();
				countCondition.TrueStatements.Add(removeLoop);
				removeLoop.InitStatement = new CodeVariableDeclarationStatement(typeof(int), "removeIterator", new CodePrimitiveExpression(0));
				CodeVariableReferenceExpression currentIterator = new CodeVariableReferenceExpression("removeIterator");
				removeLoop.IncrementStatement = new CodeAssignStatement(currentIterator, new CodeBinaryOperatorExpression(currentIterator, CodeBinaryOperatorType.Add, new CodePrimitiveExpression(1)));
				removeLoop.TestExpression = new CodeBinaryOperatorExpression(currentIterator, CodeBinaryOperatorType.LessThan, new CodeFieldReferenceExpression(currentCollection, "Count"));
				removeLoop.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "removeItem", new CodeIndexerExpression(currentCollection, new CodeExpression[1]
				{
					currentIterator
				})));
				CodeVariableReferenceExpression refRemoveItem = new CodeVariableReferenceExpression("removeItem");
				removeLoop.Statements.Add(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(refRemoveItem, "ParentNode"), "RemoveChild", new CodeExpression[1]
				{
					refRemoveItem
				}));
			}
			// Each pass of the item loop handles one source node. It creates a fresh destination
			// element with the item's local name and namespace and appends it under the root
			// before any values are mapped into it.
			CodeVariableReferenceExpression refEnumerator = new CodeVariableReferenceExpression("enumerator");
			CodeIterationStatement itemLoop = new CodeIterationStatement(new CodeVariableDeclarationStatement(typeof(int), "enumerator", new CodePrimitiveExpression(0)), new CodeBinaryOperatorExpression(refEnumerator, CodeBinaryOperatorType.LessThan, new CodeFieldReferenceExpression(refSourceRootElements, "Count")), new CodeAssignStatement(refEnumerator, new CodeBinaryOperatorExpression(refEnumerator, CodeBinaryOperatorType.Add, new CodePrimitiveExpression(1))), new CodeStatement[0]);
			countCondition.TrueStatements.Add(itemLoop);
			itemLoop.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "currentSource", new CodeIndexerExpression(refSourceRootElements, new CodeExpression[1]
			{
				refEnumerator
			})));
			CodeVariableReferenceExpression currentSource = new CodeVariableReferenceExpression("currentSource");
			// CreateElement receives the captured namespace, which is an empty string when the
			// step had no namespace-uri clause.
			itemLoop.Statements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "currentDestination", new CodeMethodInvokeExpression(refDestDoc, "CreateElement", new CodeExpression[2]
			{
				new CodePrimitiveExpression(localName),
				new CodePrimitiveExpression(namespaceUri)
			})));
			CodeVariableReferenceExpression currentDestination = new CodeVariableReferenceExpression("currentDestination");
			itemLoop.Statements.Add(new CodeMethodInvokeExpression(refDestinationRootElement, "AppendChild", new CodeExpression[1]
			{
				currentDestination
			}));
			foreach (MappingNode mappingNode in (CollectionBase)mapping.MappingNodes)
			{
				bool sameSelect = false;
				string relativeXPath;
				// A node whose source is exactly the repeating path reads the repeating node
				// itself. Other nodes read a path relative to it.
				if (mappingNode.SourceExtendedXPath == mapping.RepeatingXPaths[0].ExtendedXPath)
				{
					relativeXPath = mapping.RepeatingXPaths[0].ExtendedXPath;
					sameSelect = true;
				}
				else
				{
					// The repeating prefix and the following separator are cut off. For a
					// repeating path of length 10, for instance, the relative path starts at index
					// 11. This assumes each mapping node's source path begins with the repeating
					// path.
					relativeXPath = mappingNode.SourceExtendedXPath.Substring(mapping.RepeatingXPaths[0].ExtendedXPath.Length + 1);
				}
				if (sameSelect)
				{
					itemLoop.Statements.Add(new CodeAssignStatement(refSourceElement, currentSource));
				}
				else
				{
					itemLoop.Statements.Add(new CodeAssignStatement(refSourceElement, new CodeMethodInvokeExpression(currentSource, "SelectSingleNode", new CodeExpression[1]
					{
						new CodePrimitiveExpression(relativeXPath)
					})));
				}
				// In any mode other than Standard, a source marked nil is treated as missing, so
				// the false branch below writes nil to the destination instead of a value.
				if (mappingNode.MappingMode != MappingMode.Standard)
				{
					CodeConditionStatement nilCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ElementHasNilAttribute", new CodeExpression[1]
					{
						refSourceElement
					}), new CodeStatement[0]);
					nilCondition.TrueStatements.Add(new CodeAssignStatement(refSourceElement, new CodePrimitiveExpression(null)));
					itemLoop.Statements.Add(nilCondition);
				}
				// The same sourceElement variable is reused for each mapping node, so each node's
				// assignment must come before its condition.
				CodeConditionStatement sourceCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(refSourceElement, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeStatement[0]);
				itemLoop.Statements.Add(sourceCondition);
				// The relative path decides whether the source value is read as an element's
				// InnerText or an attribute's Value.
				bool isElementXPath = IsElementXPath(relativeXPath);
				// In Sense mode, a source value equal to the sense design-time value, compared
				// with the != operator, is also sent down the false branch. Matching the sense
				// value therefore produces a nil destination, the same as a missing source.
				if (mappingNode.MappingMode == MappingMode.Sense)
				{
					string propertyName = null;
					switch (mappingNode.SourceXMLOption)
					{
					case MappingNode.eDataOption.InnerXml:
						propertyName = "InnerXml";
						break;
					case MappingNode.eDataOption.OuterXml:
						propertyName = "OuterXml";
						break;
					case MappingNode.eDataOption.Value:
						propertyName = (isElementXPath ? "InnerText" : "Value");
						break;
					}
					// The property read for the comparison follows the source data option. For
					// example, an element source with the Value option is compared by its
					// InnerText.
					sourceCondition.Condition = new CodeBinaryOperatorExpression(sourceCondition.Condition, CodeBinaryOperatorType.BooleanAnd, new CodeBinaryOperatorExpression(new CodeFieldReferenceExpression(refSourceElement, propertyName), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(((SolriVoPart)mappingNode.Sense).DesignTimeValue)));
					CodeMethodInvokeExpression hasNil = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ElementHasNilAttribute", new CodeExpression[1]
					{
						refSourceElement
					});
					// The nil check is repeated here on purpose, so that in Sense mode a nil
					// source that was not already nulled above still fails the condition.
					sourceCondition.Condition = new CodeBinaryOperatorExpression(sourceCondition.Condition, CodeBinaryOperatorType.BooleanAnd, new CodeBinaryOperatorExpression(hasNil, CodeBinaryOperatorType.IdentityEquality, new CodePrimitiveExpression(false)));
				}
				// The destination is built relative to the new item element. When the source is
				// the repeating node itself, the fragment's first step names the item, which
				// already exists, so the selection starts at step index 1.
				sourceCondition.TrueStatements.AddRange(GenerateGuaranteedSelect("match", mappingNode.DestinationXPathFragment, refDestDoc, currentDestination, refDestElement, sameSelect ? 1 : 0));
				// The destination element test uses the fragment, while the source element test
				// uses the relative path computed above.
				sourceCondition.TrueStatements.AddRange(GenerateXmlMap(refSourceElement, mappingNode.SourceXMLOption, refDestElement, refDestDoc, mappingNode.DestinationXMLOption, IsElementXPath(mappingNode.DestinationXPathFragment), isElementXPath, sameSelect));
				if (mappingNode.MappingMode != MappingMode.Standard)
				{
					// The nil path starts at the same fragment index as the value path above.
					sourceCondition.FalseStatements.AddRange(GenerateGuaranteedSelect("match", mappingNode.DestinationXPathFragment, refDestDoc, currentDestination, refDestElement, sameSelect ? 1 : 0));
					sourceCondition.FalseStatements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "AddNilAttribute", new CodeExpression[1]
					{
						refDestElement
					}));
				}
			}
		}

		/// <summary>
		/// Returns true when the last step of the path is an element step. A null or empty path, or
		/// any path the step regex cannot match, gives false and so is treated like an attribute.
		/// </summary>
		private static bool IsElementXPath(string xpath)
		{
			MatchCollection matches = eXPathRegex.Matches((xpath == null) ? string.Empty : xpath);
			if (matches.Count == 0)
			{
				return false;
			}
			// Only the final step decides. A path such as an element followed by an attribute step
			// counts as an attribute path.
			return !matches[matches.Count - 1].Groups["AttributeAxis"].Success;
		}

		/// <summary>
		/// Handles a mapping without repeating paths. Each mapping node reads one source node by
		/// its full extended XPath from the source document root. It then writes into one
		/// destination node guaranteed along the node's full destination path, starting from the
		/// destination document root.
		/// </summary>
		private static void GenerateManipulateSingle(Mapping mapping, CodeMemberMethod method, string source, string dest, CodeVariableReferenceExpression refSourceElement, CodeVariableReferenceExpression refSourceDoc, CodeVariableReferenceExpression refDestElement, CodeVariableReferenceExpression refDestDoc)
		{
			foreach (MappingNode mappingNode in (CollectionBase)mapping.MappingNodes)
			{
				// SelectSingleNode returns the first match only. Any further matches of the same
				// source path are ignored.
				method.Statements.Add(new CodeAssignStatement(refSourceElement, new CodeMethodInvokeExpression(refSourceDoc, "SelectSingleNode", new CodeExpression[1]
				{
					new CodePrimitiveExpression(mappingNode.SourceExtendedXPath)
				})));
				// Outside Standard mode, a nil source is turned into null here so that the false
				// branch writes xsi:nil to the destination.
				if (mappingNode.MappingMode != MappingMode.Standard)
				{
					CodeConditionStatement nilCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ElementHasNilAttribute", new CodeExpression[1]
					{
						refSourceElement
					}), new CodeStatement[0]);
					nilCondition.TrueStatements.Add(new CodeAssignStatement(refSourceElement, new CodePrimitiveExpression(null)));
					method.Statements.Add(nilCondition);
				}
				// The guaranteed-select variables are declared inside this condition's branches,
				// so the prefix "match" can be reused by every mapping node without name clashes
				// in the method.
				CodeConditionStatement sourceCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(refSourceElement, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeStatement[0]);
				method.Statements.Add(sourceCondition);
				// Unlike the repeating case, the full source path is tested here, because there is
				// no relative path.
				bool isElementXPath = IsElementXPath(mappingNode.SourceExtendedXPath);
				// In Sense mode the source's value is compared with the sense design-time value,
				// and an equal value is handled the same as a missing source.
				if (mappingNode.MappingMode == MappingMode.Sense)
				{
					string propertyName = null;
					switch (mappingNode.SourceXMLOption)
					{
					case MappingNode.eDataOption.InnerXml:
						propertyName = "InnerXml";
						break;
					case MappingNode.eDataOption.OuterXml:
						propertyName = "OuterXml";
						break;
					case MappingNode.eDataOption.Value:
						propertyName = (isElementXPath ? "InnerText" : "Value");
						break;
					}
					sourceCondition.Condition = new CodeBinaryOperatorExpression(sourceCondition.Condition, CodeBinaryOperatorType.BooleanAnd, new CodeBinaryOperatorExpression(new CodeFieldReferenceExpression(refSourceElement, propertyName), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(((SolriVoPart)mappingNode.Sense).DesignTimeValue)));
					CodeMethodInvokeExpression hasNil = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ElementHasNilAttribute", new CodeExpression[1]
					{
						refSourceElement
					});
					sourceCondition.Condition = new CodeBinaryOperatorExpression(sourceCondition.Condition, CodeBinaryOperatorType.BooleanAnd, new CodeBinaryOperatorExpression(hasNil, CodeBinaryOperatorType.IdentityEquality, new CodePrimitiveExpression(false)));
				}
				// The destination nodes are created only when the source value is going to be
				// written. In Standard mode a missing source leaves the destination untouched.
				sourceCondition.TrueStatements.AddRange(GenerateGuaranteedSelect("match", mappingNode.DestinationExtendedXPath, refDestDoc, refDestDoc, refDestElement));
				sourceCondition.TrueStatements.AddRange(GenerateXmlMap(refSourceElement, mappingNode.SourceXMLOption, refDestElement, refDestDoc, mappingNode.DestinationXMLOption, IsElementXPath(mappingNode.DestinationExtendedXPath), isElementXPath, false));
				// The false branch builds the same destination path again and marks its last node
				// nil, so a missing source still leaves a nil node in place.
				if (mappingNode.MappingMode != MappingMode.Standard)
				{
					sourceCondition.FalseStatements.AddRange(GenerateGuaranteedSelect("match", mappingNode.DestinationExtendedXPath, refDestDoc, refDestDoc, refDestElement));
					sourceCondition.FalseStatements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "AddNilAttribute", new CodeExpression[1]
					{
						refDestElement
					}));
				}
			}
		}

		/// <summary>
		/// Returns the statements that copy one source node's data into a destination node.
		/// isLeftElement describes the destination and isRightElement the source. An attribute on
		/// either side can only use its Value, so other options are coerced to Value first. An
		/// empty collection comes back when no copy applies. The sameSelect argument does not
		/// affect the result.
		/// </summary>
		private static CodeStatementCollection GenerateXmlMap(CodeVariableReferenceExpression refSourceElement, MappingNode.eDataOption sourceOptions, CodeVariableReferenceExpression refDestElement, CodeVariableReferenceExpression refDestDoc, MappingNode.eDataOption destOption, bool isLeftElement, bool isRightElement, bool sameSelect)
		{
			CodeStatementCollection statements = new CodeStatementCollection();
			// An attribute destination cannot take InnerXml or OuterXml, so it is forced to Value.
			if (!isLeftElement && destOption != MappingNode.eDataOption.Value)
			{
				destOption = MappingNode.eDataOption.Value;
			}
			// The same rule applies to an attribute source.
			if (!isRightElement && sourceOptions != MappingNode.eDataOption.Value)
			{
				sourceOptions = MappingNode.eDataOption.Value;
			}
			CodeStatement statement = null;
			CodeExpression sourceValue = null;
			// A destination option of OuterXml replaces the destination node itself, not just its
			// content. No nil removal is needed, because the old node and its attributes leave the
			// tree.
			if (destOption == MappingNode.eDataOption.OuterXml)
			{
				switch (sourceOptions)
				{
				case MappingNode.eDataOption.Value:
				{
					// A Value source becomes a text node that takes the destination element's
					// place. For example, a source holding the text abc leaves the text abc where
					// the placeholder element was.
					string propertyName = isRightElement ? "InnerText" : "Value";
					sourceValue = new CodeMethodInvokeExpression(refDestDoc, "CreateTextNode", new CodeExpression[1]
					{
						new CodeFieldReferenceExpression(refSourceElement, propertyName)
					});
					statement = new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(refDestElement, "ParentNode"), "ReplaceChild", new CodeExpression[2]
					{
						sourceValue,
						refDestElement
					}));
					statements.Add(statement);
					break;
				}
				// ImportNode with true makes a deep copy owned by the destination document. The
				// node must be imported because a node from the source document cannot be inserted
				// directly.
				case MappingNode.eDataOption.OuterXml:
				{
					statement = new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(refDestElement, "ParentNode"), "ReplaceChild", new CodeExpression[2]
					{
						new CodeMethodInvokeExpression(refDestDoc, "ImportNode", new CodeExpression[2]
						{
							refSourceElement,
							new CodePrimitiveExpression(true)
						}),
						refDestElement
					}));
					statements.Add(statement);
					break;
				}
				// The loop index runs over the source's ChildNodes. ImportNode copies each child
				// without moving it, so the source count stays fixed during the loop.
				case MappingNode.eDataOption.InnerXml:
				{
					CodeVariableReferenceExpression refCurrentItem = new CodeVariableReferenceExpression("currentItem");
					CodeIterationStatement childLoop = new CodeIterationStatement(new CodeVariableDeclarationStatement(typeof(int), "currentItem", new CodePrimitiveExpression(0)), new CodeBinaryOperatorExpression(refCurrentItem, CodeBinaryOperatorType.LessThan, new CodeFieldReferenceExpression(new CodeFieldReferenceExpression(refSourceElement, "ChildNodes"), "Count")), new CodeAssignStatement(refCurrentItem, new CodeBinaryOperatorExpression(refCurrentItem, CodeBinaryOperatorType.Add, new CodePrimitiveExpression(1))), new CodeStatement[0]);
					statements.Add(childLoop);
					CodeExpression currentChild = new CodeIndexerExpression(new CodeFieldReferenceExpression(refSourceElement, "ChildNodes"), new CodeExpression[1]
					{
						refCurrentItem
					});
					CodeExpression importedChild = new CodeMethodInvokeExpression(refDestDoc, "ImportNode", new CodeExpression[2]
					{
						currentChild,
						new CodePrimitiveExpression(true)
					});
					// Each child is inserted directly before the placeholder node and the
					// placeholder is then removed. Because every child goes right before the
					// placeholder, the children keep their source order.
					statement = new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(refDestElement, "ParentNode"), "InsertBefore", new CodeExpression[2]
					{
						importedChild,
						refDestElement
					}));
					childLoop.Statements.Add(statement);
					// The placeholder is removed after the loop. With no source children, the
					// destination node simply disappears.
					statements.Add(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(refDestElement, "ParentNode"), "RemoveChild", new CodeExpression[1]
					{
						refDestElement
					}));
					break;
				}
				}
				return statements;
			}
			// For an element source, each option maps straight to the property of the same name,
			// and Value maps to InnerText.
			if (isRightElement)
			{
				string propertyName2 = null;
				switch (sourceOptions)
				{
				case MappingNode.eDataOption.InnerXml:
					propertyName2 = "InnerXml";
					break;
				case MappingNode.eDataOption.OuterXml:
					propertyName2 = "OuterXml";
					break;
				case MappingNode.eDataOption.Value:
					propertyName2 = "InnerText";
					break;
				}
				sourceValue = new CodeFieldReferenceExpression(refSourceElement, propertyName2);
			}
			else
			{
				// An attribute source can only supply Value, because the options were already
				// coerced above.
				string propertyName3 = null;
				switch (sourceOptions)
				{
				case MappingNode.eDataOption.Value:
					propertyName3 = "Value";
					break;
				case MappingNode.eDataOption.InnerXml:
					break;
				case MappingNode.eDataOption.OuterXml:
					break;
				}
				if (propertyName3 != null)
				{
					sourceValue = new CodeFieldReferenceExpression(refSourceElement, propertyName3);
				}
			}
			// When no source property could be chosen, nothing is written.
			if (sourceValue == null)
			{
				return statements;
			}
			// An element destination takes InnerXml or InnerText. OuterXml never reaches this
			// point because it returned above.
			if (isLeftElement)
			{
				switch (destOption)
				{
				case MappingNode.eDataOption.InnerXml:
					statement = new CodeAssignStatement(new CodeFieldReferenceExpression(refDestElement, "InnerXml"), sourceValue);
					break;
				case MappingNode.eDataOption.Value:
					statement = new CodeAssignStatement(new CodeFieldReferenceExpression(refDestElement, "InnerText"), sourceValue);
					break;
				}
			}
			else
			{
				// An attribute destination only has Value. Any other option leaves statement null,
				// and nothing is written.
				string propertyName4 = null;
				switch (destOption)
				{
				case MappingNode.eDataOption.Value:
					propertyName4 = "Value";
					break;
				case MappingNode.eDataOption.InnerXml:
					break;
				case MappingNode.eDataOption.OuterXml:
					break;
				}
				if (propertyName4 != null)
				{
					statement = new CodeAssignStatement(new CodeFieldReferenceExpression(refDestElement, "Value"), sourceValue);
				}
			}
			// Nil removal is only emitted when an assignment follows, so a node that keeps no new
			// value keeps its nil marker.
			if (statement == null)
			{
				return statements;
			}
			// The xsi:nil attribute is cleared before the value is written, because a node
			// carrying a value must not also be marked nil.
			statements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "RemoveNilAttribute", new CodeExpression[1]
			{
				refDestElement
			}));
			statements.Add(statement);
			return statements;
		}

		private static CodeStatement[] GenerateGuaranteedSelect(string prefix, string xpath, CodeVariableReferenceExpression refDestDoc, CodeVariableReferenceExpression refTempNode, CodeVariableReferenceExpression refDestElement)
		{
			return GenerateGuaranteedSelect(prefix, xpath, refDestDoc, refTempNode, refDestElement, 0);
		}

		private static CodeStatement[] GenerateGuaranteedSelect(string prefix, string xpath, CodeVariableReferenceExpression refDestDoc, CodeVariableReferenceExpression refTempNode, CodeVariableReferenceExpression refDestElement, int startIndex)
		{
			return GenerateGuaranteedSelect(prefix, xpath, refDestDoc, refTempNode, refDestElement, startIndex, 0);
		}

		/// <summary>
		/// Emits code that walks a path one regex step at a time and creates each node that is
		/// missing, so the last node is guaranteed to exist and is assigned to refDestElement.
		/// Steps before startIndex are skipped, and the last remove steps are dropped. Each step
		/// gets a variable named prefix plus the step index, and each step is selected from the
		/// previous step's variable, or from refTempNode for the first step.
		/// </summary>
		private static CodeStatement[] GenerateGuaranteedSelect(string prefix, string xpath, CodeVariableReferenceExpression refDestDoc, CodeVariableReferenceExpression refTempNode, CodeVariableReferenceExpression refDestElement, int startIndex, int remove)
		{
			List<CodeStatement> statements = new List<CodeStatement>();
			// A null path is treated as empty, which gives no matches.
			MatchCollection matches = eXPathRegex.Matches((xpath == null) ? string.Empty : xpath);
			// For example, three steps with remove 1 give count 2, so only steps 0 and 1 are
			// built.
			int count = matches.Count - remove;
			// When nothing is left to walk, the start node itself becomes the destination element.
			// For example, three steps with startIndex 3 simply assign refTempNode.
			if (count <= startIndex)
			{
				statements.Add(new CodeAssignStatement(refDestElement, refTempNode));
			}
			else
			{
				// Variable names use the absolute step index, so with startIndex 1 the first
				// variable is match1. Later steps look up their parent as prefix plus index minus
				// 1, which lines up with those names.
				for (int index = startIndex; index < count; index++)
				{
					Match match = matches[index];
					// Each step is selected relative to the previous node. This works because each
					// step's text, such as `*[local-name()='b']`, is a valid relative XPath on its
					// own.
					CodeVariableReferenceExpression refParent = (index == startIndex) ? refTempNode : new CodeVariableReferenceExpression(prefix + (index - 1));
					CodeVariableDeclarationStatement declaration = new CodeVariableDeclarationStatement(typeof(XmlNode), prefix + index, new CodeMethodInvokeExpression(refParent, "SelectSingleNode", new CodeExpression[1]
					{
						new CodePrimitiveExpression(match.Value)
					}));
					statements.Add(declaration);
					CodeVariableReferenceExpression refCurrent = new CodeVariableReferenceExpression(prefix + index);
					CodeConditionStatement missingCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(refCurrent, CodeBinaryOperatorType.IdentityEquality, new CodePrimitiveExpression(null)), new CodeStatement[0]);
					statements.Add(missingCondition);
					// An attribute step is created with CreateAttribute and appended to the
					// parent's Attributes. An element step is created with CreateElement and
					// appended as a child.
					bool success = match.Groups["AttributeAxis"].Success;
					string createMethod = success ? "CreateAttribute" : "CreateElement";
					// The namespace is passed only when the step had a namespace-uri clause.
					// Otherwise the one-argument overload creates the node with no namespace.
					CodeExpression[] parameters = match.Groups["NamespaceUri"].Success ? new CodeExpression[2]
					{
						new CodePrimitiveExpression(match.Groups["LocalName"].Value),
						new CodePrimitiveExpression(match.Groups["NamespaceUri"].Value)
					} : new CodeExpression[1]
					{
						new CodePrimitiveExpression(match.Groups["LocalName"].Value)
					};
					// Only missing nodes are created, so running the same generated code twice
					// does not duplicate nodes that already exist.
					missingCondition.TrueStatements.Add(new CodeAssignStatement(refCurrent, new CodeMethodInvokeExpression(refDestDoc, createMethod, parameters)));
					// Appending an attribute to a parent that is itself an attribute fails at run
					// time, so attribute steps are expected only as the last step of a path.
					if (success)
					{
						missingCondition.TrueStatements.Add(new CodeMethodInvokeExpression(new CodeFieldReferenceExpression(refParent, "Attributes"), "Append", new CodeExpression[1]
						{
							new CodeCastExpression(typeof(XmlAttribute), refCurrent)
						}));
					}
					else
					{
						missingCondition.TrueStatements.Add(new CodeMethodInvokeExpression(refParent, "AppendChild", new CodeExpression[1]
						{
							refCurrent
						}));
					}
					// Only the final built step is assigned to the destination variable.
					// Intermediate nodes are kept only in their own prefixed variables.
					if (index == count - 1)
					{
						statements.Add(new CodeAssignStatement(refDestElement, refCurrent));
					}
				}
			}
			return statements.ToArray();
		}

		/// <summary>
		/// Adds the resource warning text as an ordinary comment statement to the start of a
		/// generated body, with false meaning it is not emitted as a documentation comment.
		/// </summary>
		private static void AddWarning(CodeStatementCollection statements)
		{
			statements.Add(new CodeCommentStatement(Properties.Resources.CodeWarning, false));
		}

		/// <summary>
		/// Emits an object variable named varName that holds the resolver's value for the given
		/// runtime data string. The caller must keep varName unique within the scope that receives
		/// the statement.
		/// </summary>
		private static void GenerateGetValue(CodeStatementCollection method, CodeFieldReferenceExpression resolverRef, string varName, string source)
		{
			CodeVariableDeclarationStatement declaration = new CodeVariableDeclarationStatement(typeof(object), varName, new CodeMethodInvokeExpression(resolverRef, "GetValue", new CodeExpression[1]
			{
				new CodePrimitiveExpression(source)
			}));
			method.Add(declaration);
		}

		/// <summary>
		/// Emits a statement that stores newValue in the resolver under the given runtime data
		/// string.
		/// </summary>
		private static void GenerateSetValue(CodeStatementCollection method, CodeFieldReferenceExpression resolverRef, string source, CodeExpression newValue)
		{
			method.Add(new CodeMethodInvokeExpression(resolverRef, "SetValue", new CodeExpression[2]
			{
				new CodePrimitiveExpression(source),
				newValue
			}));
		}

		/// <summary>
		/// Returns an expression that converts a string expression to the type with the given
		/// simple name, matched by Type.Name so that, for example, Int32 becomes Convert.ToInt32.
		/// Guid uses its string constructor, and TimeSpan uses TimeSpan.Parse. Any other type name
		/// returns the expression unchanged.
		/// </summary>
		private static CodeExpression GetConvertMethod(Type sourceType, CodeExpression expression, bool isXml)
		{
			string name = sourceType.Name;
			// XML-sourced text is parsed with XmlConvert, which uses XML Schema formats and
			// invariant rules instead of the culture-sensitive Convert methods.
			if (isXml)
			{
				return GetConvertMethodXml(name, expression, isXml);
			}
			// Because the match is on Type.Name, a type with the same simple name from another
			// namespace would also be matched.
			switch (name)
			{
			case "Boolean":
			case "Byte":
			case "Char":
			case "DateTime":
			case "Decimal":
			case "Double":
			case "Int16":
			case "Int32":
			case "Int64":
			case "SByte":
			case "Single":
			case "String":
			case "UInt16":
			case "UInt32":
			case "UInt64":
				return new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Convert)), "To" + name, new CodeExpression[1]
				{
					expression
				});
			// Guid and TimeSpan have no Convert.To method, so they are built from the string by
			// other means.
			case "Guid":
				return new CodeObjectCreateExpression(new CodeTypeReference(typeof(Guid)), new CodeExpression[1]
				{
					expression
				});
			case "TimeSpan":
				return new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(TimeSpan)), "Parse", new CodeExpression[1]
				{
					expression
				});
			default:
				return expression;
			}
		}

		/// <summary>
		/// Maps a simple type name to the XmlConvert method of the form To plus the name, for
		/// example TimeSpan to XmlConvert.ToTimeSpan. Unknown names return the expression
		/// unchanged. The isXml argument is not read.
		/// </summary>
		private static CodeExpression GetConvertMethodXml(string sourceTypeName, CodeExpression expression, bool isXml)
		{
			switch (sourceTypeName)
			{
			case "Boolean":
			case "Byte":
			case "Char":
			case "DateTime":
			case "Decimal":
			case "Double":
			case "Guid":
			case "Int16":
			case "Int32":
			case "Int64":
			case "SByte":
			case "Single":
			case "String":
			case "UInt16":
			case "UInt32":
			case "UInt64":
			case "TimeSpan":
				return new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(XmlConvert)), "To" + sourceTypeName, new CodeExpression[1]
				{
					expression
				});
			default:
				return expression;
			}
		}

		/// <summary>
		/// Emits a direct value transfer. The generated code reads the source value, optionally
		/// flattens a list, parses a string into the source type, and converts it to the
		/// destination type. It then either writes it straight to the destination or, outside
		/// Standard mode, writes it into the XML node named by the destination's XPath, with nil
		/// handling. Some unsupported combinations, such as a Guid going to a type other than Guid
		/// or string, throw at generation time.
		/// </summary>
		private static void GenerateTransfer(Mapping mapping, CodeMemberMethod method, string getSourceRD, string setDestRD, bool isXml, bool shouldConvert, bool customFlattenList)
		{
			CodeFieldReferenceExpression resolverRef = new CodeFieldReferenceExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "K2"), "ResolverManager");
			// The value is read into an object variable named resultValue, which the rest of the
			// generated method reads and reassigns.
			GenerateGetValue(method.Statements, resolverRef, "resultValue", getSourceRD);
			CodeVariableReferenceExpression refResult = new CodeVariableReferenceExpression("resultValue");
			// Flattening happens before any type test, so a one-item list holding a string can
			// still be parsed below.
			if (customFlattenList)
			{
				method.Statements.Add(new CodeAssignStatement(refResult, new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "FlattenList", new CodeExpression[1]
				{
					refResult
				})));
			}
			// The source type resolution can return object, in which case the runtime type is
			// tested before converting, further down.
			Type destinationType = Helpers.ResolveType(mapping.Destination);
			Type sourceType = Helpers.ResolveTypeSupportingObject(mapping.Source);
			// A source field typed as anything but string or object may still hold string text at
			// run time. That text is parsed into the declared source type so the cast below works.
			// For example, the text 42 from an Int32 source becomes the integer 42.
			if (sourceType != typeof(string) && sourceType != typeof(object) && shouldConvert)
			{
				CodeConditionStatement stringCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeBinaryOperatorExpression(refResult, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), CodeBinaryOperatorType.BooleanAnd, new CodeBinaryOperatorExpression(new CodeMethodInvokeExpression(refResult, "GetType", new CodeExpression[0]), CodeBinaryOperatorType.IdentityEquality, new CodeTypeOfExpression(typeof(string)))), new CodeStatement[0]);
				method.Statements.Add(stringCondition);
				CodeCastExpression stringValue = new CodeCastExpression(typeof(string), refResult);
				// The parser is XmlConvert only when the source field has exactly one part and it
				// is an XmlFieldPart.
				bool sourceIsXml = GetSourceIsXml(mapping.Source);
				stringCondition.TrueStatements.Add(new CodeAssignStatement(refResult, GetConvertMethod(sourceType, stringValue, sourceIsXml)));
			}
			// All writes happen inside this null test, so a null source value writes nothing in
			// Standard mode and writes nil in the other modes.
			CodeConditionStatement valueCondition = new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression("resultValue"), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)), new CodeStatement[0]);
			method.Statements.Add(valueCondition);
			// The starting conversion is a plain cast to the source type. The branches below wrap
			// it further when the destination type differs.
			CodeExpression convertedValue = new CodeCastExpression(sourceType, new CodeVariableReferenceExpression("resultValue"));
			// A Guid goes only to a Guid or a string destination. Any other destination type stops
			// generation with the resource message.
			if (sourceType == typeof(Guid))
			{
				if (destinationType != typeof(Guid))
				{
					if (destinationType == typeof(string))
					{
						convertedValue = new CodeMethodInvokeExpression(convertedValue, "ToString", new CodeExpression[0]);
					}
					else
					{
						throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.GuidToNonString, new object[1]
						{
							destinationType
						}));
					}
				}
			}
			else if (sourceType != destinationType)
			{
				// Strings and byte arrays are bridged with Base64. For example, the text AQI=
				// becomes the two bytes 1 and 2, and the reverse case encodes them back to that
				// text.
				if (sourceType == typeof(string) && destinationType == typeof(byte[]))
				{
					convertedValue = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Convert)), "FromBase64String", new CodeExpression[1]
					{
						convertedValue
					});
					convertedValue = new CodeCastExpression(destinationType, convertedValue);
				}
				else if (sourceType == typeof(byte[]) && destinationType == typeof(string))
				{
					convertedValue = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Convert)), "ToBase64String", new CodeExpression[1]
					{
						convertedValue
					});
					convertedValue = new CodeCastExpression(destinationType, convertedValue);
				}
				else if (sourceType == typeof(TimeSpan) && destinationType == typeof(string))
				{
					// This branch calls ToString on resultValue directly, without the cast, which
					// gives the same text for a boxed TimeSpan.
					convertedValue = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("resultValue"), "ToString", new CodeExpression[0]);
				}
				else if (sourceType == typeof(TimeSpan) && destinationType == typeof(DateTime))
				{
					// A TimeSpan goes to a DateTime through its text form, for example 01:30:00
					// parsed by Convert.ToDateTime.
					CodeMethodInvokeExpression expression = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("resultValue"), "ToString", new CodeExpression[0]);
					convertedValue = GetConvertMethod(destinationType, expression, isXml: false);
				}
				else if (sourceType == typeof(DateTime) && destinationType == typeof(string))
				{
					// A DateTime becomes a date-only string in yyyy-MM-dd form when the source's
					// first part is a SmartObjectFieldPart whose first selected return has the
					// type Date. For example, noon on the fifth of March of some year gives that
					// year-03-05 with no time. Otherwise the default ToString format is used.
					string format = string.Empty;
					SolriVoPartCollection parts = mapping.Source.Parts;
					if (parts.Count > 0 && parts[0] is SmartObjectFieldPart)
					{
						List<Return> selectedReturn = (parts[0] as SmartObjectFieldPart).GetSelectedReturn;
						if (selectedReturn.Count > 0 && selectedReturn[0].Type == "Date")
						{
							format = "yyyy-MM-dd";
						}
					}
					if (!string.IsNullOrEmpty(format))
					{
						convertedValue = new CodeMethodInvokeExpression(convertedValue, "ToString", new CodeExpression[1]
						{
							new CodePrimitiveExpression(format)
						});
					}
					else
					{
						convertedValue = new CodeMethodInvokeExpression(convertedValue, "ToString", new CodeExpression[0]);
					}
				}
				else if (mapping.MappingMode == MappingMode.Standard)
				{
					// In Standard mode any other type pair goes through Convert.ChangeType and a
					// cast to the destination type, which throws at run time when the value cannot
					// be converted.
					convertedValue = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Convert)), "ChangeType", new CodeExpression[2]
					{
						convertedValue,
						new CodeTypeOfExpression(destinationType)
					});
					convertedValue = new CodeCastExpression(destinationType, convertedValue);
				}
				else if (sourceType != null)
				{
					// Outside Standard mode the value goes into XML text, so it is formatted with
					// XmlConvert.ToString unless the destination is already a string.
					if (destinationType != typeof(string))
					{
						convertedValue = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(XmlConvert)), "ToString", new CodeExpression[1]
						{
							convertedValue
						});
					}
				}
				else
				{
					// A null conversion expression is reached only when the source type is null.
					convertedValue = null;
				}
			}
			// In Sense mode, a value whose text equals the sense design-time value is treated like
			// a null value and follows the nil branch.
			if (mapping.MappingMode == MappingMode.Sense)
			{
				valueCondition.Condition = new CodeBinaryOperatorExpression(valueCondition.Condition, CodeBinaryOperatorType.BooleanAnd, new CodeBinaryOperatorExpression(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("resultValue"), "ToString", new CodeExpression[0]), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(((SolriVoPart)mapping.Sense).DesignTimeValue)));
			}
			// Outside Standard mode the destination is an XML field. Its whole document is read,
			// the node at its path is guaranteed, set and un-nilled, and the document is written
			// back. The false branch marks that node nil instead.
			if (mapping.MappingMode != MappingMode.Standard)
			{
				// The first destination part is cloned so that its XPath can be changed without
				// altering the mapping itself.
				XmlFieldPart xmlPart = ((PersistableObject)mapping.Destination.Parts[0]).Clone<XmlFieldPart>();
				xmlPart.ValueType = typeof(string);
				// The element test is made on the original extended XPath before it is replaced,
				// so it still describes the target node and not the document root.
				bool isElementXPath = IsElementXPath(xmlPart.ExtendedXPath);
				// With the path reset to the root, the runtime data strings taken next get and set
				// the whole XML document and not just the target node.
				xmlPart.XPath = "/";
				xmlPart.ExtendedXPath = "/";
				string getDestRD = ((IRuntimeDataProvider)xmlPart).GetGetRuntimeData();
				string setDestRD2 = ((IRuntimeDataProvider)xmlPart).GetSetRuntimeData();
				valueCondition.TrueStatements.Add(new CodeVariableDeclarationStatement(typeof(XmlDocument), "destDoc", new CodeObjectCreateExpression(typeof(XmlDocument), new CodeExpression[0])));
				CodeVariableReferenceExpression refDestDoc = new CodeVariableReferenceExpression("destDoc");
				// Both branches declare their own destDoc, destText and destElement, so the same
				// names appear in sibling blocks without clashing.
				GenerateGetValue(valueCondition.TrueStatements, resolverRef, "destText", getDestRD);
				CodeVariableReferenceExpression refDestText = new CodeVariableReferenceExpression("destText");
				CodeCastExpression destString = new CodeCastExpression(typeof(string), refDestText);
				// The document is loaded only when the current destination text is not empty.
				// Otherwise it stays empty and the whole path is created.
				CodeConditionStatement destCondition = new CodeConditionStatement(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(string)), "IsNullOrEmpty", new CodeExpression[1]
				{
					destString
				}), new CodeStatement[0]);
				destCondition.FalseStatements.Add(new CodeMethodInvokeExpression(refDestDoc, "LoadXml", new CodeExpression[1]
				{
					destString
				}));
				valueCondition.TrueStatements.Add(destCondition);
				// destElement starts at the document, and the guaranteed select then replaces it
				// with the node at the destination path.
				valueCondition.TrueStatements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "destElement", refDestDoc));
				CodeVariableReferenceExpression refDestElement = new CodeVariableReferenceExpression("destElement");
				// The original destination path, not the cloned one, is walked here, because the
				// clone now points at the root.
				valueCondition.TrueStatements.AddRange(GenerateGuaranteedSelect("transferSelect", ((XmlFieldPart)mapping.Destination.Parts[0]).ExtendedXPath, refDestDoc, refDestDoc, refDestElement));
				// An element target takes the value as InnerText, and an attribute target takes it
				// as Value.
				valueCondition.TrueStatements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(refDestElement, isElementXPath ? "InnerText" : "Value"), convertedValue));
				// xsi:nil is cleared after the value is set, so a node that was nil before now
				// carries only the value.
				valueCondition.TrueStatements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "RemoveNilAttribute", new CodeExpression[1]
				{
					refDestElement
				}));
				GenerateSetValue(valueCondition.TrueStatements, resolverRef, setDestRD2, new CodeFieldReferenceExpression(refDestDoc, "OuterXml"));
				valueCondition.FalseStatements.Add(new CodeVariableDeclarationStatement(typeof(XmlDocument), "destDoc", new CodeObjectCreateExpression(typeof(XmlDocument), new CodeExpression[0])));
				GenerateGetValue(valueCondition.FalseStatements, resolverRef, "destText", getDestRD);
				// The same condition object is added to the false branch. It generates the same
				// load-if-not-empty code, which refers by name to the destDoc and destText
				// declared in that branch.
				valueCondition.FalseStatements.Add(destCondition);
				valueCondition.FalseStatements.Add(new CodeVariableDeclarationStatement(typeof(XmlNode), "destElement", refDestDoc));
				valueCondition.FalseStatements.AddRange(GenerateGuaranteedSelect("transferSelect", ((XmlFieldPart)mapping.Destination.Parts[0]).ExtendedXPath, refDestDoc, refDestDoc, refDestElement));
				valueCondition.FalseStatements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "AddNilAttribute", new CodeExpression[1]
				{
					refDestElement
				}));
				GenerateSetValue(valueCondition.FalseStatements, resolverRef, setDestRD2, new CodeFieldReferenceExpression(refDestDoc, "OuterXml"));
			}
			else
			{
				// In Standard mode the converted value replaces resultValue only when the declared
				// types differ. For matching types the raw value is written as read.
				if (sourceType != null && destinationType != sourceType)
				{
					CodeAssignStatement assignResult = new CodeAssignStatement(new CodeVariableReferenceExpression("resultValue"), convertedValue);
					// An object-typed source is converted only when its runtime type is not
					// already the destination type. For example, a boxed Int32 going to an Int32
					// destination is left as it is.
					if (sourceType == typeof(object))
					{
						CodeConditionStatement typeCondition = new CodeConditionStatement();
						// The parameterless CodePrimitiveExpression emits null, so this is a null
						// test joined with BooleanAnd before GetType is called.
						typeCondition.Condition = new CodeBinaryOperatorExpression(new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression("resultValue"), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression()), CodeBinaryOperatorType.BooleanAnd, new CodeBinaryOperatorExpression(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("resultValue"), "GetType", new CodeExpression[0]), CodeBinaryOperatorType.IdentityInequality, new CodeTypeOfExpression(destinationType)));
						typeCondition.TrueStatements.Add(assignResult);
						valueCondition.TrueStatements.Add(typeCondition);
					}
					else
					{
						valueCondition.TrueStatements.Add(assignResult);
					}
				}
				// The write uses the destination runtime data string from the simplified
				// destination part.
				valueCondition.TrueStatements.Add(new CodeMethodInvokeExpression(resolverRef, "SetValue", new CodeExpression[2]
				{
					new CodePrimitiveExpression(setDestRD),
					new CodeVariableReferenceExpression("resultValue")
				}));
			}
		}

		/// <summary>
		/// Emits the parameterless PerformMapping method, which calls PerformMapping0 to
		/// PerformMapping(totalCount minus 1) in order. For example, a total of 3 gives calls to
		/// methods 0, 1 and 2, each followed by Commit.
		/// </summary>
		private static CodeTypeMember GenerateMethod(DataEventItem de, int totalCount)
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Name = "PerformMapping";
			method.ReturnType = new CodeTypeReference(typeof(void));
			AddWarning(method.Statements);
			CodeFieldReferenceExpression resolverRef = new CodeFieldReferenceExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "K2"), "ResolverManager");
			// With a total of 0 the method holds only the warning comment.
			for (int i = 0; i < totalCount; i++)
			{
				method.Statements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "PerformMapping" + i.ToString(), new CodeExpression[0]));
				// Commit runs after each mapping and not once at the end, so each later mapping
				// reads the values committed by the mappings before it.
				method.Statements.Add(new CodeMethodInvokeExpression(resolverRef, "Commit", new CodeExpression[0]));
			}
			return method;
		}

		/// <summary>
		/// Returns true only when the field has exactly one part and that part is an XmlFieldPart.
		/// A null field or a multi-part field gives false, which selects Convert instead of
		/// XmlConvert parsing.
		/// </summary>
		private static bool GetSourceIsXml(SolriVo field)
		{
			if (field == null)
			{
				return false;
			}
			if (field.Parts.Count == 1)
			{
				return field.Parts[0] is XmlFieldPart;
			}
			return false;
		}
	}
}

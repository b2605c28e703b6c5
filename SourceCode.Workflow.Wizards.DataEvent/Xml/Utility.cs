/*
 * Extension helpers for qualified-name keys, null-tolerant formatting, and rebuilding attribute
 * objects from CodeDOM attribute declarations. The generic lookups match declarations whose name
 * equals the attribute type's full name. Each match goes through ConvertAttributeDeclaration,
 * which builds the attribute by reflection from positional primitive arguments and then sets the
 * named ones.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml
{
	// To prevent namespace conflicts when using extensions
	static class Utility
	{
		public static string Identify(this XmlQualifiedName name)
		{
			// A NUL separator, which XML names cannot contain, keeps ('a','bc') and ('ab','c') as
			// different keys.
			return name.Namespace + "\0" + name.Name;
		}

		public static string F(this string format, params object[] args)
		{
			// A null format returns null instead of letting string.Format throw.
			if (format == null)
				return null;
			return string.Format(format, args);
		}

		public static CodeAttributeDeclaration GetAttribute(
			this CodeTypeMember prop, string name)
		{
			// Name matching is exact and returns the first match, or null when none matches.
			foreach (CodeAttributeDeclaration attr in prop.CustomAttributes)
				if (attr.Name == name)
					return attr;
			return null;
		}

		public static CodeAttributeDeclaration[] GetAttributes(
			this CodeTypeMember prop, string name)
		{
			List<CodeAttributeDeclaration> attrs = new List<CodeAttributeDeclaration>();
			foreach (CodeAttributeDeclaration attr in prop.CustomAttributes)
				if (attr.Name == name)
					attrs.Add(attr);
			return attrs.ToArray();
		}

		public static T GetAttribute<T>(this CodeTypeMember member)
			where T : System.Attribute
		{
			CodeAttributeDeclaration codeattr = GetAttribute(member, typeof(T).FullName);
			if (codeattr == null)
				return null;

			CodeAttributeArgument[] unknowns;
			return ConvertAttributeDeclaration<T>(codeattr, out unknowns);
		}

		public static T[] GetAttributes<T>(this CodeTypeMember member)
			where T : System.Attribute
		{
			CodeAttributeDeclaration[] attrs = GetAttributes(member, typeof(T).FullName);
			List<T> ret = new List<T>();
			CodeAttributeArgument[] unknowns;
			foreach (CodeAttributeDeclaration attr in attrs)
			{
				ret.Add(ConvertAttributeDeclaration<T>(attr, out unknowns));
			}
			return ret.ToArray();
		}

		public static ArgumentInfo<T>[] GetAttributesWithUnknowns<T>(this CodeTypeMember member)
			where T : System.Attribute
		{
			CodeAttributeDeclaration[] attrs = GetAttributes(member, typeof(T).FullName);
			List<ArgumentInfo<T>> ret = new List<ArgumentInfo<T>>();
			foreach (CodeAttributeDeclaration attr in attrs)
			{
				CodeAttributeArgument[] unknowns;
				ret.Add(new ArgumentInfo<T>(ConvertAttributeDeclaration<T>(attr, out unknowns), unknowns));
			}
			return ret.ToArray();
		}

		public static T ConvertAttributeDeclaration<T>(this CodeAttributeDeclaration decl, 
			out CodeAttributeArgument[] unknownArguments)
			where T : System.Attribute
		{
			ArrayList unnamedArguments = new ArrayList();
			List<CodeAttributeArgument> namedArguments = new List<CodeAttributeArgument>();
			List<CodeAttributeArgument> unknowns = new List<CodeAttributeArgument>();
			foreach (CodeAttributeArgument argument in decl.Arguments)
			{
				try
				{
					// Positional arguments must be CodePrimitiveExpression values; any other value
					// fails the cast and is recorded as unknown instead of being passed to the
					// constructor.
					if (string.IsNullOrEmpty(argument.Name))
						unnamedArguments.Add(((CodePrimitiveExpression)argument.Value).Value);
					else
						namedArguments.Add(argument);
				}
				catch
				{
					unknowns.Add(argument);
				}
			}
			unknownArguments = unknowns.ToArray();
			// The constructor is chosen from the positional values in order; if none fits, the
			// reflection exception reaches the caller.
			object result = Activator.CreateInstance(typeof(T), unnamedArguments.ToArray());
			foreach (CodeAttributeArgument argument in namedArguments)
			{
				System.Reflection.PropertyInfo prop =
					typeof(T).GetProperty(argument.Name);
				try
				{
					object val = ((CodePrimitiveExpression)argument.Value).Value;

					// Named arguments set a public property first, otherwise a public field; a
					// name with neither throws into the empty catch below, as do non-primitive
					// values, so such arguments are skipped without being added to
					// unknownArguments.
					if (prop == null)
					{
						System.Reflection.FieldInfo field =
							typeof(T).GetField(argument.Name);
						if (field == null)
							throw new InvalidOperationException(
								argument.Name + " is not a parameter of " + decl.Name);
						field.SetValue(result, val);
					}
					else
						prop.SetValue(result, val, null);
				}
				catch
				{
				}
			}

			return result as T;
		}
	}
}

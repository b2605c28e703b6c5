/*
 * Holds reflection helpers for the function browser. It finds the function DLLs and reads display
 * name, description, category and icon from framework attributes, falling back to fixed defaults.
 * It also detects optional parameters and builds node labels. The attribute readers use the first
 * matching attribute and swallow any exception, returning the fallback.
 */
using System;
using System.Text;
using System.Reflection;
using SourceCode.Workflow.Functions.Design;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using SourceCode.Configuration;
using SourceCode.Framework;


namespace SourceCode.Workflow.Functions.Wizard.Plugin
{
	public class Utility
	{
		/// <summary>
		/// Only DLLs directly inside "&lt;configuration folder&gt;\Functions" are returned; an
		/// unset or missing folder gives an empty array.
		/// </summary>
		public static string[] GetAssemblies()
		{
			string folder = ConfigurationManager.ConfigurationFolder;
			if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder + "\\Functions"))
				return Directory.GetFiles(folder + "\\Functions", "*.dll");
			else
				return new string[0];
		}


		/// <summary>
		/// Accepts a MethodInfo or ParameterInfo; any other object, including null, gets "No name".
		/// </summary>
		public static string GetName(object obj)
		{
			object[] attributes = null;
			string defaultName = "No name";

			if (obj is MethodInfo)
			{
				attributes = ((MethodInfo)(obj)).GetCustomAttributes(false);
				defaultName = ((MethodInfo)(obj)).Name;
			}
			else if (obj is ParameterInfo)
			{
				attributes = ((ParameterInfo)(obj)).GetCustomAttributes(false);
				defaultName = ((ParameterInfo)(obj)).Name;
			}
			if (attributes != null)
			{
				try
				{
					foreach (var att in attributes)
					{
						if (att is global::SourceCode.Framework.DisplayNameAttribute)
						{
							return ((global::SourceCode.Framework.DisplayNameAttribute)att).DisplayName;
						}
					}
				}
				catch
				{
				}
			}
			return defaultName;
		}

		/// <summary>
		/// A null array makes the loop throw, which is caught, so the result is "No description".
		/// </summary>
		public static string GetDescription(object[] attributes)
		{
			try
			{
				foreach (var att in attributes)
				{
					if (att is global::SourceCode.Framework.DescriptionAttribute)
					{
						return ((global::SourceCode.Framework.DescriptionAttribute)att).Description;
					}
				}
			}
			catch
			{
			}
			return "No description";
		}


		/// <summary>
		/// An empty string means no category, and FunctionRootItem skips it.
		/// </summary>
		public static string GetCategory(object[] attributes)
		{
			try
			{
				foreach (var att in attributes)
				{
					if (att is global::SourceCode.Framework.CategoryAttribute)
					{
						return ((global::SourceCode.Framework.CategoryAttribute)att).Category;
					}
				}
			}
			catch
			{
			}
			return string.Empty;
		}


		/// <summary>
		/// The attribute's image for the type is re-encoded as PNG into a new Bitmap. The result is
		/// null when there is no icon attribute or anything fails.
		/// </summary>
		public static Bitmap GetImage(Type type, object[] attributes)
		{
			try
			{
				foreach (var att in attributes)
				{
					if (att is global::SourceCode.Framework.Design.K2IconAttribute)
					{
						Image image = ((global::SourceCode.Framework.Design.K2IconAttribute)att).GetImage(type);

						MemoryStream ms = new MemoryStream();
						image.Save(ms, ImageFormat.Png);
						Bitmap bmp = new Bitmap(ms);
						ms.Close();
						ms.Dispose();
						return bmp;
					}
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Inherited attributes are included; only OptionalAttribute marks a parameter optional.
		/// </summary>
		public static bool IsOptionalParameter(ParameterInfo parameter)
		{
			foreach (var att in parameter.GetCustomAttributes(true))
			{
				if (att is System.Runtime.InteropServices.OptionalAttribute)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Example: Add with parameters a and b, no display names, returning Int32 gives "Add(a,
		/// b)(&lt;friendly Int32&gt;)". A method with no parameters gives "Now(&lt;friendly
		/// type&gt;)", because the return-type parentheses are always added.
		/// </summary>
		public static string GenerateName(MethodInfo method)
		{
			StringBuilder builder = new StringBuilder(GetName(method));

			#region Parameters
			if (method.GetParameters().Length > 0)
			{
				builder.Append("(");
				int x = 0;
				foreach (ParameterInfo item in method.GetParameters())
				{
					builder.Append(GetName(item));
					// A comma goes between parameters, never after the last one.
					if (x != method.GetParameters().Length - 1)
					{
						builder.Append(", ");
					}
					x++;
				}
				builder.Append(")");
			}
			#endregion //Parameters

			#region Return Type

			builder.Append("(");
			builder.Append(FriendlyTypes.GetNameFromType(method.ReturnType));
			builder.Append(")");

			#endregion return Type

			return builder.ToString();
		}
	}
}

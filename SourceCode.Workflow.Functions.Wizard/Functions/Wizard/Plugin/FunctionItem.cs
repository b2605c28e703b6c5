/*
 * Shows one reflected method as a draggable node in the function browser. The public constructor
 * stores the MethodInfo and builds the node's label from display names. It picks an icon from the
 * method's icon attribute or a default, and it writes a description text from the method's
 * parameters. Dragging builds a FunctionFieldPart that describes the method's name, inputs, value
 * type and list flag, plus a "type|name" path. That part is serialized into a memory stream
 * offered under the persistable-object clipboard format. The protected constructor lets subclasses
 * fill in text and image themselves without a method, leaving _method null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using System.Reflection;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Functions.Wizard.Properties;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using System.IO;
using SourceCode.Configuration;
using System.Drawing;
using SourceCode.Workflow.Expressions.Design;
using System.Drawing.Imaging;


namespace SourceCode.Workflow.Functions.Wizard.Plugin
{
	public class FunctionItem : ObjectBrowserItem
	{
		MethodInfo _method;

		protected FunctionItem(ObjectBrowserPlugin plugin)
			: base(plugin)
		{
			this.AllowQuery = false;
			this.AllowDrag = true;
		}

		public FunctionItem(ObjectBrowserPlugin plugin, MethodInfo method)
			: this(plugin)
		{
			_method = method;
			
			this.Text = Utility.GenerateName(method);
			
			//This can be null
			Utility.GetImage(method.DeclaringType, method.GetCustomAttributes(false));
			
			this.Populate(method);

			// The parameters are copied into a list so GenerateDescription can count and index
			// them.
			List<FunctionInput> parameters = new List<FunctionInput>(GetInputs(_method));
			this.Description = this.GenerateDescription(parameters);
			parameters.Clear();
			parameters = null;
		}

		/// <summary>
		/// Lazily maps each parameter to a FunctionInput. Names fall back to the parameter's own
		/// name and descriptions to "No description". A parameter is optional only when Utility
		/// finds an OptionalAttribute on it.
		/// </summary>
		internal static IEnumerable<FunctionInput> GetInputs(MethodInfo mi)
		{
			foreach (ParameterInfo parameter in mi.GetParameters())
			{
				FunctionInput input = new FunctionInput();
				input.Type = parameter.ParameterType;
				input.Name = Utility.GetName(parameter);
				input.Description = Utility.GetDescription(parameter.GetCustomAttributes(false));
				input.Optional = Utility.IsOptionalParameter(parameter);
				yield return input;
			}
		}


		#region UI

		protected void Populate(MethodInfo method)
		{
			// A null method, a missing icon attribute or a failed image load all fall back to the
			// default function image.
			Bitmap image = method == null ? null : Utility.GetImage(method.DeclaringType, method.GetCustomAttributes(false));
			if (image == null)
			{
				this.Image = new ObjectBrowserImage(global::SourceCode.Workflow.Functions.Wizard.Properties.Resources.DefaultFunction);
			}
			else
			{
				this.Image = new ObjectBrowserImage(image);
			}
		}

		/// <summary>
		/// Example: a method described "Adds" that returns Int32 and has parameters a and b gives
		/// "Adds", a newline, "Return Type: &lt;friendly Int32&gt;", a newline, then "a (type):
		/// desc", a newline, and "b (type): desc". No newline is added after the last parameter.
		/// </summary>
		private string GenerateDescription(List<FunctionInput> parameters)
		{
			StringBuilder data = new StringBuilder();
			data.AppendLine(Utility.GetDescription(_method.GetCustomAttributes(false)));
			data.Append("Return Type: ");
			data.Append(FriendlyTypes.GetNameFromType(_method.ReturnType));

			if (parameters.Count > 0)
			{
				data.Append(System.Environment.NewLine);
			}
			for (int x = 0; x < parameters.Count; x++)
			{
				data.Append(parameters[x].Name);
				data.Append(" (");
				data.Append(FriendlyTypes.GetNameFromType(parameters[x].Type));
				data.Append("): ");
				data.Append(parameters[x].Description);
				if (x != parameters.Count - 1)
				{
					data.Append(System.Environment.NewLine);
				}
			}
			return data.ToString();
		}

		#endregion UI

		#region Drag


		public override string DragDataFormat
		{
			get
			{
				return ClipBoardFormats.CF_PersistableObjectFormat;
			}
		}

		public override object DragData
		{
			get
			{
				FunctionFieldPart part = new FunctionFieldPart();
				// A wizard definition is attached only when the configuration has an entry named
				// "Function FieldPart Wizard"; otherwise the part has none.
				if (ConfigurationManager.Wizards != null && ConfigurationManager.Wizards["Function FieldPart Wizard"] != null)
					part.WizardDefinition = new FunctionFieldPartDefinition(ConfigurationManager.Wizards["Function FieldPart Wizard"]);

				part.Name = Utility.GetName(_method);
				part.MethodDescription = Utility.GetDescription(_method.GetCustomAttributes(false));


				// For arrays, ValueType becomes the element type, except for byte[], which stays
				// whole. For example, int[] gives ValueType Int32 and ReturnType int[].
				Type type = _method.ReturnType;
				if (type.IsArray && type.GetElementType() != typeof(Byte))
					type = type.GetElementType();
				part.ValueType = type;
				part.ReturnType = _method.ReturnType;

				// Traced: for int[], type is already Int32, so GetElementType() is null, which is
				// not Byte, and IsList is set. For byte[], type is still byte[] with element Byte,
				// so IsList stays false. A System.Array return also sets IsList.
				if (_method.ReturnType.IsArray || _method.ReturnType == Type.GetType("System.Array"))
				{
					if (type.GetElementType() != typeof(Byte))
						part.IsList = true;
				}

				// Inputs use the same mapping as GetInputs.
				foreach (ParameterInfo arg in _method.GetParameters())
				{
					FunctionInput input = new FunctionInput();
					input.Type = arg.ParameterType;
					input.Name = Utility.GetName(arg);
					input.Description = Utility.GetDescription(arg.GetCustomAttributes(false));
					input.Optional = Utility.IsOptionalParameter(arg);

					part.Inputs.Add(input);
				}

				// The path joins the declaring type's assembly-qualified name and the method name
				// with '|'.
				part.MethodPath = _method.DeclaringType.AssemblyQualifiedName + "|" + _method.Name;


				// The stream is handed to the drag operation and is not disposed here.
				MemoryStream data = new MemoryStream();
				new SerializationInfoProvider().Save(part, data);
				return data;
			}
		}

		#endregion Drag
	}

}

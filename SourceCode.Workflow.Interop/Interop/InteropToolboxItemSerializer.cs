/*
 * Builds a small toolbox image for a template type. GetImage loads the assembly named by
 * TemplateAssemblyPath, resolved against the folder of the templates configuration file, creates
 * an instance of Type, and calls that instance's GetIcon method through reflection. Type and
 * TemplateAssemblyPath must be set first.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using SourceCode.Configuration;
using SourceCode.Framework;

namespace SourceCode.Workflow.Interop
{
	[Serializable]
	class InteropToolboxItemSerializer : MarshalByRefObject
	{
		#region Fields

		public string Type;
		public string TemplateAssemblyPath;

		#endregion Fields

		#region Constructor(s)

		public InteropToolboxItemSerializer()
		{
		}

		internal InteropToolboxItemSerializer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{

		}

		#endregion Constructor(s)

		#region GetImage()

		public Bitmap GetImage()
		{
			string workflowTemplatesConfigPath = Path.GetDirectoryName(SourceCode.Configuration.ConfigurationManager.TemplatesConfigFile);

			object instance = null;
			AssemblyName assemblyName = null;
			Assembly assembly = null;

			try
			{
				// Load the Assembly
				assemblyName = AssemblyName.GetAssemblyName(Path.Combine(workflowTemplatesConfigPath, TemplateAssemblyPath));
				if (assemblyName == null)
					return null;

				assembly = Assembly.Load(assemblyName);
				if (assembly == null)
					return null;

				// Create Instance
				instance = assembly.CreateInstance(this.Type);
				// Assembly.CreateInstance returns null when the type is not found in the assembly,
				// and that gives a null image.
				if (instance != null)
				{
					// Get the Icon
					Icon icon = instance.GetType().InvokeMember("GetIcon", BindingFlags.InvokeMethod, null, instance, null) as Icon;
					if (icon != null)
					{
						// An icon larger than 16 pixels in either dimension is drawn scaled into a
						// new 16x16 bitmap; an icon of 16x16 or smaller is converted at its own
						// size.
						if (icon.Height > 16 || icon.Width > 16)
						{
							Bitmap bitmap = new Bitmap(16, 16);
							Graphics g = Graphics.FromImage(bitmap);
							g.DrawIcon(icon, new Rectangle(0, 0, 16, 16));
							g.Dispose();
							return bitmap;
						}
						return icon.ToBitmap();
					}
					return null;
				}
				return null;
			}
			catch
			{
				throw;
			}
			finally
			{
				instance = null;
				assembly = null;
				assemblyName = null;
			}
		}

		#endregion GetImage()
	}
}

/*
 * Obtains the SmartObject server connection string at run time by loading the
 * SourceCode.Workflow.Design assembly through its full strong name, then calling
 * DesignHelper.GetSmartObjectServerConnectionString on a new instance through reflection.
 */
using System;
using System.Reflection;

namespace SourceCode.Workflow.SharePoint.Common
{
	public class Helper
	{
		#region Constants
		private const string DesingPath = "SourceCode.Workflow.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=16a2c5aaaa1b130d";
#endregion

		#region Methods

		#region SmartObjectServer
		public static string GetSmartObjectServerConnectionString()
		{
			try
			{
				Assembly k2Design = Assembly.Load(DesingPath);
				if (k2Design != null)
				{
					// CreateInstance needs a public parameterless constructor; the method is found
					// by name, invoked with no arguments and its result cast to string.
					var desing = k2Design.CreateInstance("SourceCode.Workflow.Design.DesignHelper");

					return (string)desing.GetType().GetMethod("GetSmartObjectServerConnectionString").Invoke(desing, null);
				}
				else
					throw new Exception(Resource.String_AssemblyError);
			}
			catch (Exception err)
			{
				throw err;
			}
		}
		#endregion

		#endregion

		#region Internal Methods

		private static string ProgramFilesx86()
		{
			try
			{
				if (8 == IntPtr.Size || (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
				{
					return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
				}
				else
					return Environment.GetEnvironmentVariable(" ");
			}
			catch (Exception err)
			{
				throw err;
			}
		}
		#endregion
	}
}

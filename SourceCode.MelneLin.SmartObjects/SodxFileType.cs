#region Directives


using SourceCode.Framework;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Environment.Project;
using SourceCode.SmartObjects.Authoring;

#endregion

namespace SourceCode.MelneLin.SmartObjects
	{
	/// <summary>
	/// This class represents a SmartObject project item.
	/// </summary>
	public class SodxFileType : ProjectItemDesignerLoader
		{
		#region Fields
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SodxFileType"/> class.
		/// </summary>
		/// <param name="AppManager">The App manager.</param>
		public SodxFileType(K2ApplicationManager AppManager)
			{
			// The base loader needs the application manager before Create is called on it.
			ApplicationManager = AppManager;
			}

		#endregion

		#region Properties

		#endregion

		#region Overrides

		/// <summary>
		/// Creates the root component instance.
		/// </summary>
		/// <returns></returns>
		protected override PersistableContainerObject CreateRootComponentInstance()
			{

			// This runs only when a new root object is needed; the definition is named after its
			// project file.
			SmartObjectDefinition so = new SmartObjectDefinition();

			so.Name = ProjectFile.Name;
			return so;
			}

		#endregion

		#region "Protected Methods"

		#endregion

		#region Protected Properties

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		protected override string FileName
			{
			get
				{
				// The full path is used here, not the short file name, so the loader reads and
				// writes the exact file on disk.
				return ProjectFile.FullFileName;
				}
			}

		#endregion
		}
	}

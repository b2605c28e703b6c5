#region Directives

using System;
using System.Collections.Generic;

using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Environment;
using SourceCode.SmartObjects.Authoring;
using SourceCode.MelneLin.Environment.Project;
using SourceCode.Framework;
using SourceCode.MelneLin.Resources;
using SourceCode.ProjectSystem;
using System.Resources;
using System.Drawing;
using SourceCode.Framework.Design;
using ComponentFactory.Krypton.Ribbon;

#endregion

namespace SourceCode.MelneLin.SmartObjects
	{
	/// <summary>
	/// This class is used for handling the different file types
	/// inside melnelin.
	/// </summary>
	public partial class SodxFileTypeHandler : IFileTypeHandler, IPlugin
		{
		#region "Private Fields"

		System.Windows.Forms.TreeNode _node = new System.Windows.Forms.TreeNode();

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SodxFileTypeHandler"/> class.
		/// </summary>
		public SodxFileTypeHandler()
			{

			}
		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the name of the project item designer loader.
		/// </summary>
		/// <value>The name of the project item designer loader.</value>
		public string ProjectItemDesignerLoaderName
			{
			get { return _ProjectItemDesignerLoaderName; }
			set { _ProjectItemDesignerLoaderName = value; }
			}
		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the view name.
		/// </summary>
		/// <value></value>
		public string View
			{
			get { return ""; }
			set { }
			}

		/// <summary>
		/// Gets the resource manager.
		/// </summary>
		public ResourceManager ResourceManager
			{
			get { return Resource2.ResourceManager; }
			}

		/// <summary>
		/// This method is used to load the file handler.
		/// </summary>
		public void Load(IApplicationManager AppManager)
			{
			// Loading fails with an exception when the licence feature is off, so the handler is
			// never set up.
			if (!K2LicenseProvider.IsFeatureEnabled("Allow User Defined SmartObjects"))
				throw new Exception(Resource2.String_soFeatureNotSupported);
			else
				{
				ApplicationManager = (K2ApplicationManager)AppManager;

				//'Load the templates into the array
				Templates = new List<IFileTypeTemplateHandler>();
				// A blank template is the only one offered.
				Templates.Add(new BlankTemplate(ApplicationManager));
				}
			}

		/// <summary>
		/// Gets the type of the designer.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <returns></returns>
		public Type DesignerType(object component, bool runbase)
			{

			// The parameter is passed by value, so this assignment has no effect on the caller.
			runbase = false;
			if (component is SmartObjectDefinition)
				return typeof(SourceCode.SmartObjects.VisualDesigners.SODDesigner);
			else if (component is SmartObjectGridView)
				return typeof(SourceCode.SmartObjects.VisualDesigners.SOContentGridDesigner);
			else if (component is SmartObjectGridViewProperty)
				return typeof(SourceCode.SmartObjects.VisualDesigners.PropertyRowItemDesigner);
			else if (component is SmartObjectGridViewMethod)
				return typeof(SourceCode.SmartObjects.VisualDesigners.MethodRowItemDesigner);
			// Null is returned for any component type not listed above.
			return null;
			}

		#endregion

		#region "Public Properties"

		/// <summary>
		/// Gets or sets the app manager.
		/// </summary>
		/// <value>The app manager.</value>
		public K2ApplicationManager ApplicationManager
			{
			get { return _applicationManager; }
			set { _applicationManager = value; }
			}

		/// <summary>
		/// Gets the k2 object browser.
		/// </summary>
		/// <value>The k2 object browser.</value>
		public K2ObjectBrowser K2ObjectBrowser
			{
			get { return (K2ObjectBrowser)ApplicationManager.GetService(typeof(SourceCode.MelneLin.Common.IObjectBrowser)); }
			}

		/// <summary>
		/// Gets the active explorer.
		/// </summary>
		/// <value>The active explorer.</value>
		public K2SolutionExplorer SolutionExplorer
			{
			get { return (K2SolutionExplorer)ApplicationManager.GetService(typeof(SourceCode.MelneLin.Common.ISolutionExplorer)); }
			}

		/// <summary>
		/// Gets the active CALRELIO environment.
		/// </summary>
		/// <value>The active CALRELIO environment.</value>
		public K2Environment K2Environment
			{
			get { return (K2Environment)ApplicationManager.GetService(typeof(IK2Environment)); }
			}

		/// <summary>
		/// Gets or sets the project item designer loader.
		/// </summary>
		/// <value>The project item designer loader.</value>
		public ProjectItemDesignerLoader ProjectItemDesignerLoader
			{
			get { return _ProjectItemDesignerLoader; }
			set { _ProjectItemDesignerLoader = value; }
			}

		/// <summary>
		/// Gets the editor.
		/// </summary>
		/// <value>The editor.</value>
		SourceCode.SmartObjects.VisualDesigners.SODDesigner Editor
			{
			get { return _editor; }
			}

		/// <summary>
		/// Gets the status bar.
		/// </summary>
		/// <value>The status bar.</value>
		public K2StatusStrip K2StatusStrip
			{
			get { return (K2StatusStrip)ApplicationManager.GetService(typeof(SourceCode.MelneLin.Common.IStatusStrip)); }
			}

		/// <summary>
		/// Gets the smart object grid view.
		/// </summary>
		/// <value>The smart object grid view.</value>
		public SmartObjectGridView SmartObjectGridView
			{
			get { return _smartObjectGridView; }
			set { _smartObjectGridView = value; }
			}

		/// <summary>
		/// Gets the GUID.
		/// </summary>
		public Guid Guid
			{
			// These properties read through ProjectSmartObject and throw when no loader has been
			// set.
			get { return ProjectSmartObject.Guid; }
			}

		/// <summary>
		/// Gets the full name of the file.
		/// </summary>
		/// <value>The full name of the file.</value>
		public string FullFileName
			{
			get { return ProjectSmartObject.FullFileName; }
			}

		/// <summary>
		/// Gets a value indicating whether this <see cref="SodxFileTypeHandler"/> is active.
		/// </summary>
		/// <value><c>True</c> if active; otherwise, <c>false</c>.</value>
		public bool IsActive
			{
			// This throws before activation, when the design surface has not been created yet.
			get { return _designerSurface.IsLoaded; }
			}

		/// <summary>
		/// Gets the project item file.
		/// </summary>
		/// <value>The project item file.</value>
		public IProjectFile ProjectFile
			{
			get { return ProjectSmartObject.ProjectFile; }
			}

		/// <summary>
		/// Gets the CALRELIO exception manager.
		/// </summary>
		/// <value>The CALRELIO exception manager.</value>
		public K2ExceptionManager K2ExceptionManager
			{
			get { return (K2ExceptionManager)ApplicationManager.GetService(typeof(IExceptionManager)); }
			}

		/// <summary>
		/// Gets or sets the SmartObject file type.
		/// </summary>
		/// <value>The SmartObject file type.</value>
		public SodxFileType SodxFileType
			{
			get { return _SodxFileType; }
			set { _SodxFileType = value; }
			}
		/// <summary>
		/// Gets the project smart object.
		/// </summary>
		/// <value>The project smart object.</value>
		public SmartObjectDefinition ProjectSmartObject
			{
			// The root component must be a SmartObjectDefinition; any other type makes this cast
			// throw.
			get { return (SmartObjectDefinition)this.ProjectItemDesignerLoader.RootComponent; }
			}

		/// <summary>
		/// Gets the the (SmartObject) project item designer loader extension.
		/// </summary>
		/// <value>The ProjectItemDesignerLoader extension.</value>
		public string ProjectItemDesignerLoaderExtension
			{
			get
				{
				return Resource2.String_soExtension1;
				}
			}

		/// <summary>
		/// Gets the (SmartObject) project item extension.
		/// </summary>
		/// <value>The project item extension.</value>
		public string ProjectItemExtension
			{
			get
				{
				return Resource2.String_soExtension2;
				}
			}

		/// <summary>
		/// Gets or sets the name of the project item.
		/// </summary>
		/// <value>The name of the project item.</value>
		public string ProjectItemName
			{
			get { return _projectItemName; }
			set { _projectItemName = value; }
			}

		/// <summary>
		/// Gets or sets the templates.
		/// </summary>
		/// <value>The templates.</value>
		public List<IFileTypeTemplateHandler> Templates
			{
			get { return _templates; }
			set { _templates = value; }
			}


		/// <summary>
		/// Gets the OLE undo manager.
		/// </summary>
		/// <value>The OLE undo manager.</value>
		public IOleUndoManager OleUndoManager
			{
			// Null means no OLE undo manager is provided.
			get { return null; }
			}

		/// <summary>
		/// Gets the large image.
		/// </summary>
		/// <value>The large image.</value>
		public Image LargeImage
			{
			get { return Resource2.Image_SmartObject_64x64; }
			}


		/// <summary>
		/// Gets the order this plugin should be listed in.
		/// </summary>
		/// <value>The order.</value>
		public string Order
			{
			// The value is compared as text to place this plugin in the listing.
			get { return "C"; }
			}

		/// <summary>
		/// Gets the name of the item.
		/// </summary>
		/// <value>The name of the file.</value>
		public string Name
			{
			get { return Resource2.String_SmartObject_BlankK2SmartObject; }
			}

		/// <summary>
		/// Gets the text of the item.
		/// </summary>
		/// <value>The name of the file.</value>
		public string Text
			{
			get { return Resource2.String_SmartObject_BlankK2SmartObject; }
			}

		/// <summary>
		/// Gets or sets the project item folder.
		/// </summary>
		/// <value>The folder.</value>
		public ProjectFolder ProjectFolder
			{
			get { return _prjfolder; }
			set { _prjfolder = value; }
			}

		/// <summary>
		/// Gets the CALRELIO env.
		/// </summary>
		/// <value>The CALRELIO env.</value>
		public K2Environment K2Env
			{
			// This returns the same service as K2Environment.
			get { return (K2Environment)this.ApplicationManager.GetService(typeof(SourceCode.MelneLin.Common.IK2Environment)); }
			}

		/// <summary>
		/// Gets the IDE host.
		/// </summary>
		/// <value>The IDE host.</value>
		public K2Host K2Host
			{
			get { return (K2Host)this.ApplicationManager.GetService(typeof(SourceCode.MelneLin.Common.IPanelHost)); }
			}

		/// <summary>
		/// Gets the image to use when adding a project to the solution.
		/// </summary>
		/// <value>The image.</value>
		public Image SolutionIncludeImage
			{
			get { return Resource2.Image_SmartObject_16x16; }
			}

		/// <summary>
		/// Gets the image to use when excluding a project to the solution.
		/// </summary>
		/// <value>The image.</value>
		public Image SolutionExcludeImage
			{
			get { return Resource2.ImageSmartObjectExclude_16x16; }
			}


		/// <summary>
		/// Gets the CALRELIO ribbon service.
		/// </summary>
		/// <value>The CALRELIO ribbon service.</value>
		public K2Ribbon K2RibbonService
			{
			get { return (K2Ribbon)ApplicationManager.GetService(typeof(IRibbon)); }
			}

		/// <summary>
		/// Gets or sets the krypton group method.
		/// </summary>
		/// <value>The krypton group method.</value>
		public KryptonRibbonGroup KryptonGroupMethod
			{
			get { return _kryptonGroupMethod; }
			set { _kryptonGroupMethod = value; }
			}

		/// <summary>
		/// Gets or sets the Properties RibbonGroup
		/// </summary>
		/// <value>The krypton group properties.</value>
		public KryptonRibbonGroup KryptonGroupProperties
			{
			get { return _kryptonGroupProperties; }
			set { _kryptonGroupProperties = value; }
			}


		#endregion
		}
	}

/*
 * Runs interop templates as a designer wizard. One of the four Initialize overrides must run
 * first: it takes the template name, category, item and parent either from the registered toolbox
 * item's settings (new or delayed runs) or from the existing design element being re-run. Execute
 * then creates and runs that template through InteropHelpers, and on success adds a utilities
 * assembly reference to the owning process; Complete reports the result. The wizard also builds
 * toolbox entries from an XML templates config file, loading each icon in a short-lived AppDomain.
 * A dialog lists and adds interop escalations for an activity, and a wizard page renames a
 * destination queue, rejecting empty or duplicate names.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Drawing.Design;

using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Configuration;
using SourceCode.Workflow.Interop;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.VisualDesigners;

namespace SourceCode.Workflow.Wizards.Interop
{
	[ConfigurationName("ECFF585F-2F3A-4bf4-9AA2-E84742C7B745", LicensedComponentType.Interop)]
	public class InteropWizard : Wizard, IDynamicToolboxItemHandler
	{
		private string evPrefix = "454B41B9-EBA5-4415-A871-E8F9C387EA3D";
		private string actPrefix = "C890C37F-AF66-4962-9C3E-D0B1122F5961";
		private string linePrefix = "864A338B-5152-47e3-9A58-01D8CF365483";
		private string escPrefix = "72D8CC39-9F63-48db-A0FB-861FCCFF1DB9";
		private string procPrefix = "B8A06339-A629-41ef-A369-4C168FB04814";

		/// <summary>
		/// Object returned by InteropHelpers.CreateTemplate; Execute runs the template only when
		/// this is non-null.
		/// </summary>
		private object templateInstance;
		/// <summary>
		/// Set by Execute and returned by Complete; stays false if the template can't be created or
		/// an exception is caught.
		/// </summary>
		private bool success;
		private string _configPath = string.Empty;
		private string templateName = string.Empty;
		/// <summary>
		/// Derived in InitializeInternal, either from the category setting string or from the type
		/// of the element being re-run.
		/// </summary>
		private InteropTemplateCategory category;
		/// <summary>
		/// The existing design element on a re-run, or null for a new run.
		/// </summary>
		private object item;
		/// <summary>
		/// Element the template is applied to: the initialize args' parent for new runs, or the
		/// owner of the re-run element (an event's activity, an activity's or line's process, or a
		/// process itself).
		/// </summary>
		private object parent;

		/// <summary>
		/// The handler is attached to the process-wide current AppDomain, so it stays subscribed
		/// and keeps this instance reachable after the wizard finishes.
		/// </summary>
		public InteropWizard()
		{
			Definition = new InteropWizardDefinition();

			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
		}

		/// <summary>
		/// Satisfies a failed load only with an assembly already in the domain whose full display
		/// name equals the requested name exactly. A request carrying just a simple name won't
		/// match; returning null lets the runtime report its usual load failure.
		/// </summary>
		Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			foreach (Assembly assembly in ((AppDomain)sender).GetAssemblies())
			{
				if (assembly.FullName == args.Name)
					return assembly;
			}
			return null;
		}

		/// <summary>
		/// Each Initialize entry point runs its base step and then InitializeInternal, which
		/// branches on Status.
		/// </summary>
		public override void InitializeForDelayedExecution(WizardInitializeArgs e)
		{
			base.InitializeForDelayedExecution(e);

			InitializeInternal(e);
		}

		public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
		{
			base.InitializeForNewDelayedExecution(e);

			InitializeInternal(e);
		}

		public override void InitializeForNewExecution(WizardInitializeArgs e)
		{
			base.InitializeForNewExecution(e);

			InitializeInternal(e);
		}

		public override void InitializeForReExecution(WizardInitializeArgs e)
		{
			base.InitializeForReExecution(e);

			InitializeInternal(e);
		}

		/// <summary>
		/// Uses as, so this reads null if the base holds a definition of another type.
		/// </summary>
		public InteropWizardDefinition Definition
		{
			get { return base.Definition as InteropWizardDefinition; }
			set { base.Definition = value; }
		}

		private void InitializeInternal(WizardInitializeArgs e)
		{
			// Keys into ConfigurationManager.PropertyWizards: the first is attached for every
			// category, the second only for activity templates.
			string interopTemplateWizardId = "FD304E5B-4814-4803-A31D-43681865A3E5";
			string actFinishedEventWizardId = "DFA464B7-7033-455f-BD92-339268EE16A8";

			switch (this.Status)
			{
				case WizardStatus.New:
				case WizardStatus.Delayed:
					try
					{
						// Lower-cases the category setting with the current culture, so "Activity"
						// and "ACTIVITY" both match. An unmatched value leaves category unchanged,
						// which is the enum default on a fresh instance.
						switch (Definition.RegisteredItem.Settings[Resources.TemplateSettingCategory].Value.ToLower(System.Globalization.CultureInfo.CurrentCulture))
						{
							case "process":
								this.category = InteropTemplateCategory.Process;
								break;

							case "activity":
								this.category = InteropTemplateCategory.XMLActivity;
								break;

							case "event":
								this.category = InteropTemplateCategory.XMLEvent;
								break;

							case "line":
								this.category = InteropTemplateCategory.XMLLine;
								break;

							case "escalation":
								this.category = InteropTemplateCategory.XMLEscalation;
								break;
						}

						// The Contains checks keep repeated initializations from adding the same
						// property wizard twice.
						if (!Definition.PropertyWizardDefinitions.Contains(interopTemplateWizardId))
							Definition.PropertyWizardDefinitions.Add(new InteropPropertyWizardDefinition(ConfigurationManager.PropertyWizards[interopTemplateWizardId]));
                        
						if (this.category == InteropTemplateCategory.XMLActivity && !Definition.PropertyWizardDefinitions.Contains(actFinishedEventWizardId))
							Definition.PropertyWizardDefinitions.Add(new InteropPropertyWizardDefinition(ConfigurationManager.PropertyWizards[actFinishedEventWizardId]));

						templateName = Definition.RegisteredItem.Settings[Resources.TemplateSettingName].Value;

						// A new run has no existing element; the drop target in e.Parent becomes
						// the parent.
						this.item = null;
						this.parent = e.Parent;
					}
					catch
					{
						throw;
					}
					break;

				case WizardStatus.ReRun:
				case WizardStatus.RerunDelayed:

					// A re-run recovers everything from the element itself: template name, a
					// category fixed by its type, and its owner as parent. Any element that is not
					// an interop event, activity, line or process throws.
					if (e.Parent is InteropEvent)
					{
						templateName = (e.Parent as InteropEvent).Template.Name;
						this.category = InteropTemplateCategory.XMLEvent;
						this.item = e.Parent;

						this.parent = (e.Parent as InteropEvent).Activity;
					}
					else if (e.Parent is SourceCode.Workflow.Design.Interop.InteropActivity)
					{
						templateName = (e.Parent as InteropActivity).Template.Name;
						this.category = InteropTemplateCategory.XMLActivity;
						this.item = e.Parent;

						this.parent = (e.Parent as InteropActivity).Process;
					}
					else if (e.Parent is SourceCode.Workflow.Design.Interop.InteropLine)
					{
						templateName = (e.Parent as InteropLine).Template.Name;
						this.category = InteropTemplateCategory.XMLLine;
						this.item = e.Parent;

						this.parent = (e.Parent as InteropLine).Process;
					}
					else if (e.Parent is SourceCode.Workflow.Design.Interop.InteropProcess)
					{
						templateName = (e.Parent as InteropProcess).Template.Name;
						this.category = InteropTemplateCategory.Process;
						this.item = e.Parent;
						
						// A process has no owner, so it is its own parent.
						this.parent = e.Parent as InteropProcess;
					}
					else
						throw new Exception("Rerun not supported.");

					break;
			}
		}

		/// <summary>
		/// Any exception is shown in a message box and swallowed rather than rethrown, so callers
		/// learn of failure only through Complete returning false.
		/// </summary>
		public override void Execute(IWizardHostService host)
		{
			base.Execute(host);
			
			try
			{
				templateInstance = InteropHelpers.CreateTemplate(templateName, this.category);

				if (templateInstance != null)
				{
					success = InteropHelpers.ExecuteTemplate(templateName, this.category, templateInstance, item, parent, this);
				}

				//Add reference if success
				if (success)
				{
					// If parent isn't an IWizardConfigurable the method receives null and adds no
					// reference.
					AddDefaultReferences(parent as IWizardConfigurable);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Returns the flag set by Execute; false when Execute never ran.
		/// </summary>
		public override bool Complete()
		{
			base.Complete();

			return success;
		}

		//Add the K2Utilities.dll by default
		private void AddDefaultReferences(IWizardConfigurable parent)
		{
			// Walks up to the process: an event through its activity, an activity or line
			// directly. Any other parent, or null, leaves process null and no reference is added.
			Authoring.Process process = null;

			if (parent is Authoring.Event)
			{
				process = (parent as Authoring.Event).Activity.Process;
			}
			else if (parent is Authoring.Activity)
			{
				process = (parent as Authoring.Activity).Process;
			}
			else if (parent is Authoring.Process)
			{
				process = parent as Authoring.Process;
			}
			else if (parent is Authoring.Line)
			{
				process = (parent as Authoring.Line).Process;
			}

			string file = "K2Utilities.dll";

			// The assembly is looked for beside the templates config file when one is set.
			// Otherwise Path.GetDirectoryName is applied to ConfigurationFolder, which yields that
			// folder's parent unless the path ends with a separator.
			if (!string.IsNullOrEmpty(ConfigurationManager.TemplatesConfigFile))
			{
				file = Path.Combine(Path.GetDirectoryName(ConfigurationManager.TemplatesConfigFile), file);
			}
			else
			{
				file = Path.Combine(Path.GetDirectoryName(ConfigurationManager.ConfigurationFolder), file);
			}

			// A missing file is skipped silently.
			if (File.Exists(file) && process != null)
			{
				InteropHelpers.AddProjectReference(process, file, false);
			}
		}

		protected override bool OnCanConfigureInstance(object parent)
		{
			// Process and activity templates need a process as target, events an interop activity,
			// and lines an activity. Missing settings or any other category, including escalation,
			// give false.
			bool result = false;
			string categoryName = string.Empty;

			if (Definition != null
				&& Definition.RegisteredItem != null
				&& Definition.RegisteredItem.Settings[Resources.TemplateSettingName] != null
				&& Definition.RegisteredItem.Settings[Resources.TemplateSettingCategory] != null)
			{
				categoryName = Definition.RegisteredItem.Settings[Resources.TemplateSettingCategory].Value;
			}

			if (!string.IsNullOrEmpty(categoryName))
			{
				switch (categoryName.ToLower(System.Globalization.CultureInfo.CurrentCulture))
				{
					case "process":
						result = parent is Authoring.Process;
						break;

					case "activity":
						result = parent is Authoring.Process;
						break;

					case "event":
						result = parent is InteropActivity;
						break;

					case "line":
						result = parent is Authoring.Activity;
						break;
				}
			}
			return result;
		}

		IEnumerable<ToolboxItemWizard> IDynamicToolboxItemHandler.GetToolboxItems(WizardElement wizardElement)
		{
			// Stores the config path in _configPath, which GetToolboxItemWizards and
			// GetInteropBitmap read later, so it must be set before they run. Returns null rather
			// than an empty list when the path is empty or the file is missing.
			if (wizardElement.Settings["Config"] != null)
			{
				_configPath = wizardElement.Settings["Config"].Value;
			}

			if (String.IsNullOrEmpty(_configPath) || !File.Exists(_configPath))
			{
				return null;
			}

			List<ToolboxItemWizard> list = new List<ToolboxItemWizard>();
			Assembly assembly;
			Type type;

			// A rooted path is loaded as a file; anything else is treated as an assembly name.
			if (Path.IsPathRooted(wizardElement.Assembly))
			{
				assembly = Assembly.LoadFrom(wizardElement.Assembly);
			}
			else
			{
				assembly = Assembly.Load(wizardElement.Assembly);
			}

			// The lookup ignores case and returns null instead of throwing, so an unknown type
			// yields an empty list.
			type = assembly.GetType(wizardElement.Type, false, true);

			if (type != null)
			{
				// Each call reloads the config file and contributes one toolbox item per template
				// found under its node name.
				list.AddRange(GetToolboxItemWizards(type, actPrefix, Resources.ToolboxCategoryK22003Avtivities, "Activity"));
				list.AddRange(GetToolboxItemWizards(type, actPrefix, Resources.ToolboxCategoryK22003Events, "Event"));
				list.AddRange(GetToolboxItemWizards(type, actPrefix, Resources.ToolboxCategoryK22003Lines, "Line"));
			}
			return list;
		}

		private List<ToolboxItemWizard> GetToolboxItemWizards(Type type, string UniqueID, string Category, string nodeName)
		{
			List<ToolboxItemWizard> TBox = new List<ToolboxItemWizard>();
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(_configPath);

			// For nodeName "Event" this selects every Template element under the Event node. Each
			// must carry Name, Description, Assembly and Type attributes: a missing one makes
			// Attributes return null, and reading Value then throws.
			string xpath = string.Format("MelneLin/Templates/{0}/Template", nodeName);

			foreach (System.Xml.XmlNode node in doc.SelectNodes(xpath))
			{
				ToolboxItemWizard wiz = new ToolboxItemWizard();
				wiz.Initialize(type);

				wiz.Category = Category;
				wiz.TargetDesigner = "Process";
				wiz.DisplayName = node.Attributes["Name"].Value;
				wiz.Name = node.Attributes["Name"].Value;
				wiz.Description = node.Attributes["Description"].Value;
				wiz.Bitmap = GetInteropBitmap(node.Attributes["Assembly"].Value, node.Attributes["Type"].Value);

				wiz.Settings.Add("InteropCategory", nodeName);
				wiz.Settings.Add("InteropName", wiz.Name);
				wiz.Settings.Add("IsInterop", "true");

				TBox.Add(wiz);
			}

			return TBox;
		}

		private Bitmap GetInteropBitmap(string assemblyPath, string type)
		{
			// Loads the icon in a temporary domain based at the config folder, so the template
			// assembly and its dependencies resolve from there and are released when the domain
			// unloads.
			string _configFolder = Path.GetDirectoryName(_configPath);

			AppDomainSetup setup = new AppDomainSetup();
			setup.CachePath = _configFolder;
			setup.PrivateBinPath = _configFolder;
			setup.PrivateBinPathProbe = _configFolder;
			setup.ApplicationBase = _configFolder;
			setup.ConfigurationFile = System.IO.Path.Combine(_configFolder, @"BP.config");

			Bitmap image = null;

			AppDomain _appDomain = AppDomain.CreateDomain("Icon", null, setup);

			try
			{
				// The serializer is created inside the new domain and used through the returned
				// proxy. Its assembly path is resolved against the templates config file's folder,
				// not _configPath's.
				InteropToolboxItemSerializer desInstance = (InteropToolboxItemSerializer)_appDomain.CreateInstanceFromAndUnwrap(typeof(InteropToolboxItemSerializer).Assembly.Location, typeof(InteropToolboxItemSerializer).FullName);
				desInstance.TemplateAssemblyPath = Path.Combine(Path.GetDirectoryName(ConfigurationManager.TemplatesConfigFile), assemblyPath);
				desInstance.Type = type;
				image = desInstance.GetImage();
			}
			finally
			{
				// Unloading also runs when image loading throws, so no domain is left behind; the
				// exception still propagates.
				AppDomain.Unload(_appDomain);
			}
			return image;
		}
	}

	#region ManageEscalations Form
	/// <summary>
	/// Dialog listing an activity's interop escalations and creating new ones by running the
	/// interop wizard for a chosen escalation template.
	/// </summary>
	public class ManageEscalations : System.Windows.Forms.Form
	{
		private InteropActivity _activity;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstExisting;
		private System.Windows.Forms.Button btnConfigure;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListBox lstTemplates;
		private System.Windows.Forms.Button btnAdd;
		/// <summary>
		/// Prepended to a template name to form its key in ConfigurationManager.Wizards.
		/// </summary>
		private string _escPrefix = "72D8CC39-9F63-48db-A0FB-861FCCFF1DB9";

		public ManageEscalations(InteropActivity activity)
		{
			InitializeComponent();
			_activity = activity;

			// Templates come from the global configuration, and existing entries from the activity
			// passed in.
			LoadTemplates();
			LoadExisting();
		}

		public InteropActivity Activity
		{
			get { return _activity; }
		}
		private void LoadTemplates()
		{
			this.lstTemplates.Items.Clear();

			foreach (RegisteredTemplate template in ConfigurationManager.Templates.Escalation.Values)
				lstTemplates.Items.Add(template.Name);
		}

		private void LoadExisting()
		{
			this.lstExisting.Items.Clear();

			foreach (SourceCode.Workflow.Authoring.Escalation escalation in _activity.Escalations)
			{
				// Only interop escalations are listed; other escalation kinds on the activity are
				// left out.
				if (escalation is SourceCode.Workflow.Design.Interop.InteropEscalation)
					this.lstExisting.Items.Add(escalation.Name);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			this.AddNew();
		}

		private void lstTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.AddNew();
		}

		/// <summary>
		/// Forms the wizard key from the prefix plus the selected template name and initializes the
		/// wizard as a new run with the activity as parent. It executes with no host, then
		/// refreshes the list so a created escalation appears. If the key's instance isn't an
		/// InteropWizard, wizard is null and the initialize call throws.
		/// </summary>
		private void AddNew()
		{
			// With nothing selected the index is -1 and nothing happens.
			if (this.lstTemplates.SelectedIndex < 0)
				return;

			string name = this.lstTemplates.SelectedItem.ToString();

			InteropWizard wizard = ConfigurationManager.CreateInstance(ConfigurationManager.Wizards[_escPrefix + name]) as InteropWizard;

			WizardInitializeArgs args = new WizardInitializeArgs(_activity, false, 0);
			wizard.InitializeForNewExecution(args);

			wizard.Execute(null);

			this.LoadExisting();
		}

		private void ConfigureExisting()
		{
			if (this.lstExisting.SelectedIndex < 0)
				return;

			string name = this.lstExisting.SelectedItem.ToString();

			SourceCode.Workflow.Authoring.Escalation escalation = _activity.Escalations[name];
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lstExisting = new System.Windows.Forms.ListBox();
			this.btnConfigure = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lstTemplates = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(149, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Configure existing escalations:";
			// 
			// lstExisting
			// 
			this.lstExisting.FormattingEnabled = true;
			this.lstExisting.Location = new System.Drawing.Point(16, 30);
			this.lstExisting.Name = "lstExisting";
			this.lstExisting.Size = new System.Drawing.Size(215, 147);
			this.lstExisting.TabIndex = 1;
			// 
			// btnConfigure
			// 
			this.btnConfigure.Location = new System.Drawing.Point(237, 30);
			this.btnConfigure.Name = "btnConfigure";
			this.btnConfigure.Size = new System.Drawing.Size(75, 23);
			this.btnConfigure.TabIndex = 2;
			this.btnConfigure.Text = "&Configure...";
			this.btnConfigure.UseVisualStyleBackColor = true;
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(237, 59);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(16, 183);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 4);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 199);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(174, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Add new escalations from template:";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(237, 378);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(16, 368);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(296, 4);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			// 
			// lstTemplates
			// 
			this.lstTemplates.FormattingEnabled = true;
			this.lstTemplates.Location = new System.Drawing.Point(16, 215);
			this.lstTemplates.Name = "lstTemplates";
			this.lstTemplates.Size = new System.Drawing.Size(215, 147);
			this.lstTemplates.TabIndex = 6;
			this.lstTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstTemplates_MouseDoubleClick);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(237, 215);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 7;
			this.btnAdd.Text = "&Add...";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// ManageEscalations
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(324, 407);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lstTemplates);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnConfigure);
			this.Controls.Add(this.lstExisting);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ManageEscalations";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Escalations";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	#endregion

	#region Rename Destination Queue
	/// <summary>
	/// Interaction logic for RenameDestQueuePage.xaml
	/// </summary>
	public partial class RenameDestQueuePage : WizardPage
	{
		/// <summary>
		/// The queue being renamed; it is skipped by reference in the duplicate check, so keeping
		/// its current name passes.
		/// </summary>
		private InteropDestinationQueue _currentDestQueue;

		public RenameDestQueuePage(InteropProcess interopProcess, InteropDestinationQueue destQueue)
			: base(interopProcess)
		{
			InitializeComponent();
			_currentDestQueue = destQueue;
			this.txtName.Text = destQueue.Name;
		}

		public InteropProcess InteropProcess
		{
			// DataObject is the process handed to the base constructor.
			get { return DataObject as InteropProcess; }
		}

		protected override void OnAfterPageDisplayed()
		{
			txtName.Focus();

			base.OnAfterPageDisplayed();
		}

		/// <summary>
		/// Rejects an empty name, then any other queue in the process whose name matches under
		/// current-culture case-insensitive comparison. For example, renaming to "orders" fails
		/// while another queue is named "Orders". The loop runs only when the process has more than
		/// one queue.
		/// </summary>
		protected override bool OnValidate()
		{
			if (String.IsNullOrEmpty(txtName.Text))
			{
				ShowK2Error(txtName, "*The queue name cannot have an empty value.");
				return false;
			}
			else
			{
				if (InteropProcess.DestinationQueues.Count > 1)
				{
					foreach (InteropDestinationQueue dq in InteropProcess.DestinationQueues)
					{
						// Do not compare to itself
						if (dq == _currentDestQueue)
							continue;

						if (dq.Name.Equals(txtName.Text, StringComparison.CurrentCultureIgnoreCase))
						{
							ShowK2Error(txtName, "*A queue with this name already exists.");
							return false;
						}
					}
				}
			}
			return true;
		}

		#region Properties
		public string DestQueueName
		{
			get { return txtName.Text.Trim(); }
		}
		#endregion
	}
	#endregion
}

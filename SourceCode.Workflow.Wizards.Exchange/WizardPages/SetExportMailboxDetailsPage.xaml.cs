/*
 * Wizard page that collects the alias, folder path, file name and clear-content flag for the
 * current export-mailbox event item. InitializeData copies those values from the item into the
 * page's text boxes and check box, and SaveData writes them back after DoValidation has required
 * the three text values. OnSetPluginContext pairs each text box with a browse button found by name
 * and limits which field kinds that box accepts. Two browse handlers fill the boxes from local
 * folder and file dialogs with a single literal value part, and _dir1 remembers the last folder
 * between picks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Exchange.Resources;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows;
using Microsoft.Win32;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// Interaction logic for SetExportMailboxDetailsPage.xaml
	/// </summary>
	public partial class SetExportMailboxDetailsPage : ExchangeEventPage
	{
		#region Declarations
		/// <summary>
		/// Scratch value reused by the file picker to build the folder-path value; it is created
		/// against the event item in the constructor and disposed in Dispose.
		/// </summary>
		private Authoring.SolriVo _tmpSolriVo;
		private ExchangeEvent _exEvent;
		/// <summary>
		/// _dir1 is the folder the folder dialog opens in and is compared with the folder of a
		/// picked file; _dir2 holds that picked file's folder.
		/// </summary>
		private string _dir1="c:\\", _dir2="";
		#endregion

		#region Constructor

		public SetExportMailboxDetailsPage(ExchangeEvent exEvent)
			: base(exEvent)
		{
			PageHelpIndex = "62007";
			InitializeComponent();
			_exEvent = exEvent;
			_tmpSolriVo = new Authoring.SolriVo(EventItem);
		}

		/// <summary>
		/// Parameterless constructor leaves the page uninitialized: InitializeComponent is not
		/// called and _tmpSolriVo stays null.
		/// </summary>
		public SetExportMailboxDetailsPage()
			: base(new ExchangeEvent())
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Looked up from ExchangeEvent on every access rather than cached, so InitializeData and
		/// SaveData read and write whichever item is current at that moment.
		/// </summary>
		public ExportMailboxEventItem EventItem
		{
			get
			{
				return ExchangeEvent.GetCurrentEventItem<ExportMailboxEventItem>();
			}
		}

		#endregion

		#region Wizard Methods
		protected override void OnSetPluginContext()
		{
			// Add click references to browse buttons
			foreach (K2TextBox textBox in this.GetLocigalChildElements<K2TextBox>())
			{
				// Example: "txtFolderPath" becomes "btnFolderPathContextBrowser"; a box with no
				// button of that name gets neither a filter nor a context service.
				string contextBrowserButtonName = string.Format("{0}ContextBrowser",
					textBox.Name.Replace("txt", "btn"));
				Button contextBrowserButton = FindName(contextBrowserButtonName) as Button;
				if (contextBrowserButton != null)
				{
					textBox.ContextBrowserButton = contextBrowserButton;

                    // Alias, folder path and file name accept typed literals plus data, XML,
                    // function and user fields, while the create-field box accepts only data and
                    // XML fields; any other matched box keeps its default filter.
                    if (contextBrowserButtonName == "btnAliasContextBrowser")
                    {
                        textBox.FieldPartFilter = new Type[] { typeof(ValueTypePart), typeof(DataFieldPart), typeof(XmlFieldPart), typeof(FunctionFieldPart), typeof(UserFieldPart) };
                    }
                    else if (contextBrowserButtonName == "btnFolderPathContextBrowser")
                    {
                        textBox.FieldPartFilter = new Type[] { typeof(ValueTypePart), typeof(DataFieldPart), typeof(XmlFieldPart), typeof(FunctionFieldPart), typeof(UserFieldPart) };
                    }
                    else if (contextBrowserButtonName == "btnFileNameContextBrowser")
                    {
                        textBox.FieldPartFilter = new Type[] { typeof(ValueTypePart), typeof(DataFieldPart), typeof(XmlFieldPart), typeof(FunctionFieldPart), typeof(UserFieldPart) };
                    }
                    else if (contextBrowserButtonName == "btnCreateFieldContextBrowser")
                    {
                        textBox.FieldPartFilter = new Type[] { typeof(DataFieldPart), typeof(XmlFieldPart) };
                    }

					textBox.AddContextService(Wizard);
				}
			}

			base.OnSetPluginContext();
		}


        public override void DoValidation()
        {
            base.DoValidation();

            // Each required box reports its own message; the create-field box and the check box
            // are not checked here.
            this.ValidateTextBoxIsNotEmpty(this.txtAlias, ExchangeWizardResources.errorEmptyAlias);
            this.ValidateTextBoxIsNotEmpty(this.txtFolderPath, ExchangeWizardResources.errorEmptyFolderPath);
            this.ValidateTextBoxIsNotEmpty(this.txtFileName, ExchangeWizardResources.errorEmptyFileName);
        }

		public override void SaveData()
		{
            this.EventItem.Alias = this.txtAlias.SolriVo;
            this.EventItem.FolderPath = this.txtFolderPath.SolriVo;
            this.EventItem.FileName = this.txtFileName.SolriVo;
            // An indeterminate (null) check state is saved as false.
            this.EventItem.ClearContent = this.chkClearContent.IsChecked.GetValueOrDefault();
           
			base.SaveData();
		}

		public override void InitializeData()
        {
            //get event item 
            txtAlias.SolriVo = EventItem.Alias;
            txtFolderPath.SolriVo = EventItem.FolderPath;
            txtFileName.SolriVo = EventItem.FileName;
            chkClearContent.IsChecked=EventItem.ClearContent;
            
			base.InitializeData();
		}

		/// <summary>
		/// Detaches both browse handlers and nulls the scratch value after disposing it, so a
		/// second Dispose call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (btnFileSystemBrowse1 != null)
					btnFileSystemBrowse1.Click -= new RoutedEventHandler(btnFileSystemBrowse1_Click);
				if (btnFileSystemBrowse2 != null)
					btnFileSystemBrowse2.Click -= new RoutedEventHandler(btnFileSystemBrowse2_Click);
				if (_tmpSolriVo != null)
					_tmpSolriVo.Dispose();
				_tmpSolriVo = null;

			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private Methods

		private void btnFileSystemBrowse1_Click(object sender, RoutedEventArgs e)
		{

			System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
			// Hides the new-folder button so only existing folders can be chosen; cancelling
			// leaves the folder box unchanged.
			folderDialog.ShowNewFolderButton = false;
			folderDialog.SelectedPath = this._dir1;
			if (!folderDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
			{
				return;
			}
			// A fresh value is built for each pick instead of reusing _tmpSolriVo, so it is not
			// cleared by a later file pick.
			Authoring.SolriVo solrivo = new Authoring.SolriVo(EventItem);
			solrivo.Parts.Add(new ValueTypePart(folderDialog.SelectedPath));
			this.txtFolderPath.SolriVo = solrivo;
			_dir1 = folderDialog.SelectedPath;
		}
		private void btnFileSystemBrowse2_Click(object sender, RoutedEventArgs e)
		{


			OpenFileDialog f = new OpenFileDialog();
			string strFilter="All Files (*.*)|*.*";
            f.Filter=strFilter;
			// The file dialog starts in whatever the file-name box currently holds at design time.
			f.InitialDirectory=txtFileName.DesignTimeValue;
			f.Multiselect=false;
			// ShowDialog returns a nullable bool; cancelling gives false and the method returns
			// with both boxes untouched.
			if (!(f.ShowDialog().Value ))
			{
				return;
			}
			this._dir2=f.FileName;
			if(this._dir2.Trim()!="")
			{
				// Example: "C:\Exports\box.pst" gives "C:\Exports"; "C:\box.pst" gives "C:", which
				// the next steps turn into "C:\".
				this._dir2= this._dir2.Substring(0,this._dir2.LastIndexOf("\\"));
				// The folder box is only rewritten when the file's folder differs from the
				// remembered one, so repeat picks in the same folder leave it as it is.
				if(this._dir1!=this._dir2)
				{
					if (this._dir2.EndsWith(":"))
					{
						this._dir2+="\\";
					}
					this._dir1 =this._dir2;
					_tmpSolriVo.Parts.Clear();
					this._tmpSolriVo.Parts.Add(new ValueTypePart(this._dir2));
					// A clone is assigned so the text box does not share _tmpSolriVo, which is
					// cleared and refilled on the next pick.
					this.txtFolderPath.SolriVo=_tmpSolriVo.Clone <Authoring.SolriVo>();
				}
			}
			string strFileName=f.FileName;
			Authoring.SolriVo solrivo = new Authoring.SolriVo(EventItem);
			// Keeps only the text after the last backslash, so "C:\Exports\box.pst" stores
			// "box.pst" as a literal part.
			solrivo.Parts.Add(new ValueTypePart(strFileName.Substring(strFileName.LastIndexOf('\\') + 1, strFileName.Length - strFileName.LastIndexOf('\\') - 1)));
			this.txtFileName.SolriVo = solrivo;
		}
		#endregion

	}
}

/*
 * Panel for a folder path and a file name, typed in or picked through a folder browser.
 * DoValidation first runs the character rules of IsValidFolderName and IsValidFileName, which
 * report the first broken rule on the page through ShowError, and only if both pass runs the base
 * required-field check. FileNameRequired decides whether the file name box takes part in that base
 * check.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public partial class LocationPathControl : DataControl
	{
		public LocationPathControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Is the file Name a required value
		/// </summary>
		public bool FileNameRequired
		{
			get
			{
				// Stored on the text box itself, so the base DoValidation sees it through
				// IsRequired.
				return txtNetworkFileName.IsRequired;
			}
			set
			{
				txtNetworkFileName.IsRequired = value;
			}
		}

		public override void DoValidation()
		{
			// Short-circuit: an invalid folder stops before the file name is checked, so at most
			// one error shows, and the early return also skips the required-field check.
			if (!IsValidFolderName(txtLocationPath) || !IsValidFileName(txtNetworkFileName))
			{
				Page.IsValid = false;
				return;
			}

			base.DoValidation();
		}

		private void btnBrowseLocationPath_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
			{
				folderBrowserDialog.Description = WordDocumentsResource.strSelectionLocationPath;
				// Rooting at MyComputer lets the user browse from the list of drives.
				folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;

				// On cancel the current path is left unchanged.
				if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Replaces any earlier value, including one made of several parts, with a
					// single literal part holding the chosen path.
					txtLocationPath.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(folderBrowserDialog.SelectedPath) });
				}
			}
		}

		/// <summary>
		/// Checks the text box's design-time text. Backslash and colon are allowed, so a full path
		/// such as C:\Docs\Out passes, while a leading or trailing dot, '..', or any of ~ / % &amp;
		/// * &lt; &gt; ? { } | ; fails.
		/// </summary>
		internal bool IsValidFolderName(K2TextBox textBox)
		{
			// Example: '.\Docs' fails here and 'Docs.' fails on the next test; each failing test
			// shows its error before returning false.
			if (textBox.DesignTimeValue.StartsWith("."))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.EndsWith("."))
			{
				ShowError(textBox);
				return false;
			}

			if (textBox.DesignTimeValue.Contains(".."))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("~"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("/"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("%"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("&"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("*"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains(">"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("<"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("?"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("{"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("}"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("|"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains(";"))
			{
				ShowError(textBox);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Stricter than the folder rules: it also rejects double quote, colon, backslash and
		/// slash, so 'report.docx' passes but 'out\report.docx' or 'C:report' fail.
		/// </summary>
		internal bool IsValidFileName(K2TextBox textBox)
		{
			if (textBox.DesignTimeValue.StartsWith("."))
			{
				ShowError(textBox);
				return false;
			}

			if (textBox.DesignTimeValue.EndsWith("."))
			{
				ShowError(textBox);
				return false;
			}

			if (textBox.DesignTimeValue.Contains(".."))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("~"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("\""))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("%"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("&"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("*"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains(":"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains(">"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("<"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("?"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("/"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("\\"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("{"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("}"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains("|"))
			{
				ShowError(textBox);
				return false;
			}
			else if (textBox.DesignTimeValue.Contains(";"))
			{
				ShowError(textBox);
				return false;
			}

			return true;
		}

		private void ShowError(K2TextBox textBox)
		{
			// The message embeds the rejected text through the format string, followed by the
			// invalid-characters text.
			Page.ShowK2Error(textBox, string.Format(WordDocumentsResource.errorInvalidFileOrFolderName, textBox.DesignTimeValue) + WordDocumentsResource.errorInvalidCharacters);
		}
	}
}

/*
 * Edits the reference field of an event item and checks it against the owning process. The
 * constructor limits the field to XML field parts, and the AddingFieldPart handler refuses XML
 * parts that fail the SP integration check for Item or List types. DoValidation reaches the
 * process through the parent WordDocumentsEventPage, and reports an error and marks the page
 * invalid when the value is neither an XML field part nor a name in the process's XmlFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Common.SharePoint.ProcessFields;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public partial class ReferenceControl : DataControl
	{
		public ReferenceControl()
		{
			InitializeComponent();

			this.txtItemReferenceField.FieldPartFilter = new Type[] { typeof(XmlFieldPart) };
		}

		protected bool IsXmlField()
		{
			// Looks only at the first part; an empty value counts as not an XML field.
			return this.txtItemReferenceField.SolriVo.Parts.Count > 0 && this.txtItemReferenceField.SolriVo.Parts[0] is XmlFieldPart;
		}

		public override void DoValidation()
		{
			Process process = ((Authoring.Event)this.GetParent<WizardPages.WordDocumentsEventPage>().WordDocumentsEvent).Activity.Process;

			if (!IsXmlField() && !process.XmlFields.Contains(this.txtItemReferenceField.DesignTimeValue))
			{
				this.GetParent<Wizards.Common.BasePage>().ShowK2Error(this.txtItemReferenceField, String.Format("The Reference Field {0} does not exist", this.txtItemReferenceField.DesignTimeValue));
				Page.IsValid = false;
			}
		}

		private bool txtItemReferenceField_AddingFieldPart(object sender, Authoring.SolriVoPart part)
		{
			if (part is XmlFieldPart)
			{
				List<ItemTypes> itemTypes = new List<ItemTypes>() { ItemTypes.Item, ItemTypes.List };
				WordDocumentsEventPage page = this.GetParent<WordDocumentsEventPage>();

				if (page != null && (!StandardValidation.IsValidSPIntegrationField(((Authoring.Event)page.WordDocumentsEvent).Activity.Process, (XmlFieldPart)part, itemTypes.ToArray())))
				{
					return false;
				}
			}

			// Non-XML parts are accepted, and so is any part when no parent page is found.
			return true;
		}
	}
}

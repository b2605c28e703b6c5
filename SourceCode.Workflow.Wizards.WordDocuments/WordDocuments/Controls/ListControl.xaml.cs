/*
 * Edits the source list of a list event item. The constructor limits the list field to record-set
 * data from SmartObject or function parts, InitializeData copies the item's SourceList into the
 * field, and SaveData writes the field back before handing on to the base class.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Functions.Design;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
	public partial class ListControl : DataControl
	{
		public IItemList Item
		{
			get
			{
				// Yields null when EventItem is absent or is not an IItemList, which
				// InitializeData guards against.
				return EventItem as IItemList;
			}
		}

		public ListControl()
		{
			InitializeComponent();

			this.txtList.FieldPartFilter = new Type[] { typeof(SmartObjectFieldPart), typeof(FunctionFieldPart) };
			this.txtList.DataFieldTypeFilter = new DataTypes[] { SourceCode.Workflow.Authoring.DataTypes.RecordSet };
			this.txtList.ListField = ListType.List;
		}

		public override void SaveData()
		{
			this.Item.SourceList = this.txtList.SolriVo;
			base.SaveData();
		}

		public override void InitializeData()
		{
			if (this.Item != null)
			{
				this.txtList.SolriVo = this.Item.SourceList;
			}

			base.InitializeData();
		}
	}
}

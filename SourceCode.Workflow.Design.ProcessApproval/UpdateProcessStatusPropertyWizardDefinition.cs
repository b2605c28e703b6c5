using SourceCode.Framework;
using SourceCode.Framework.Design;
using System;

namespace SourceCode.Workflow.Design.ProcessApproval
{
	/// <summary>
	/// A class that defines the configuration options for the Update Process Status Event.
	/// </summary>
	[K2Image(typeof(UpdateProcessStatusIcon))]
	public class UpdateProcessStatusPropertyWizardDefinition : PropertyWizardDefinition
	{
		private const String PropertyRunAdvanced = "RunAdvanced";
		private Boolean _runAdvanced;

		/// <summary>
		/// Gets or sets whether or not the "Advanced" button should be displayed.
		/// </summary>
		/// <value>A boolean value indicating whether or not to display the "Advanced" button.</value>
		public Boolean RunAdvanced
		{
			get { return _runAdvanced; }
			set { base.OnNotifyPropertyChanged(PropertyRunAdvanced, ref _runAdvanced, value); }
		}

		/// <summary>
		/// Called when the property definition should save itself to an <see cref="ISerializationInfo"/> object.
		/// </summary>
		/// <param name="content">The <see cref="ISerializationInfo"/> used to serialize the property definition.</param>
		protected override void OnSave(ISerializationInfo content)
		{
			base.OnSave(content);

			// Only true is stored; on load a missing property leaves the default of false.
			if (this.RunAdvanced)
			{
				content.SetProperty(PropertyRunAdvanced, _runAdvanced);
			}
		}

		/// <summary>
		/// Called when the property definition should restore itself from an <see cref="ISerializationInfo"/> object.
		/// </summary>
		/// <param name="content">The <see cref="ISerializationInfo"/> used to deserialize the property definition.</param>
		protected override void OnLoad(ISerializationInfo content)
		{
			base.OnLoad(content);

			if (content.HasProperty(PropertyRunAdvanced))
			{
				// Goes through the setter so a change notification is raised during load.
				this.RunAdvanced = content.GetPropertyAsBoolean(PropertyRunAdvanced);
			}
		}

		/// <summary>
		/// Used to make a copy of the property wizard definition.
		/// </summary>
		/// <returns>A copy of the property wizard.</returns>
		public override T Clone<T>() 
		{
			UpdateProcessStatusPropertyWizardDefinition p = base.Clone<UpdateProcessStatusPropertyWizardDefinition>() as UpdateProcessStatusPropertyWizardDefinition;
			// Copied explicitly because the base clone is not shown to carry this field over.
			p.RunAdvanced = this.RunAdvanced;

			return p as T;
		}
	}
}

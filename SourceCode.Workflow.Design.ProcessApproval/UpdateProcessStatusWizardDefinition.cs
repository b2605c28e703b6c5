using System;
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Design.ProcessApproval
{
	/// <summary>
	/// A class that defines the configuration options for the Update Process Status Event.
	/// </summary>
	[K2Image(typeof(UpdateProcessStatusIcon))]
	public class UpdateProcessStatusWizardDefinition : WizardDefinition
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
		/// Used to make a copy of the wizard definition.
		/// </summary>
		/// <returns>A copy of the wizard.</returns>
		public override T Clone<T>()
		{
			UpdateProcessStatusWizardDefinition wizard = base.Clone<UpdateProcessStatusWizardDefinition>() as UpdateProcessStatusWizardDefinition;
			wizard.RunAdvanced = this.RunAdvanced;

			return wizard as T;
		}

		/// <summary>
		/// Called when the definition should save itself to an <see cref="ISerializationInfo"/> object.
		/// </summary>
		/// <param name="content">The <see cref="ISerializationInfo"/> used to serialize the definition.</param>
		protected override void OnSave(ISerializationInfo content)
		{
			base.OnSave(content);

			// Writing only true keeps saved files free of the default; a missing entry loads back
			// as false.
			if (this.RunAdvanced)
			{
				content.SetProperty(PropertyRunAdvanced, _runAdvanced);
			}
		}

		/// <summary>
		/// Called when the definition should restore itself from an <see cref="ISerializationInfo"/> object.
		/// </summary>
		/// <param name="content">The <see cref="ISerializationInfo"/> used to deserialize the definition.</param>
		protected override void OnLoad(ISerializationInfo content)
		{
			base.OnLoad(content);

			// Files saved with RunAdvanced false have no entry, so the field keeps its default of
			// false.
			if (content.HasProperty(PropertyRunAdvanced))
			{
				this.RunAdvanced = content.GetPropertyAsBoolean(PropertyRunAdvanced);
			}
		}
	}
}

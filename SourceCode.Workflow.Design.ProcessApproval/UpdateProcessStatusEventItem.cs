using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Framework;
using System;

namespace SourceCode.Workflow.Design.ProcessApproval
{
	/// <summary>
	/// An event item that encompasses all event code for updating process status.
	/// </summary>
	[Serializable]
	public class UpdateProcessStatusEventItem : EventItem
	{
		private SolriVo _processStatus;

		/// <summary>
		/// Constructs a <see cref="UpdateProcessStatusEventItem"/> and sets the <see cref="CodeExtender"/> as its extender.
		/// </summary>
		public UpdateProcessStatusEventItem()
			: base()
		{
			base.Extender = new CodeExtender();
			_processStatus = new SolriVo();
		}

		/// <summary>
		/// Gets or sets the process status.
		/// </summary>
		/// <value>The <see cref="SolriVo"/> containing the process status.</value>
		public SolriVo ProcessStatus
		{
			get { return _processStatus; }
			set { base.OnNotifyPropertyChanged("ProcessStatus", ref _processStatus, value); }
		}

		/// <summary>
		/// Called when the <see cref="UpdateProcessStatusEventItem"/> is being serialized.
		/// </summary>
		/// <param name="content">The <see cref="ISerializationInfo"/> used to serialize the event item.</param>
		protected override void OnSave(ISerializationInfo content)
		{
			base.OnSave(content);

			// A null or empty status field is never written, so reloading such a file leaves the
			// field from the constructor in place.
			if (ProcessStatus != null && ProcessStatus.Parts.Count > 0)
				content.SetProperty("ProcessStatus", ProcessStatus);
		}

		/// <summary>
		/// Called when the <see cref="UpdateProcessStatusEventItem"/> is being deserialized.
		/// </summary>
		/// <param name="content">The <see cref="ISerializationInfo"/> used to deserialize the event item.</param>
		protected override void OnLoad(ISerializationInfo content)
		{
			base.OnLoad(content);

			// Absent on files saved with an empty status; the constructor's empty field is kept in
			// that case.
			if (content.HasProperty("ProcessStatus"))
				ProcessStatus = content.GetPropertyAsPersistableObject("ProcessStatus") as SolriVo;
		}

		/// <summary>
		/// Prepares the C# source code for a <see cref="UpdateProcessStatusEventItem"/>.
		/// </summary>
		protected override void PrepareCodeFiles()
		{
			base.PrepareCodeFiles();

			// Code files are loaded from disk only once; if the extender already has any, they are
			// kept and the disk is not read again.
			if (base.Extender.Process != null && base.Extender.CodeFiles.Count == 0)
			{
				CodeFileResolver resolver = new CodeFileResolver(base.Extender, "ProcessApproval.UpdateProcessStatus\\EventItem");

				foreach (CodeFile codeFile in resolver.GetCodeFilesFromDisk())
				{
					base.Extender.CodeFiles.Add(codeFile);
				}
			}
		}

		/// <summary>
		/// Prepares the configuration dictionary for this event item.
		/// </summary>
		protected override void PrepareConfigurationForBuild()
		{
			base.PrepareConfigurationForBuild();

			if (base.Event != null)
			{
				ProcessSettingsPropertyWizardDefinition settings = Common.GetSettings(base.Event);

				if (settings != null)
				{
					// Stays null when no comments field is chosen, so ProcessComments still gets a
					// configuration entry, holding a null value.
					string commentsXmlFieldName = null;

					if (settings.ProcessComments != null && settings.ProcessComments.Parts.Count > 0)
					{
						// Only the first part is read, and it is cast with "as", so a first part
						// that is not an XmlFieldPart leaves the name null.
						XmlFieldPart commentsPart = settings.ProcessComments.Parts[0] as XmlFieldPart;
						if (commentsPart != null)
							commentsXmlFieldName = commentsPart.XmlFieldName;
					}

					base.Extender.Configuration["ProcessComments"] = new SolriVo(new ValueTypePart(commentsXmlFieldName));
					base.Extender.Configuration["ProcessID"] = settings.ProcessID;
					base.Extender.Configuration["ProcessSettings"] = settings.ProcessSettings;
					// The same field instance is passed, not a copy, so later edits to
					// ProcessStatus show up in the configuration.
					base.Extender.Configuration["ProcessStatus"] = this.ProcessStatus;
					base.Extender.Configuration["ProcessType"] = settings.ProcessType;
					// The connection string is read at build time, so it reflects the designer's
					// current server, not the one in use when the status was chosen.
					base.Extender.Configuration["HostServerConnectionString"] = new SolriVo(new ValueTypePart(DesignHelper.GetSmartObjectServerConnectionString()));
				}
			}
		}

		/// <summary>
		/// Gets a list of assembly references used by the event.
		/// </summary>
		/// <value>An array of assembly references.</value>
		protected override String[] References
		{
			get { return Common.GetReferences(); }
		}

		/// <summary>
		/// Used to make a copy of the event item.
		/// </summary>
		/// <returns>A copy of the event item.</returns>
		public override T Clone<T>()
		{
			UpdateProcessStatusEventItem e = base.Clone<UpdateProcessStatusEventItem>();

			if (_processStatus != null)
			{
				// The field is cloned so that the copy and the original do not share one status
				// instance.
				e.ProcessStatus = _processStatus.Clone<SolriVo>();
			}

			return e as T;
		}
	}
}

/*
 * Describes a meeting-request event item made of twelve SolriVo values, three bool flags and a
 * ResourceLookup, each kept under a key constant. OnSave and OnLoad persist them, and the
 * ResourceLookup saves and loads itself in the same content, after the other values and before the
 * base class. PrepareConfigurationForBuild turns them into Extender.Configuration entries: it
 * types the dates and the reminder count, puts -1 in place of an empty reminder count, and
 * rebuilds attendee and resource values through BuildRecipientField. Clone copies every value into
 * a new instance of the same type.
 */
using System;
using System.Windows;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.Exchange
{
	public class SendMeetingRequestEventItem : ExchangeEventItem
	{
		#region public const string

		/// <summary>
		/// The change notification, OnSave, OnLoad and Extender.Configuration all share these keys.
		/// StrResourceLookup is used only for the setter notification and the configuration entry,
		/// because the ResourceLookup saves itself.
		/// </summary>
		public const string StrOnBehalfOf = "OnBehalfOf";
		public const string StrSubject = "Subject";
		public const string StrLocation = "Location";
		public const string StrStartDate = "StartDate";
		public const string StrEndDate = "EndDate";
		public const string StrAllDayEvent = "AllDayEvent";
		public const string StrShowTimeAs = "ShowTimeAs";
		public const string StrReminderNumber = "ReminderNumber";
		public const string StrReminderPeriod = "ReminderPeriod";
		public const string StrBody = "Body";
		public const string StrBodyAsHtml = "BodyAsHtml";
		public const string StrRequiredAttendees = "RequiredAttendees";
		public const string StrOptionalAttendees = "OptionalAttendees";
		public const string StrResources = "Resources";
		public const string StrIsHtmlTemplate = "IsHtmlTemplate";
		public const string StrResourceLookup = "ResourceLookup";

		#endregion

		#region private fields

		/// <summary>
		/// The SolriVo fields start as empty instances, so PrepareConfigurationForBuild can set
		/// ValueType on StartDate, EndDate and ReminderNumber, and BuildRecipientField can walk
		/// Parts without null checks, as long as no setter stores null.
		/// </summary>
		private SolriVo _onBehalfOf = new SolriVo();
		private SolriVo _subject = new SolriVo();
		private SolriVo _location = new SolriVo();
		private SolriVo _startDate = new SolriVo();
		private SolriVo _endDate = new SolriVo();
		/// <summary>
		/// Unlike the SolriVo values, the plain bools are saved with SetPropertyIfTrue and read
		/// back with GetBoolIfPresent.
		/// </summary>
		private bool _allDayEvent;
		private SolriVo _showTimeAs = new SolriVo();
		private SolriVo _reminderNumber = new SolriVo();
		private SolriVo _reminderPeriod = new SolriVo();
		private SolriVo _body = new SolriVo();
		private bool _bodyAsHtml;
		private SolriVo _requiredAttendees = new SolriVo();
		private SolriVo _optionalAttendees = new SolriVo();
		private SolriVo _resources = new SolriVo();
		private bool _isHtmlTemplate;
		/// <summary>
		/// Saved and loaded through its own Save and Load against the same content, not through a
		/// key constant.
		/// </summary>
		private ResourceLookup _resourceLookup = new ResourceLookup();

		#endregion

		#region public properties

		public SendMeetingRequestEventItem()
		{
			// Gives each instance its own CodeExtender for the build and code-file overrides to
			// fill.
			Extender = new CodeExtender();
		}

		public SolriVo OnBehalfOf
		{
			get
			{
				return _onBehalfOf;
			}
			set
			{
				OnNotifyPropertyChanged(StrOnBehalfOf, ref _onBehalfOf, value);
			}
		}

		public SolriVo Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				OnNotifyPropertyChanged(StrSubject, ref _subject, value);
			}
		}

		public SolriVo Location
		{
			get
			{
				return _location;
			}
			set
			{
				OnNotifyPropertyChanged(StrLocation, ref _location, value);
			}
		}

		public SolriVo StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{
				OnNotifyPropertyChanged(StrStartDate, ref _startDate, value);
			}
		}

		public SolriVo EndDate
		{
			get
			{
				return _endDate;
			}
			set
			{
				OnNotifyPropertyChanged(StrEndDate, ref _endDate, value);
			}
		}

		public bool AllDayEvent
		{
			get
			{
				return _allDayEvent;
			}
			set
			{
				OnNotifyPropertyChanged(StrAllDayEvent, ref _allDayEvent, value);
			}
		}

		public SolriVo ShowTimeAs
		{
			get
			{
				return _showTimeAs;
			}
			set
			{
				OnNotifyPropertyChanged(StrShowTimeAs, ref _showTimeAs, value);
			}
		}

		public SolriVo ReminderNumber
		{
			get
			{
				return _reminderNumber;
			}
			set
			{
				OnNotifyPropertyChanged(StrReminderNumber, ref _reminderNumber, value);
			}
		}

		public SolriVo ReminderPeriod
		{
			get
			{
				return _reminderPeriod;
			}
			set
			{
				OnNotifyPropertyChanged(StrReminderPeriod, ref _reminderPeriod, value);
			}
		}

		public SolriVo Body
		{
			get
			{
				return _body;
			}
			set
			{
				OnNotifyPropertyChanged(StrBody, ref _body, value);
			}
		}

		public bool BodyAsHtml
		{
			get
			{
				return _bodyAsHtml;
			}
			set
			{
				OnNotifyPropertyChanged(StrBodyAsHtml, ref _bodyAsHtml, value);
			}
		}

		public SolriVo RequiredAttendees
		{
			get
			{
				return _requiredAttendees;
			}
			set
			{
				OnNotifyPropertyChanged(StrRequiredAttendees, ref _requiredAttendees, value);
			}
		}

		public SolriVo OptionalAttendees
		{
			get
			{
				return _optionalAttendees;
			}
			set
			{
				OnNotifyPropertyChanged(StrOptionalAttendees, ref _optionalAttendees, value);
			}
		}

		public SolriVo Resources
		{
			get
			{
				return _resources;
			}
			set
			{
				OnNotifyPropertyChanged(StrResources, ref _resources, value);
			}
		}

		public bool IsHtmlTemplate
		{
			get
			{
				return _isHtmlTemplate;
			}
			set
			{
				OnNotifyPropertyChanged(StrIsHtmlTemplate, ref _isHtmlTemplate, value);
			}
		}

		public ResourceLookup ResourceLookup
		{
			get
			{
				return _resourceLookup;
			}
			set
			{
				OnNotifyPropertyChanged(StrResourceLookup, ref _resourceLookup, value);
			}
		}

		#endregion

		#region protected override methods

		protected override void OnSave(ISerializationInfo content)
		{
			content
				.SetPropertyIfNotEmpty(StrOnBehalfOf, OnBehalfOf)
				.SetPropertyIfNotEmpty(StrSubject, Subject)
				.SetPropertyIfNotEmpty(StrLocation, Location)
				.SetPropertyIfNotEmpty(StrStartDate, StartDate)
				.SetPropertyIfNotEmpty(StrEndDate, EndDate)
				.SetPropertyIfTrue(StrAllDayEvent, AllDayEvent)
				.SetPropertyIfNotEmpty(StrShowTimeAs, ShowTimeAs)
				.SetPropertyIfNotEmpty(StrReminderNumber, ReminderNumber)
				.SetPropertyIfNotEmpty(StrReminderPeriod, ReminderPeriod)
				.SetPropertyIfNotEmpty(StrBody, Body)
				.SetPropertyIfTrue(StrBodyAsHtml, BodyAsHtml)
				.SetPropertyIfNotEmpty(StrRequiredAttendees, RequiredAttendees)
				.SetPropertyIfNotEmpty(StrOptionalAttendees, OptionalAttendees)
				.SetPropertyIfNotEmpty(StrResources, Resources)
				.SetPropertyIfTrue(StrIsHtmlTemplate, IsHtmlTemplate);

			// Runs after all scalar values are written and before base.OnSave, the same place that
			// Load takes in OnLoad.
			_resourceLookup.Save(content);

			base.OnSave(content);
		}

		protected override void OnLoad(ISerializationInfo content)
		{

			// Each SolriVo value goes through a lambda that assigns it via the property setter, so
			// loading raises the same change notification as an edit.
			content.ExcuteIfK2PropertyIsPresent(StrOnBehalfOf, value => OnBehalfOf = value);
			content.ExcuteIfK2PropertyIsPresent(StrSubject, value => Subject = value);
			content.ExcuteIfK2PropertyIsPresent(StrLocation, value => Location = value);
			content.ExcuteIfK2PropertyIsPresent(StrStartDate, value => StartDate = value);
			content.ExcuteIfK2PropertyIsPresent(StrEndDate, value => EndDate = value);
			// Bool properties are assigned straight from GetBoolIfPresent on every load, not
			// through a lambda like the SolriVo values.
			AllDayEvent = content.GetBoolIfPresent(StrAllDayEvent);
			content.ExcuteIfK2PropertyIsPresent(StrShowTimeAs, value => ShowTimeAs = value);
			content.ExcuteIfK2PropertyIsPresent(StrReminderNumber, value => ReminderNumber = value);
			content.ExcuteIfK2PropertyIsPresent(StrReminderPeriod, value => ReminderPeriod = value);
			content.ExcuteIfK2PropertyIsPresent(StrBody, value => Body = value);
			BodyAsHtml = content.GetBoolIfPresent(StrBodyAsHtml);
			content.ExcuteIfK2PropertyIsPresent(StrRequiredAttendees, value => RequiredAttendees = value);
			content.ExcuteIfK2PropertyIsPresent(StrOptionalAttendees, value => OptionalAttendees = value);
			content.ExcuteIfK2PropertyIsPresent(StrResources, value => Resources = value);
			IsHtmlTemplate = content.GetBoolIfPresent(StrIsHtmlTemplate);

			_resourceLookup.Load(content);

			base.OnLoad(content);
		}

		protected override void PrepareConfigurationForBuild()
		{
			// The base class writes its entries first. The keys written below then set or replace
			// the entries under these names.
			base.PrepareConfigurationForBuild();

			Extender.Configuration[StrOnBehalfOf] = OnBehalfOf;
			Extender.Configuration[StrSubject] = Subject;
			Extender.Configuration[StrLocation] = Location;
			// The getter returns the field itself, so this ValueType stays on the item's own
			// StartDate after the build, not on a copy.
			StartDate.ValueType = typeof(DateTime);
			Extender.Configuration[StrStartDate] = StartDate;
			EndDate.ValueType = typeof(DateTime);
			Extender.Configuration[StrEndDate] = EndDate;
			// Bools are wrapped with ConfigSettingFactory.CreateField, while SolriVo values go in
			// as they are.
			Extender.Configuration[StrAllDayEvent] = ConfigSettingFactory.CreateField(AllDayEvent);
			Extender.Configuration[StrShowTimeAs] = ShowTimeAs;

			// For example, when ReminderNumber is empty the entry becomes CreateField(-1), and
			// when it is filled the SolriVo itself is stored, typed as int.
			ReminderNumber.ValueType = typeof(int);
			if (ReminderNumber.IsNotEmpty())
			{
				Extender.Configuration[StrReminderNumber] = ReminderNumber;
			}
			else
			{
				Extender.Configuration[StrReminderNumber] = ConfigSettingFactory.CreateField(-1);
			}

			Extender.Configuration[StrReminderPeriod] = ReminderPeriod;
			Extender.Configuration[StrBody] = Body;
			Extender.Configuration[StrBodyAsHtml] = ConfigSettingFactory.CreateField(BodyAsHtml);
			// Attendee and resource entries are new SolriVo values built from the originals, and
			// the originals on the item are left unchanged.
			Extender.Configuration[StrRequiredAttendees] = BuildRecipientField(RequiredAttendees);
			Extender.Configuration[StrOptionalAttendees] = BuildRecipientField(OptionalAttendees);
			Extender.Configuration[StrResources] = BuildRecipientField(Resources);
			Extender.Configuration[StrIsHtmlTemplate] = ConfigSettingFactory.CreateField(IsHtmlTemplate);
			// The resource lookup enters the configuration as the part returned by
			// BuildXmlFieldPart, not as a SolriVo property.
			Extender.Configuration[StrResourceLookup] = _resourceLookup.BuildXmlFieldPart();

		}

		protected override void PrepareCodeFiles()
		{
			 base.PrepareCodeFiles();

			 // Code files come from disk only when none exist yet, so repeat builds, or files
			 // added by base.PrepareCodeFiles, are not added twice. The resolver key here is
			 // "Exchange.SendMeetingRequestEventItem".
			 if (Extender.CodeFiles.Count == 0)
			 {
				 using (var resolver = new CodeFileResolver(Extender, String.Format("Exchange.{0}", GetType().Name)))
				 {
					 foreach (var codeFile in resolver.GetCodeFilesFromDisk())
					 {
						Extender.CodeFiles.Add(codeFile);
					 }
				 }
			 }
		}

		public override T Clone<T>()
		{
			// base.Clone is asked for this concrete type so the derived properties can be set on
			// the result. Each SolriVo is replaced by its own Clone, ResourceLookup by its Clone,
			// and the bools are copied by value. The final as-cast yields null when T can't take
			// this type.
			var cloned = base.Clone<SendMeetingRequestEventItem>();
			cloned.OnBehalfOf = _onBehalfOf.Clone<SolriVo>();
			cloned.Subject = _subject.Clone<SolriVo>();
			cloned.Location = _location.Clone<SolriVo>();
			cloned.StartDate = _startDate.Clone<SolriVo>();
			cloned.EndDate = _endDate.Clone<SolriVo>();
			cloned.AllDayEvent = _allDayEvent;
			cloned.ShowTimeAs = _showTimeAs.Clone<SolriVo>();
			cloned.ReminderNumber = _reminderNumber.Clone<SolriVo>();
			cloned.ReminderPeriod = _reminderPeriod.Clone<SolriVo>();
			cloned.Body = _body.Clone<SolriVo>();
			cloned.BodyAsHtml = _bodyAsHtml;
			cloned.RequiredAttendees = _requiredAttendees.Clone<SolriVo>();
			cloned.OptionalAttendees = _optionalAttendees.Clone<SolriVo>();
			cloned.Resources = _resources.Clone<SolriVo>();
			cloned.IsHtmlTemplate = _isHtmlTemplate;
			cloned.ResourceLookup = _resourceLookup.Clone();
			return cloned as T;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Builds a new SolriVo from the given one and keeps its part order. List parts are wrapped
		/// in a DecoratorPart with ";" and the between-items and suffix-on-empty-list options, and
		/// other parts are added as the same instances. For example, parts [text, list] become
		/// [same text part, DecoratorPart(list)]. The result then goes through
		/// EnsureForType&lt;string&gt;.
		/// </summary>
		private SolriVo BuildRecipientField(SolriVo recipientField)
		{
			var recipieintsField = new SolriVo();

			foreach (SolriVoPart part in recipientField.Parts)
			{
				if (part.IsList)
				{
					recipieintsField.Parts.Add(new DecoratorPart(part, DecoratorPartOptions.PrefixSuffixBetweenItems | DecoratorPartOptions.UseSuffixOnEmptyList, ";"));
				}
				else
				{
					recipieintsField.Parts.Add(part);
				}
			}

			return ConfigSettingFactory.EnsureForType<string>(recipieintsField);
		}

		#endregion
	}
}

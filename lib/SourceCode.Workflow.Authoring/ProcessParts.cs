using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Authoring
{
    /// <summary>The activity a process starts at.</summary>
    public class StartActivity : Activity
    {
        public StartActivity()
        {
        }

        public StartActivity(string name)
            : base(name)
        {
        }
    }

    /// <summary>A new process of the designer: it starts with its start activity.</summary>
    public class DefaultProcess : Process
    {
        public DefaultProcess()
        {
            Activities.Add(new StartActivity("Start"));
        }
    }

    /// <summary>An escalation of an activity: what is done when the activity takes too long.</summary>
    public class Escalation : K2Object
    {
        /// <summary>The activity the escalation belongs to.</summary>
        public PersistableObject Parent
        {
            get { return Container; }
        }
    }

    /// <summary>
    /// The lines of an activity's process that start (or end) at the activity, by index and by
    /// name; read when asked for.
    /// </summary>
    public class ActivityLineCollection : IEnumerable<Line>
    {
        private readonly Activity _activity;
        private readonly bool _starting;

        internal ActivityLineCollection(Activity activity, bool starting)
        {
            _activity = activity;
            _starting = starting;
        }

        private List<Line> Lines
        {
            get
            {
                Process process = _activity.Process;
                if (process == null)
                    return new List<Line>();
                return process.Lines.Where(l => (_starting ? l.StartActivityGuid : l.FinishActivityGuid) == _activity.Guid).ToList();
            }
        }

        public int Count
        {
            get { return Lines.Count; }
        }

        public Line this[int index]
        {
            get { return Lines[index]; }
        }

        /// <summary>The line of the name, or null.</summary>
        public Line this[string name]
        {
            get { return Lines.FirstOrDefault(l => l.Name == name); }
        }

        public IEnumerator<Line> GetEnumerator()
        {
            return Lines.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One day of the week of working hours: whether it is worked, and from when to when.</summary>
    public class WeekDay : NamedObject
    {
        private bool _isWorkingDay;
        private short _fromHour;
        private short _fromMinute;
        private short _toHour;
        private short _toMinute;

        public WeekDay()
        {
        }

        internal WeekDay(DayOfWeek day)
        {
            Name = day.ToString();
            _isWorkingDay = day != DayOfWeek.Saturday && day != DayOfWeek.Sunday;
            _fromHour = 8;
            _toHour = 17;
        }

        public bool IsWorkingDay
        {
            get { return _isWorkingDay; }
            set { OnNotifyPropertyChanged("IsWorkingDay", ref _isWorkingDay, value); }
        }

        public short FromHour
        {
            get { return _fromHour; }
            set { OnNotifyPropertyChanged("FromHour", ref _fromHour, value); }
        }

        public short FromMinute
        {
            get { return _fromMinute; }
            set { OnNotifyPropertyChanged("FromMinute", ref _fromMinute, value); }
        }

        public short ToHour
        {
            get { return _toHour; }
            set { OnNotifyPropertyChanged("ToHour", ref _toHour, value); }
        }

        public short ToMinute
        {
            get { return _toMinute; }
            set { OnNotifyPropertyChanged("ToMinute", ref _toMinute, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("IsWorkingDay", _isWorkingDay);
            content.SetProperty("Hours", string.Join(",", _fromHour, _fromMinute, _toHour, _toMinute));
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("IsWorkingDay"))
                _isWorkingDay = content.GetPropertyAsBoolean("IsWorkingDay");
            if (content.HasProperty("Hours"))
            {
                short[] hours = content.GetPropertyAsString("Hours").Split(',').Select(short.Parse).ToArray();
                _fromHour = hours[0];
                _fromMinute = hours[1];
                _toHour = hours[2];
                _toMinute = hours[3];
            }
        }
    }

    /// <summary>A day of the year whose working hours differ from its week day's.</summary>
    public class ExceptionDay : WeekDay
    {
        private short _day;
        private short _month;

        public short Day
        {
            get { return _day; }
            set { OnNotifyPropertyChanged("Day", ref _day, value); }
        }

        public short Month
        {
            get { return _month; }
            set { OnNotifyPropertyChanged("Month", ref _month, value); }
        }

        /// <summary>Whether the day is worked.</summary>
        public bool Enabled
        {
            get { return IsWorkingDay; }
            set { IsWorkingDay = value; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Date", _day + "/" + _month);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Date"))
            {
                string[] date = content.GetPropertyAsString("Date").Split('/');
                _day = short.Parse(date[0]);
                _month = short.Parse(date[1]);
            }
        }
    }

    /// <summary>
    /// When a process or an activity counts time: the hours of each week day and the exception
    /// days, or the parent's settings.
    /// </summary>
    public class WorkingHours : PersistableContainerObject
    {
        private readonly WeekDay[] _days;
        private readonly K2ObjectCollection<WorkingHours, ExceptionDay> _exceptionDays;
        private bool _useParentSettings;

        public WorkingHours()
        {
            _days = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().Select(d => new WeekDay(d) { Container = this }).ToArray();
            _exceptionDays = new K2ObjectCollection<WorkingHours, ExceptionDay>(this);
        }

        public WeekDay Sunday { get { return _days[(int)DayOfWeek.Sunday]; } }
        public WeekDay Monday { get { return _days[(int)DayOfWeek.Monday]; } }
        public WeekDay Tuesday { get { return _days[(int)DayOfWeek.Tuesday]; } }
        public WeekDay Wednesday { get { return _days[(int)DayOfWeek.Wednesday]; } }
        public WeekDay Thursday { get { return _days[(int)DayOfWeek.Thursday]; } }
        public WeekDay Friday { get { return _days[(int)DayOfWeek.Friday]; } }
        public WeekDay Saturday { get { return _days[(int)DayOfWeek.Saturday]; } }

        public K2ObjectCollection<WorkingHours, ExceptionDay> ExceptionDays
        {
            get { return _exceptionDays; }
        }

        /// <summary>True when the parent's (the process's) working hours apply.</summary>
        public bool UseParentSettings
        {
            get { return _useParentSettings; }
            set { OnNotifyPropertyChanged("UseParentSettings", ref _useParentSettings, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("UseParentSettings", _useParentSettings);
            foreach (WeekDay day in _days)
                content.SetProperty(day.Name, day);
            content.SetListProperty("ExceptionDays", _exceptionDays);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("UseParentSettings"))
                _useParentSettings = content.GetPropertyAsBoolean("UseParentSettings");
            foreach (WeekDay day in _days)
                if (content.HasProperty(day.Name))
                    content.GetPropertyAsPersistableObject(day.Name, day);
            content.GetListProperty("ExceptionDays", _exceptionDays);
        }
    }

    /// <summary>
    /// A code file made from a template: the template text with the code put into its
    /// implementation region (or after it when the template has none).
    /// </summary>
    public class CodeFileTemplate
    {
        public CodeFileTemplate(string template, string code)
        {
            Template = template ?? string.Empty;
            Code = code ?? string.Empty;
        }

        public string Template { get; private set; }
        public string Code { get; private set; }

        /// <summary>The template with the code placed on the line after its "Implementation" region start.</summary>
        public string TemplateContent
        {
            get
            {
                string[] lines = Template.Replace("\r\n", "\n").Split('\n');
                int region = Array.FindIndex(lines, l => l.TrimStart().StartsWith("#region", StringComparison.OrdinalIgnoreCase)
                    && l.IndexOf("Implementation", StringComparison.OrdinalIgnoreCase) >= 0);
                if (region < 0)
                    return Template + Code;
                List<string> result = new List<string>(lines);
                result.Insert(region + 1, Code.TrimEnd('\r', '\n'));
                return string.Join(Environment.NewLine, result);
            }
        }
    }
}

namespace SourceCode.Workflow.Authoring.Design
{
    /// <summary>Makes names that no item of a list has yet.</summary>
    public static class NameGenerationService
    {
        /// <summary>The base name when no named item of the list has it, else the base name with the smallest free number (1, 2, ...).</summary>
        public static string GenerateUniqueName(IEnumerable items, string baseName)
        {
            HashSet<string> names = new HashSet<string>(items.OfType<NamedObject>().Select(i => i.Name), StringComparer.OrdinalIgnoreCase);
            if (!names.Contains(baseName))
                return baseName;
            int number = 1;
            while (names.Contains(baseName + number))
                number++;
            return baseName + number;
        }
    }
}

namespace SourceCode.Workflow.Design.EnvironmentSettings
{
    using System.Runtime.Serialization;
    using SourceCode.EnvironmentSettings.Client;

    /// <summary>An environment field holding any value (the entries of legacy string tables).</summary>
    [Serializable]
    public class MiscellaneousField : EnvironmentField
    {
        public MiscellaneousField()
        {
        }

        protected MiscellaneousField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }
    }
}

/*
 * Presents one authoring workflow activity through the Activity interface, passing scalar
 * properties such as Name, Priority and Slots straight to the authoring object. Position, size and
 * colour are not stored on the activity but in the layout data of the first ProcessView among its
 * process's views, which GetProcessView looks up again on every access. Collection and rule
 * wrappers are created on first read and then kept in fields, so later reads return the same
 * object. The rule, template and property-template wrappers exist only for InteropActivity
 * instances.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

#endregion

namespace MelneLin
{
	public class ActivityClass : Activity, IActivity
	{
		/// <summary>
		/// The wrapped activity. Every property reads or writes through it, and ActivitiesClass
		/// caches this wrapper under it.
		/// </summary>
		private SourceCode.Workflow.Authoring.Activity _authoringActivity;
		private Events _events;
		private DataFields _dataFields;
		private XmlFields _xmlFields;
		private Lines _finishLines;
		private Process _process;
		private WorkingHours _workingHours;
		private Lines _startLines;
		private Escalations _escalations;
		private Notes _notes;
		private CodeItem _sucRule;
		private CodeItem _precRule;
		private CodeItem _startRule;
		private CodeItem _destRule;
		private CodeItem _exception;
		private PropertyTemplate _propertyTemplate;
		private Template _template;
		private bool _browseOnly;

		internal ActivityClass()
		{
		}

		internal ActivityClass(SourceCode.Workflow.Authoring.Activity authoringActivity)
			: this(authoringActivity, false) { }

		/// <summary>
		/// Leaves every lazily built wrapper null, so each one is created on its first read.
		/// </summary>
		internal ActivityClass(SourceCode.Workflow.Authoring.Activity authoringActivity, bool browseOnly)
		{
			_authoringActivity 	= authoringActivity;
			_process			= null;
			_events				= null;
			_dataFields			= null;
			_xmlFields			= null;
			_workingHours		= null;
			_escalations		= null;
			_finishLines		= null;
			_startLines			= null;
			_notes				= null;
			_sucRule			= null;
			_precRule			= null;
			_startRule			= null;
			_destRule			= null;
			_exception			= null;
			_propertyTemplate	= null;
			_template			= null;
			_browseOnly			= browseOnly;
		}

		internal SourceCode.Workflow.Authoring.Activity AuthoringActivity
		{
			get { return _authoringActivity; }
			set { _authoringActivity = value; }
		}

        #region Activity Members
        public Process Process
        {
            get
            {
                // Made on first read, with true as ProcessClass's second argument, and then kept.
                // Application and Project both resolve through this getter, so their first read
                // also creates the process wrapper.
                if (_process == null)
                {
                    _process = new ProcessClass((_authoringActivity as SourceCode.Workflow.Authoring.Activity).Process, true);
                    // add this activity to the _objectCache of the process so we don't create multiple versions of the same activity
                    ((_process.Activities as ActivitiesClass)._objectCache).Add(_authoringActivity, this);
                }
                return _process;
            }
            set { }
        }

        public virtual Application Application
        {
            get { return Process.Application; }
            set { }
        }

        /// <summary>
        /// Scans the process's views in order and returns the first one that is a ProcessView. It
        /// returns null when the activity, its process or such a view is missing. Every layout
        /// member treats that as having no layout: the getters give 0 and the setters do nothing.
        /// </summary>
        private SourceCode.Workflow.Design.ProcessView GetProcessView()
        {
            if (_authoringActivity == null || _authoringActivity.Process == null)
                return null;

            foreach (View view in _authoringActivity.Process.Views)
                if (view is SourceCode.Workflow.Design.ProcessView)
                    return view as SourceCode.Workflow.Design.ProcessView;

            return null;
        }

        /// <summary>
        /// Colour is exchanged as a uint ARGB value and cast to int for Color.FromArgb. For
        /// example, 0xFF0000FF becomes -16776961 in the default unchecked context, which FromArgb
        /// reads as opaque blue. The getter gives 0 when there is no view or no layout data.
        /// </summary>
        public virtual uint Color
        {
            get
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view != null)
                {
                    SourceCode.Workflow.Design.ProcessViewActivityLayoutData layoutData = view.ActivityLayoutData(_authoringActivity);
                    if (layoutData != null)
                        return (uint)layoutData.MainColor.ToArgb();
                }
                return 0;
            }
            set
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view != null)
                {
                    SourceCode.Workflow.Design.ProcessViewActivityLayoutData layoutData = view.ActivityLayoutData(_authoringActivity);
                    if (layoutData != null)
                    {
                        // One value sets the main, selection and button colours alike, while the
                        // getter reads back only MainColor.
                        layoutData.MainColor = System.Drawing.Color.FromArgb((int)value);
                        layoutData.SelectionColor = System.Drawing.Color.FromArgb((int)value);
                        layoutData.ButtonsColor = System.Drawing.Color.FromArgb((int)value);
                    }
                }
            }
        }

        /// <summary>
        /// DataFields and XmlFields are built from this wrapper, whereas Events, Escalations and
        /// WorkingHours are built from the authoring activity.
        /// </summary>
        public virtual DataFields DataFields
        {
            get 
            { 
                if (_dataFields == null)
                    _dataFields = new DataFieldsClass(this);
                return _dataFields; 
            }
            set { }
        }

        public virtual string Description
        {
            get { return _authoringActivity.Description; }
            set { _authoringActivity.Description = value; }
        }

        /// <summary>
        /// On a non-interop activity this returns null without caching, so the type test repeats on
        /// every read. For an InteropActivity, the CodeItemClass is built once from the
        /// DestinationRule's Extender and PropertyTemplate and then reused.
        /// </summary>
        public virtual CodeItem DestRule
        {
            get
            {
                if (_destRule == null)
                    if (_authoringActivity is InteropActivity)
                        _destRule = new CodeItemClass(this, (_authoringActivity as InteropActivity).DestinationRule.Extender, (_authoringActivity as InteropActivity).DestinationRule.PropertyTemplate);
                    else
                        return null;

                return _destRule;
            }
            set { }
        }

        /// <summary>
        /// Escalations, StartLines and WorkingHours are the only wrapper properties whose setters
        /// store the value. Assigning replaces the cached wrapper, and assigning null makes the
        /// next read build a fresh one.
        /// </summary>
        public virtual Escalations Escalations
        {
            get
            {
                if (_escalations == null)
                    _escalations = new EscalationsClass(_authoringActivity);

                return _escalations;
            }
            set { _escalations = value; }
        }

        public virtual Events Events
        {
            get 
            { 
                if (_events == null)
                    _events = new EventsClass(_authoringActivity);

                return _events;
            }
            set { }
        }

        public virtual CodeItem Exception
        {
            get
            {
                // Same pattern as DestRule, built from the activity's Exception member.
                if (_exception == null)
                    if (_authoringActivity is InteropActivity)
                        _exception = new CodeItemClass(this, (_authoringActivity as InteropActivity).Exception.Extender, (_authoringActivity as InteropActivity).Exception.PropertyTemplate);
                    else
                        return null;

                return _exception;
            }
            set { }
        }


        public virtual int ExpectedDuration
        {
            get
            {
                return _authoringActivity.ExpectedDuration;
            }
            set
            {
                _authoringActivity.ExpectedDuration = value;
            }
        }

        /// <summary>
        /// Stays null while there is no authoring activity; otherwise it wraps the activity's
        /// FinishLines once.
        /// </summary>
        public virtual Lines FinishLines
        {
            get
            {
                if ((_finishLines == null) && _authoringActivity != null)
                    _finishLines = new LinesClass(_authoringActivity.FinishLines);

                return _finishLines;
            }
            set { }
        }

        public virtual int Height
        {
            get
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view == null)
                    return 0;

                System.Drawing.Size size = view.ActivityLayoutData(_authoringActivity).UserSize; 
                return size.Height;
            }
            set
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view != null)
                {
                    // Size is a value type, so the width is kept by building a new Size and
                    // assigning it back to the layout data. For example, a UserSize of (120, 60)
                    // with Height = 80 becomes (120, 80).
                    Size size = view.ActivityLayoutData(_authoringActivity).UserSize;
                    view.ActivityLayoutData(_authoringActivity).UserSize = new Size(size.Width, value);
                }
            }
        }

        public virtual bool IsStart
        {
            get
            {
                // Decided by the runtime type alone: true only for a StartActivity. The setter
                // ignores assignments.
                return _authoringActivity is SourceCode.Workflow.Authoring.StartActivity;
            }
            set {}
        }

        public virtual int Left
        {
            get
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view == null) 
                    return 0;

                // X of the layout Location, or 0 when there is no ProcessView.
                Point point = view.ActivityLayoutData(_authoringActivity).Location;
                return  point.X;
            }
            set
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();

                if (view != null)
                {
                    // Point is a value type, so the changed X is written back as a new Point with
                    // Y kept. For example, a Location of (40, 90) with Left = 10 becomes (10, 90).
                    System.Drawing.Point point = view.ActivityLayoutData(_authoringActivity).Location; 
                    view.ActivityLayoutData(_authoringActivity).Location = new System.Drawing.Point(value, point.Y); 
                }
            }
        }

        public virtual string MetaData
        {
            get { return _authoringActivity.MetaData; }
            set { _authoringActivity.MetaData = value; }
        }

        public virtual string Name
        {
            get { return _authoringActivity.Name; }
            set { _authoringActivity.Name = value; }
        }

        public virtual Notes Notes
        {
            get 
            { 
                if (_notes == null)
                    _notes = new NotesClass();

                return _notes; 
            }
            set { }
        }

        public virtual CodeItem PrecRule
        {
            get
            {
                // Same pattern as DestRule, built from PrecedingRule.
                if (_precRule == null)
                    if (_authoringActivity is InteropActivity)
                        _precRule = new CodeItemClass(this, (_authoringActivity as InteropActivity).PrecedingRule.Extender, (_authoringActivity as InteropActivity).PrecedingRule.PropertyTemplate);
                    else
                        return null;

                return _precRule;
            }
            set { }
        }

        public virtual int Priority
        {
            get
            {
                return _authoringActivity.Priority;
            }
            set
            {
                _authoringActivity.Priority = value;
            }
        }

        public virtual Project Project
        {
            get { return Process.Project; }
            set { }
        }

        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                // Null for activities that are not InteropActivity. The field then stays null and
                // the type test repeats on each read.
                if ((_propertyTemplate == null) && (_authoringActivity is InteropActivity))
                    _propertyTemplate = new PropertyTemplateClass((_authoringActivity as InteropActivity).PropertyTemplate);

                return _propertyTemplate;
            }
            set { }
        }

        public virtual int Slots
        {
            get
            {
                return _authoringActivity.Slots;
            }
            set
            {
                _authoringActivity.Slots = value;
            }
        }

        public virtual Lines StartLines
        {
            get 
            {
                if (_startLines == null)
                    _startLines = new LinesClass(_authoringActivity.StartLines);

                return _startLines; 
            }
            set { _startLines = value; }
        }

        public virtual CodeItem StartRule
        {
            get
            {
                // Same pattern as DestRule, built from StartRule.
                if (_startRule == null)
                    if (_authoringActivity is InteropActivity)
                        _startRule = new CodeItemClass(this, (_authoringActivity as InteropActivity).StartRule.Extender, (_authoringActivity as InteropActivity).StartRule.PropertyTemplate);
                    else
                        return null;

                return _startRule;
            }
            set { }
        }

        public virtual CodeItem SucRule
        {
            get
            {
                // Unlike the other rule getters, a non-interop activity makes this one throw
                // InvalidOperationException instead of returning null.
                if (_sucRule == null)
                    if (_authoringActivity is InteropActivity)
                        _sucRule = new CodeItemClass(this, (_authoringActivity as InteropActivity).SucceedingRule.Extender, (_authoringActivity as InteropActivity).SucceedingRule.PropertyTemplate);
                    else
                        throw new InvalidOperationException("Call not supported in the current state.");

                return _sucRule;
            }
            set { }
        }

        public virtual Template Template
        {
            get
            {
                // Like PropertyTemplate, this is null for non-interop activities and cached once
                // built.
                if ((_template == null) && (_authoringActivity is InteropActivity))
                    _template = new TemplateClass((_authoringActivity as InteropActivity).Template);
                
                return _template;
            }
            set { }
        }

        public virtual int Top
        {
            get
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view == null)
                    return 0;

                Point point = view.ActivityLayoutData(_authoringActivity).Location;

                return point.Y;
            }
            set
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();

                if (view != null)
                {
                    // Only Y changes; X is read first and written back with it.
                    System.Drawing.Point point = view.ActivityLayoutData(_authoringActivity).Location; 
                    view.ActivityLayoutData(_authoringActivity).Location = new System.Drawing.Point(point.X, value);
                }
            }
        }

        public virtual bool Transaction
        {
            get
            {
                return _authoringActivity.Transaction;
            }
            set
            {
                _authoringActivity.Transaction = value;
            }
        }

        public virtual int Width
        {
            get
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view == null)
                    return 0;

                Size size = view.ActivityLayoutData(_authoringActivity).UserSize;

                return size.Width;
            }
            set
            {
                SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view != null)
                {
                    Size size = view.ActivityLayoutData(_authoringActivity).UserSize;
                    // Keeps the height, mirroring the Height setter.
                    view.ActivityLayoutData(_authoringActivity).UserSize = new Size(value, size.Height);
                }
            }
        }

        public virtual WorkingHours WorkingHours
        {
            get 
            {
                if (_workingHours == null)
                    _workingHours = new WorkingHoursClass(_authoringActivity);

                return _workingHours; 
            }
            set { _workingHours = value; }
        }

        public virtual XmlFields XmlFields
        {
            get 
            { 
                if (_xmlFields == null)
                    _xmlFields = new XmlFieldsClass(this);

                return _xmlFields; 
            }
            set { }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets HasCustomIcon, then stores the icon as a Base64 string of its PNG-encoded bitmap.
        /// With no view or no layout data nothing changes, including the flag.
        /// </summary>
        internal void SetIcon(Icon icon)
        {
           SourceCode.Workflow.Design.ProcessView view = GetProcessView();
                if (view != null)
                {
                    SourceCode.Workflow.Design.ProcessViewActivityLayoutData layoutData = view.ActivityLayoutData(_authoringActivity);
                    if(layoutData != null)
                    {
                        layoutData.HasCustomIcon = true;
                        // ToArray copies the whole stream contents regardless of the position Save
                        // leaves behind.
                        System.IO.MemoryStream stream = new System.IO.MemoryStream(); 
                        icon.ToBitmap().Save(stream, System.Drawing.Imaging.ImageFormat.Png); 
                        layoutData.Icon = Convert.ToBase64String(stream.ToArray()); 
                    }
                }

        }

        #endregion
            
	}
}

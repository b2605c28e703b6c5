using System;
using System.Drawing;
using System.Globalization;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>The side of an activity a line leaves or enters at.</summary>
    public enum ProcessViewLineDirections
    {
        Up,
        Down,
        Left,
        Right
    }

    /// <summary>The colours the process designer gives new activities and lines ("#AARRGGBB").</summary>
    public class ProcessActivityDesignerLayoutData
    {
        public string DefaultActivityColor
        {
            get { return "#FFDCE6F2"; }
        }

        public string DefaultLineColor
        {
            get { return "#FF4F6228"; }
        }
    }

    public static class Utilities
    {
        /// <summary>The colour of a "#AARRGGBB" or "#RRGGBB" string.</summary>
        public static Color ConvertToSystemDrawingColor(string color)
        {
            string hex = color.TrimStart('#');
            int argb = int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return Color.FromArgb(hex.Length <= 6 ? unchecked((int)0xFF000000) | argb : argb);
        }
    }

    /// <summary>Where the process designer shows an activity, at what size, in which colours and with which icon.</summary>
    public class ProcessViewActivityLayoutData : PersistableObject
    {
        private Point _location;
        private Size _userSize;
        private Color _mainColor;
        private Color _selectionColor;
        private Color _buttonsColor;
        private bool _hasCustomIcon;
        private string _icon;

        public Guid ActivityGuid { get; set; }

        public Point Location
        {
            get { return _location; }
            set { OnNotifyPropertyChanged("Location", ref _location, value); }
        }

        public Size UserSize
        {
            get { return _userSize; }
            set { OnNotifyPropertyChanged("UserSize", ref _userSize, value); }
        }

        public Color MainColor
        {
            get { return _mainColor; }
            set { OnNotifyPropertyChanged("MainColor", ref _mainColor, value); }
        }

        public Color SelectionColor
        {
            get { return _selectionColor; }
            set { OnNotifyPropertyChanged("SelectionColor", ref _selectionColor, value); }
        }

        public Color ButtonsColor
        {
            get { return _buttonsColor; }
            set { OnNotifyPropertyChanged("ButtonsColor", ref _buttonsColor, value); }
        }

        public bool HasCustomIcon
        {
            get { return _hasCustomIcon; }
            set { OnNotifyPropertyChanged("HasCustomIcon", ref _hasCustomIcon, value); }
        }

        /// <summary>The custom icon as a base64 PNG.</summary>
        public string Icon
        {
            get { return _icon; }
            set { OnNotifyPropertyChanged("Icon", ref _icon, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("ActivityGuid", ActivityGuid);
            content.SetProperty("Bounds", string.Join(",", _location.X, _location.Y, _userSize.Width, _userSize.Height));
            content.SetProperty("Colors", string.Join(",", _mainColor.ToArgb(), _selectionColor.ToArgb(), _buttonsColor.ToArgb()));
            content.SetProperty("HasCustomIcon", _hasCustomIcon);
            if (_icon != null)
                content.SetProperty("Icon", _icon);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            ActivityGuid = content.GetPropertyAsGuid("ActivityGuid");
            int[] b = ProcessView.Numbers(content, "Bounds");
            _location = new Point(b[0], b[1]);
            _userSize = new Size(b[2], b[3]);
            int[] c = ProcessView.Numbers(content, "Colors");
            _mainColor = Color.FromArgb(c[0]);
            _selectionColor = Color.FromArgb(c[1]);
            _buttonsColor = Color.FromArgb(c[2]);
            _hasCustomIcon = content.GetPropertyAsBoolean("HasCustomIcon");
            if (content.HasProperty("Icon"))
                _icon = content.GetPropertyAsString("Icon");
        }
    }

    /// <summary>How the process designer draws a line: its colour, label, ends and the sides they attach to.</summary>
    public class ProcessViewLineLayoutData : PersistableObject
    {
        private Color _color;
        private string _label;
        private Point _labelLocation;
        private bool _labelLocked;
        private Point _startOffsetMaximized;
        private Point _endOffsetMaximized;
        private ProcessViewLineDirections _startDirectionMaximized = ProcessViewLineDirections.Down;
        private ProcessViewLineDirections _startDirectionMinimized = ProcessViewLineDirections.Down;
        private ProcessViewLineDirections _endDirectionMaximized = ProcessViewLineDirections.Up;
        private ProcessViewLineDirections _endDirectionMinimized = ProcessViewLineDirections.Up;

        public Guid LineGuid { get; set; }

        public Color Color
        {
            get { return _color; }
            set { OnNotifyPropertyChanged("Color", ref _color, value); }
        }

        public string Label
        {
            get { return _label; }
            set { OnNotifyPropertyChanged("Label", ref _label, value); }
        }

        public Point LabelLocation
        {
            get { return _labelLocation; }
            set { OnNotifyPropertyChanged("LabelLocation", ref _labelLocation, value); }
        }

        /// <summary>True when the label stays where it was put instead of following the line.</summary>
        public bool LabelLocked
        {
            get { return _labelLocked; }
            set { OnNotifyPropertyChanged("LabelLocked", ref _labelLocked, value); }
        }

        /// <summary>Where the line leaves its start activity, from the activity's corner.</summary>
        public Point StartOffsetMaximized
        {
            get { return _startOffsetMaximized; }
            set { OnNotifyPropertyChanged("StartOffsetMaximized", ref _startOffsetMaximized, value); }
        }

        /// <summary>Where the line enters its finish activity, from the activity's corner.</summary>
        public Point EndOffsetMaximized
        {
            get { return _endOffsetMaximized; }
            set { OnNotifyPropertyChanged("EndOffsetMaximized", ref _endOffsetMaximized, value); }
        }

        public ProcessViewLineDirections StartDirectionMaximized
        {
            get { return _startDirectionMaximized; }
            set { OnNotifyPropertyChanged("StartDirectionMaximized", ref _startDirectionMaximized, value); }
        }

        public ProcessViewLineDirections StartDirectionMinimized
        {
            get { return _startDirectionMinimized; }
            set { OnNotifyPropertyChanged("StartDirectionMinimized", ref _startDirectionMinimized, value); }
        }

        public ProcessViewLineDirections EndDirectionMaximized
        {
            get { return _endDirectionMaximized; }
            set { OnNotifyPropertyChanged("EndDirectionMaximized", ref _endDirectionMaximized, value); }
        }

        public ProcessViewLineDirections EndDirectionMinimized
        {
            get { return _endDirectionMinimized; }
            set { OnNotifyPropertyChanged("EndDirectionMinimized", ref _endDirectionMinimized, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("LineGuid", LineGuid);
            content.SetProperty("Color", _color.ToArgb());
            if (_label != null)
                content.SetProperty("Label", _label);
            content.SetProperty("LabelLocked", _labelLocked);
            content.SetProperty("Points", string.Join(",", _labelLocation.X, _labelLocation.Y, _startOffsetMaximized.X, _startOffsetMaximized.Y, _endOffsetMaximized.X, _endOffsetMaximized.Y));
            content.SetProperty("Directions", string.Join(",", _startDirectionMaximized, _startDirectionMinimized, _endDirectionMaximized, _endDirectionMinimized));
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            LineGuid = content.GetPropertyAsGuid("LineGuid");
            _color = Color.FromArgb(content.GetPropertyAsInteger("Color"));
            if (content.HasProperty("Label"))
                _label = content.GetPropertyAsString("Label");
            _labelLocked = content.GetPropertyAsBoolean("LabelLocked");
            int[] p = ProcessView.Numbers(content, "Points");
            _labelLocation = new Point(p[0], p[1]);
            _startOffsetMaximized = new Point(p[2], p[3]);
            _endOffsetMaximized = new Point(p[4], p[5]);
            string[] d = content.GetPropertyAsString("Directions").Split(',');
            _startDirectionMaximized = (ProcessViewLineDirections)Enum.Parse(typeof(ProcessViewLineDirections), d[0]);
            _startDirectionMinimized = (ProcessViewLineDirections)Enum.Parse(typeof(ProcessViewLineDirections), d[1]);
            _endDirectionMaximized = (ProcessViewLineDirections)Enum.Parse(typeof(ProcessViewLineDirections), d[2]);
            _endDirectionMinimized = (ProcessViewLineDirections)Enum.Parse(typeof(ProcessViewLineDirections), d[3]);
        }
    }

    /// <summary>
    /// The process designer's view of a process: the layout of each activity and line, kept by
    /// their GUIDs and made when first asked for, and the canvas and grid sizes.
    /// </summary>
    public class ProcessView : WorkflowView
    {
        private readonly PersistableObjectList<ProcessViewActivityLayoutData> _activities;
        private readonly PersistableObjectList<ProcessViewLineLayoutData> _lines;
        private Size _gridSize = new Size(10, 10);
        private Size _canvasSize = new Size(2000, 2000);

        public ProcessView()
        {
            Name = "ProcessView";
            _activities = new PersistableObjectList<ProcessViewActivityLayoutData>(this);
            _lines = new PersistableObjectList<ProcessViewLineLayoutData>(this);
        }

        public Size GridSize
        {
            get { return _gridSize; }
            set { OnNotifyPropertyChanged("GridSize", ref _gridSize, value); }
        }

        public Size CanvasSize
        {
            get { return _canvasSize; }
            set { OnNotifyPropertyChanged("CanvasSize", ref _canvasSize, value); }
        }

        /// <summary>The layout of the activity, made when it has none.</summary>
        public ProcessViewActivityLayoutData ActivityLayoutData(Activity activity)
        {
            foreach (ProcessViewActivityLayoutData data in _activities)
                if (data.ActivityGuid == activity.Guid)
                    return data;
            ProcessViewActivityLayoutData added = new ProcessViewActivityLayoutData { ActivityGuid = activity.Guid };
            _activities.Add(added);
            return added;
        }

        /// <summary>The layout of the line, made when it has none.</summary>
        public ProcessViewLineLayoutData LineLayoutData(Line line)
        {
            foreach (ProcessViewLineLayoutData data in _lines)
                if (data.LineGuid == line.Guid)
                    return data;
            ProcessViewLineLayoutData added = new ProcessViewLineLayoutData { LineGuid = line.Guid, Label = line.Name };
            _lines.Add(added);
            return added;
        }

        internal static int[] Numbers(ISerializationInfo content, string name)
        {
            return Array.ConvertAll(content.GetPropertyAsString(name).Split(','), int.Parse);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Sizes", string.Join(",", _gridSize.Width, _gridSize.Height, _canvasSize.Width, _canvasSize.Height));
            content.SetListProperty("ActivityLayoutData", _activities);
            content.SetListProperty("LineLayoutData", _lines);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Sizes"))
            {
                int[] s = Numbers(content, "Sizes");
                _gridSize = new Size(s[0], s[1]);
                _canvasSize = new Size(s[2], s[3]);
            }
            content.GetListProperty("ActivityLayoutData", _activities);
            content.GetListProperty("LineLayoutData", _lines);
        }
    }

    /// <summary>The document view of a process, beside its diagram (ProcessView); the studio switches between the two.</summary>
    public class DocumentView : WorkflowView
    {
        public DocumentView()
        {
            Name = "DocumentView";
        }
    }
}

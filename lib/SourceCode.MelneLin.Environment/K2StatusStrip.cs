using System;
using System.Windows.Forms;
using SourceCode.MelneLin.Common;

namespace SourceCode.MelneLin
{
    /// <summary>Zoom slider of the status strip; Zoom is raised when the user moves it.</summary>
    public class ZoomTrackBar : ToolStripControlHost
    {
        public ZoomTrackBar() : base(new TrackBar { Minimum = 10, Maximum = 400, Value = 100, TickStyle = TickStyle.None, AutoSize = false, Height = 20, Width = 120 })
        {
            ((TrackBar)Control).ValueChanged += delegate { if (Zoom != null) Zoom(this, EventArgs.Empty); };
        }

        public event EventHandler Zoom;

        /// <summary>Zoom in percent.</summary>
        public int Value
        {
            get { return ((TrackBar)Control).Value; }
            set
            {
                TrackBar bar = (TrackBar)Control;
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
            }
        }
    }

    /// <summary>The controls on the right of the status strip.</summary>
    public class K2StatusBar
    {
        internal K2StatusBar()
        {
            TrackBar = new ZoomTrackBar { Alignment = ToolStripItemAlignment.Right };
            DocumentViewButton = new ToolStripButton("Document view") { Alignment = ToolStripItemAlignment.Right };
        }

        public ZoomTrackBar TrackBar { get; private set; }
        public ToolStripButton DocumentViewButton { get; private set; }
    }

    /// <summary>The status strip at the bottom of the main form.</summary>
    public class K2StatusStrip : IStatusStrip
    {
        private readonly ToolStripStatusLabel _label = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public K2StatusStrip(K2ApplicationManager applicationManager)
        {
            StatusBar = new K2StatusBar();
            StatusStrip = new StatusStrip { Name = "StatusStrip", Dock = DockStyle.Bottom };
            StatusStrip.Items.Add(_label);
            StatusStrip.Items.Add(StatusBar.DocumentViewButton);
            StatusStrip.Items.Add(StatusBar.TrackBar);
            applicationManager.MainForm.Controls.Add(StatusStrip);
        }

        public K2StatusBar StatusBar { get; private set; }
        public StatusStrip StatusStrip { get; set; }

        public string StatusLabel
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }
    }
}

using System;
using System.Windows.Forms;

namespace SourceCode.MelneLin.Environment
{
    /// <summary>
    /// Holds the view of the item open in the designer in the studio's content panel: a Windows
    /// Forms control directly, a WPF element (the designers' views) in an element host.
    /// </summary>
    public class ContentHolder : Panel
    {
        private object _view;

        public ContentHolder(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }

        public IServiceProvider ServiceProvider { get; private set; }

        /// <summary>The view shown; setting it replaces the one shown before.</summary>
        public object View
        {
            get { return _view; }
            set
            {
                Controls.Clear();
                _view = value;
                Control control = value as Control;
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    Controls.Add(control);
                }
                else if (value != null)
                {
                    Controls.Add(Host(value));
                }
            }
        }

        /// <summary>An element host showing a WPF element (kept apart: WPF loads only when a WPF view is shown).</summary>
        private static Control Host(object element)
        {
            return new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill, Child = (System.Windows.UIElement)element };
        }
    }
}

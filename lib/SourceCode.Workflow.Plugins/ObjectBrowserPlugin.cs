using System;
using System.Collections.Generic;

namespace SourceCode.Workflow.Plugins.ObjectBrowser
{
    public interface IObjectBrowserPlugin
    {
        string Name { get; }
        Dictionary<string, ObjectBrowserImage> Images { get; }
        Dictionary<string, ObjectBrowserImage> CollapsedImages { get; }
        ObjectBrowserItem RootItem { get; }
        bool IsVisible { get; }
        object Context { get; set; }
        IServiceProvider Site { get; set; }
        IntPtr WindowHandle { get; set; }
    }

    /// <summary>
    /// Base of an object-browser plug-in: its images, the root node, and the designer context it
    /// follows. Services come from Site, which the object-browser service sets.
    /// </summary>
    public class ObjectBrowserPlugin : IObjectBrowserPlugin, IServiceProvider, IDisposable
    {
        private readonly Dictionary<string, ObjectBrowserImage> _images = new Dictionary<string, ObjectBrowserImage>();
        private readonly Dictionary<string, ObjectBrowserImage> _collapsedImages = new Dictionary<string, ObjectBrowserImage>();
        private object _context;

        public ObjectBrowserPlugin()
        {
            IsVisible = true;
        }

        public event EventHandler<ContextChangedEventArgs> ContextChanged;

        /// <summary>Raised when the plug-in's nodes were loaded again.</summary>
        public event EventHandler ResetPlugin;

        /// <summary>The name given by [PluginDescription], or the class name.</summary>
        public string Name
        {
            get
            {
                object[] attributes = GetType().GetCustomAttributes(typeof(PluginDescriptionAttribute), false);
                return attributes.Length > 0 ? ((PluginDescriptionAttribute)attributes[0]).Name : GetType().Name;
            }
        }

        public Dictionary<string, ObjectBrowserImage> Images { get { return _images; } }
        public Dictionary<string, ObjectBrowserImage> CollapsedImages { get { return _collapsedImages; } }
        public ObjectBrowserItem RootItem { get; set; }
        public IServiceProvider Site { get; set; }
        public IntPtr WindowHandle { get; set; }

        /// <summary>Whether the plug-in shows for the current context.</summary>
        public bool IsVisible { get; set; }

        /// <summary>Set while handling a context change to have the nodes loaded again afterwards.</summary>
        public bool ResetPending { get; set; }

        /// <summary>The object the designer works on; setting it tells the plug-in.</summary>
        public object Context
        {
            get { return _context; }
            set
            {
                _context = value;
                OnContextChanged(this, new ContextChangedEventArgs(value));
            }
        }

        public object GetService(Type serviceType)
        {
            return Site == null ? null : Site.GetService(serviceType);
        }

        protected virtual void OnContextChanged(object item, ContextChangedEventArgs e)
        {
            if (ContextChanged != null)
                ContextChanged(item, e);
            if (ResetPending)
            {
                ResetPending = false;
                Reset();
            }
        }

        /// <summary>Loads the root's children again and tells the views.</summary>
        public void Reset()
        {
            if (RootItem != null && RootItem.ItemsLoaded)
                RootItem.Refresh();
            if (ResetPlugin != null)
                ResetPlugin(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && RootItem != null)
                RootItem.Dispose();
        }
    }
}

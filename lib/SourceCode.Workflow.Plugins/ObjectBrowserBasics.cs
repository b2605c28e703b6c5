using System;
using System.Collections.Generic;
using System.Drawing;

namespace SourceCode.Workflow.Plugins.ObjectBrowser
{
    /// <summary>
    /// Names an object-browser plug-in; the name is the key of the plug-in's configuration entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class PluginDescriptionAttribute : Attribute
    {
        public PluginDescriptionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Image of a tree node, from a bitmap or an icon.
    /// </summary>
    public class ObjectBrowserImage
    {
        public ObjectBrowserImage(Image image)
        {
            Image = image;
        }

        public ObjectBrowserImage(Icon icon)
        {
            Image = icon == null ? null : icon.ToBitmap();
        }

        public Image Image { get; private set; }
    }

    /// <summary>
    /// A context-menu command of a node.
    /// </summary>
    public class ObjectBrowserVerb
    {
        private readonly EventHandler _handler;

        public ObjectBrowserVerb(string text, EventHandler handler)
        {
            Text = text;
            _handler = handler;
        }

        public string Text { get; private set; }

        public void Invoke()
        {
            if (_handler != null)
                _handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Collects the verbs of a node's context menu.
    /// </summary>
    public class QueryMenuEventArgs : EventArgs
    {
        private readonly List<ObjectBrowserVerb> _verbs = new List<ObjectBrowserVerb>();

        public List<ObjectBrowserVerb> Verbs
        {
            get { return _verbs; }
        }
    }

    /// <summary>
    /// The object the designer is working on changed.
    /// </summary>
    public class ContextChangedEventArgs : EventArgs
    {
        public ContextChangedEventArgs(object context)
        {
            Context = context;
        }

        public object Context { get; private set; }
    }

    public delegate void ItemsLoadedEventHandler(object sender);
}

/*
 * Defines a server-side workflow event for the designer, paired with a K2SmartWizardEventItem that
 * holds the wizard's path and settings. The Image getter loads the wizard's icon from its folder,
 * following a redirect.txt file when one is present, and falls back to the designer resource icon
 * if that fails. During OnLoad or OnSave the event finds its owning Process and Activity, from the
 * serialization container stack or from its own container, and subscribes to their AnyItemRemoving
 * events. When a removed item has this event item's Guid, tryDelete has the item clean up what it
 * created and detaches both handlers; Dispose also detaches them and sets a flag that stops
 * further clean-up.
 */
#region Imports

using System;
using System.Drawing;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using System.Windows.Forms;
using SourceCode.Workflow.SmartWizards.Framework;



#endregion

namespace SourceCode.Workflow.SmartWizards.Design
{
    [Serializable]
    public class K2SmartWizardEvent : SourceCode.Workflow.Authoring.Event
    {
        /// <summary>
        /// Public field, replaced by createtWizardLayout and created lazily by the Image getter
        /// when still null.
        /// </summary>
        public SmartWizardRendering _rendering = null;
        /// <summary>
        /// Owning process and activity, resolved during OnLoad or OnSave and kept so the
        /// AnyItemRemoving handlers can be detached later.
        /// </summary>
        private Process _process = null;
        private Activity _activity = null;

        /// <summary>
        /// Set at the start of Dispose; while true, tryDelete does nothing.
        /// </summary>
        private bool _disposing;
        protected override K2Image CreateImage()
        {
                return base.CreateImage();
        }

        /// <summary>
        /// Discards any previous rendering and returns whatever LoadWizardFromFile reports for the
        /// given path.
        /// </summary>
        public bool createtWizardLayout(string layoutpath)
        {
            _rendering = new SmartWizardRendering();
            return _rendering.LoadWizardFromFile(layoutpath);
        }

        public K2SmartWizardEvent()
            : base()
        {
            // The event is server-side and gets a fresh item, so EventItem is set as soon as
            // construction ends.
            Type = EventTypes.Server;
            EventItem = new K2SmartWizardEventItem();
        }

        public K2SmartWizardEventItem EventItem
        {
            // The as-cast yields null when the base item is of another type.
            get { return base.EventItem as K2SmartWizardEventItem; }
            set { base.EventItem = value; }
        }


        public override K2Image Image
        {
            get
            {
                K2Image result = null;
                try
                {
                    if (_rendering == null)
                        _rendering = new SmartWizardRendering();

                    // When the wizard folder has redirect.txt, WizardPath is overwritten through
                    // its setter, so the new path is what OnSave later stores. For example,
                    // WizardPath C:\W\A with redirect text B becomes C:\W\B.
                    if (System.IO.File.Exists(System.IO.Path.Combine(EventItem.WizardPath, "redirect.txt")))
                    {
                        string newPath = System.IO.File.ReadAllText(System.IO.Path.Combine(EventItem.WizardPath, "redirect.txt"));
                        // The redirect is resolved against the parent folder of WizardPath.
                        EventItem.WizardPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(EventItem.WizardPath), newPath);
                    }
                    // The icon is Wizard.ico inside the folder that createWizardPath returns for
                    // WizardPath. A missing file or a null WizardPath throws here and is caught
                    // below.
                    result = new K2Image(new Icon(System.IO.Path.Combine(_rendering.createWizardPath(EventItem.WizardPath), "Wizard.ico")));
                }
                catch
                {

                    // A second guarded attempt with the designer resource icon; if that also
                    // throws, the getter returns null.
                    try
                    {
                        result = new K2Image(DesignK2SmartWizard.Resources.DesignerIcon);
                    }
                    catch
                    {
                    }

                }
                return result;
            }
        }


        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            // Resolution and subscription run only while _process is still null.
            if (_process == null)
            {
                // Every stack entry is checked, and a later Process or Activity overwrites an
                // earlier result. For an Activity entry the stored activity is this event's own
                // Activity property, not the stack entry.
                foreach (object obj in content.ContainerStack)
                {
                    if (obj is Process)
                    {
                        _process = (Process)obj;
                    }
                    else if (obj is Activity)
                    {
                        if ((obj as Activity).Process != null)
                            _process = (obj as Activity).Process;
                        _activity = this.Activity;
                    }
                }

                // With no activity from the stack, the direct container is used if it is an
                // Activity.
                if (_activity == null)
                {
                    if (this.Container is Activity)
                        _activity = this.Container as Activity;
                }

                // If the stack gave no process, it is taken from the activity.
                if (_process == null)
                    if (_activity != null && _activity.Process != null)
                        _process = _activity.Process;

                // Both handlers call tryDelete, so removing the item from either the process or
                // the activity triggers clean-up.
                if (_process != null)
                    _process.AnyItemRemoving += new EventHandler<ItemChangeEventArgs>(process_AnyItemRemoving);


                if (_activity != null)
                    _activity.AnyItemRemoving += new EventHandler<ItemChangeEventArgs>(_activity_AnyItemRemoving);
            }
        }
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // Same steps as OnLoad, so an event created in the designer and never loaded also gets
            // its handlers the first time it is saved.
            if (_process == null)
            {
                foreach (object obj in content.ContainerStack)
                {
                    if (obj is Process)
                    {
                        _process = (Process)obj;
                    }
                    else if (obj is Activity)
                    {
                        if ((obj as Activity).Process != null)
                            _process = (obj as Activity).Process;
                        _activity = this.Activity;
                    }
                }
                if (_activity == null)
                {
                    if (this.Container is Activity)
                        _activity = this.Container as Activity;
                }

                if (_process == null)
                    if (_activity != null && _activity.Process != null)
                        _process = _activity.Process;

                if (_process != null)
                    _process.AnyItemRemoving += new EventHandler<ItemChangeEventArgs>(process_AnyItemRemoving);

                if (_activity != null)
                    _activity.AnyItemRemoving += new EventHandler<ItemChangeEventArgs>(_activity_AnyItemRemoving);
            }
        }

        private void tryDelete(ItemChangeEventArgs e)
        {
            // Acts only outside disposal and only for a K2SmartWizardEventItem whose Guid,
            // compared in braced "B" string form, equals this event's item Guid.
            if (!_disposing && !IsDisposed && EventItem != null && e.Item is K2SmartWizardEventItem)
            {

                if ((e.Item as K2SmartWizardEventItem).Guid.ToString("B") == this.EventItem.Guid.ToString("B"))
                {
                    // The item removes what the wizard created, and both handlers are then
                    // detached so later removals no longer reach this event.
                    EventItem.OnDeleting();

                    if (_process != null)
                        _process.AnyItemRemoving -= new EventHandler<ItemChangeEventArgs>(process_AnyItemRemoving);

                    if (_activity != null)
                        _activity.AnyItemRemoving -= new EventHandler<ItemChangeEventArgs>(_activity_AnyItemRemoving);

                }
            }
        }

        private void _activity_AnyItemRemoving(object sender, ItemChangeEventArgs e)
        {
            tryDelete(e);

        }

        private void process_AnyItemRemoving(object sender, ItemChangeEventArgs e)
        {
            tryDelete(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set before base disposal, so removal events raised during it are
            // ignored. The handlers are detached afterward so the process and activity stop
            // calling into this event.
            _disposing = true;
            base.Dispose(disposing);
            if (_process != null)
                _process.AnyItemRemoving -= new EventHandler<ItemChangeEventArgs>(process_AnyItemRemoving);

            if (_activity != null)
                _activity.AnyItemRemoving -= new EventHandler<ItemChangeEventArgs>(_activity_AnyItemRemoving);

        }

    }
}

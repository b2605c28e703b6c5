using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace SourceCode.Framework
{
    /// <summary>
    /// A property of a persistable object changed from OldValue to NewValue.
    /// </summary>
    public class PropertyChangedEventArgs : System.ComponentModel.PropertyChangedEventArgs
    {
        public PropertyChangedEventArgs(PersistableObject item, string propertyName, object oldValue, object newValue)
            : base(propertyName)
        {
            Item = item;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>The object whose property changed.</summary>
        public PersistableObject Item { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    /// <summary>
    /// An item was added to or removed from a list owned by Container.
    /// </summary>
    public class ItemChangeEventArgs : EventArgs
    {
        public ItemChangeEventArgs(PersistableObject container, PersistableObject item, int index)
        {
            Container = container;
            Item = item;
            Index = index;
        }

        public PersistableObject Container { get; private set; }
        public PersistableObject Item { get; private set; }
        public int Index { get; private set; }
    }

    /// <summary>
    /// Creates an instance of a persisted type while a list is loaded (see GetListOfNonPublicPersitableObject).
    /// </summary>
    public delegate object PersistableObjectFactory(Type type);

    /// <summary>
    /// Base of every object saved into and loaded from the process XML through
    /// <see cref="ISerializationInfo"/>. Objects form a tree through Container: changes mark the
    /// object and its containers modified, and item and property changes are raised on the
    /// container and again, as "Any" events, on each container above it. A designer sites the
    /// objects it shows (IComponent).
    /// </summary>
    public abstract class PersistableObject : INotifyPropertyChanged, IComponent
    {
        private PersistableObject _container;
        private bool _isModified;
        private bool _isDisposed;

        private PropertyChangedEventHandler _notifyPropertyChanged;

        public event EventHandler<PropertyChangedEventArgs> PropertyChanged;

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _notifyPropertyChanged += value; }
            remove { _notifyPropertyChanged -= value; }
        }
        public event EventHandler<ItemChangeEventArgs> ItemAdded;
        public event EventHandler<ItemChangeEventArgs> ItemRemoved;
        public event EventHandler<ItemChangeEventArgs> AnyItemAdded;
        public event EventHandler<ItemChangeEventArgs> AnyItemRemoving;
        public event EventHandler<ItemChangeEventArgs> AnyItemRemoved;
        public event EventHandler<PropertyChangedEventArgs> AnyItemPropertyChanged;
        public event EventHandler Disposed;

        /// <summary>Where the designer showing the object keeps it; null when no designer does.</summary>
        public ISite Site { get; set; }

        /// <summary>The object this one belongs to.</summary>
        public PersistableObject Container
        {
            get { return _container; }
            set
            {
                if (ReferenceEquals(_container, value))
                    return;
                _container = value;
                OnContainerChanged();
            }
        }

        public bool IsModified
        {
            get { return _isModified; }
        }

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>The nearest container above this object that is a T, or null.</summary>
        public T FindContainerOfType<T>() where T : class
        {
            for (PersistableObject c = _container; c != null; c = c._container)
                if (c is T)
                    return c as T;
            return null;
        }

        /// <summary>A copy of the object saved into a stream (at its start), as drag and drop and the clipboard carry it.</summary>
        public System.IO.MemoryStream CloneToStream()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            using (SerializationInfoProvider provider = new SerializationInfoProvider())
                provider.Save(this, stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>The list this object stands in, when it has one.</summary>
        protected virtual IEnumerable ContainedList
        {
            get { return null; }
        }

        public void SetModified()
        {
            SetModified(true);
        }

        /// <summary>
        /// Marking an object modified marks its containers modified too; clearing the mark
        /// clears it on this object only.
        /// </summary>
        public void SetModified(bool modified)
        {
            _isModified = modified;
            if (modified && _container != null && !_container._isModified)
                _container.SetModified(true);
        }

        /// <summary>
        /// Sets the field and raises the change when the value differs. A persistable value
        /// without a container is taken into this object.
        /// </summary>
        protected void OnNotifyPropertyChanged<T>(string propertyName, ref T field, T value)
        {
            if (Equals(field, value))
                return;
            T oldValue = field;
            field = value;
            PersistableObject child = value as PersistableObject;
            if (child != null && child._container == null && !ReferenceEquals(child, this))
                child.Container = this;
            SetModified(true);
            OnPropertyChanged(new PropertyChangedEventArgs(this, propertyName, oldValue, value));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            EventHandler<PropertyChangedEventArgs> handler = PropertyChanged;
            if (handler != null)
                handler(this, e);
            PropertyChangedEventHandler notify = _notifyPropertyChanged;
            if (notify != null)
                notify(this, e);
            for (PersistableObject c = _container; c != null; c = c._container)
            {
                EventHandler<PropertyChangedEventArgs> any = c.AnyItemPropertyChanged;
                if (any != null)
                    any(c, e);
            }
        }

        protected virtual void OnContainerChanged()
        {
        }

        /// <summary>Called by the lists this object owns before an item leaves them.</summary>
        protected internal virtual void OnItemRemoving(PersistableObject item, int index)
        {
            RaiseRemoving(new ItemChangeEventArgs(this, item, index));
            foreach (PersistableObject contained in item.ContainedItems)
                if (contained != null)
                    item.RaiseRemoving(new ItemChangeEventArgs(item, contained, -1));
        }

        private void RaiseRemoving(ItemChangeEventArgs e)
        {
            for (PersistableObject c = this; c != null; c = c._container)
            {
                EventHandler<ItemChangeEventArgs> any = c.AnyItemRemoving;
                if (any != null)
                    any(c, e);
            }
        }

        /// <summary>
        /// Objects that leave together with this one when it is removed from a list; each is
        /// announced by AnyItemRemoving too.
        /// </summary>
        protected internal virtual IEnumerable<PersistableObject> ContainedItems
        {
            get { return new PersistableObject[0]; }
        }

        /// <summary>Called by the lists this object owns after an item was added.</summary>
        protected internal virtual void OnItemAdded(PersistableObject item, int index)
        {
            SetModified(true);
            Raise(ItemAdded, AnyItemAddedOf, new ItemChangeEventArgs(this, item, index));
        }

        /// <summary>Called by the lists this object owns after an item was removed.</summary>
        protected internal virtual void OnItemRemoved(PersistableObject item, int index)
        {
            SetModified(true);
            Raise(ItemRemoved, AnyItemRemovedOf, new ItemChangeEventArgs(this, item, index));
        }

        private static EventHandler<ItemChangeEventArgs> AnyItemAddedOf(PersistableObject o) { return o.AnyItemAdded; }
        private static EventHandler<ItemChangeEventArgs> AnyItemRemovedOf(PersistableObject o) { return o.AnyItemRemoved; }

        private void Raise(EventHandler<ItemChangeEventArgs> direct, Func<PersistableObject, EventHandler<ItemChangeEventArgs>> any, ItemChangeEventArgs e)
        {
            if (direct != null)
                direct(this, e);
            for (PersistableObject c = this; c != null; c = c._container)
            {
                EventHandler<ItemChangeEventArgs> handler = any(c);
                if (handler != null)
                    handler(c, e);
            }
        }

        /// <summary>The problems of this object; none unless a class checks its state.</summary>
        protected virtual Collections.ValidationErrorCollection Validate()
        {
            return new Collections.ValidationErrorCollection();
        }

        /// <summary>Writes the state of this object.</summary>
        protected internal virtual void OnSave(ISerializationInfo content)
        {
        }

        /// <summary>Reads the state written by OnSave.</summary>
        protected internal virtual void OnLoad(ISerializationInfo content)
        {
        }

        /// <summary>
        /// Gives a new, empty instance of this object's type; each override copies the state its
        /// own class adds.
        /// </summary>
        public virtual T Clone<T>() where T : PersistableObject
        {
            return CreateInstance(GetType()) as T;
        }

        /// <summary>Creates an object through its parameterless constructor, public or not.</summary>
        protected internal static object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>A disposed object leaves the designer it is sited in and tells its Disposed handlers.</summary>
        protected virtual void Dispose(bool disposing)
        {
            _isDisposed = true;
            if (!disposing)
                return;
            if (Site != null && Site.Container != null)
                Site.Container.Remove(this);
            EventHandler handler = Disposed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A persistable object that holds other persistable objects.
    /// </summary>
    public abstract class PersistableContainerObject : PersistableObject
    {
    }
}

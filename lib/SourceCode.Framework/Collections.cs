using System;
using System.Collections;
using System.Collections.Generic;

namespace SourceCode.Framework
{
    /// <summary>
    /// List of persistable objects. When it has a parent, added items without a container are
    /// put in the parent,
    /// and the parent raises the item added, removing and removed events.
    /// </summary>
    public class PersistableObjectList<T> : CollectionBase, IList<T>, IDisposable where T : PersistableObject
    {
        private readonly PersistableObject _parent;
        private T[] _clearing;

        public PersistableObjectList()
        {
        }

        public PersistableObjectList(PersistableObject parent)
        {
            _parent = parent;
        }

        public PersistableObject Parent
        {
            get { return _parent; }
        }

        public virtual T this[int index]
        {
            get { return (T)List[index]; }
            set { List[index] = value; }
        }

        public virtual int Add(T item)
        {
            return List.Add(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        public virtual void Insert(int index, T item)
        {
            List.Insert(index, item);
        }

        public virtual void Remove(T item)
        {
            List.Remove(item);
        }

        public bool Contains(T item)
        {
            return List.Contains(item);
        }

        public virtual int IndexOf(T item)
        {
            return List.IndexOf(item);
        }

        public virtual int IndexOf(T item, int startIndex)
        {
            return InnerList.IndexOf(item, startIndex);
        }

        public virtual int IndexOf(T item, int startIndex, int count)
        {
            return InnerList.IndexOf(item, startIndex, count);
        }

        public T[] ToArray()
        {
            T[] items = new T[Count];
            InnerList.CopyTo(items);
            return items;
        }

        void ICollection<T>.Add(T item)
        {
            Add(item);
        }

        bool ICollection<T>.Remove(T item)
        {
            if (!Contains(item))
                return false;
            Remove(item);
            return true;
        }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            InnerList.CopyTo(array, arrayIndex);
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>Disposes the items.</summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                foreach (T item in ToArray())
                    if (item != null)
                        item.Dispose();
        }

        public new IEnumerator<T> GetEnumerator()
        {
            foreach (T item in InnerList.ToArray())
                yield return item;
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            if (_parent == null || value == null)
                return;
            if (((PersistableObject)value).Container == null)
                ((PersistableObject)value).Container = _parent;
            _parent.OnItemAdded((PersistableObject)value, index);
        }

        protected override void OnRemove(int index, object value)
        {
            base.OnRemove(index, value);
            if (_parent != null && value != null)
                _parent.OnItemRemoving((PersistableObject)value, index);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            if (_parent != null && value != null)
                _parent.OnItemRemoved((PersistableObject)value, index);
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            base.OnSet(index, oldValue, newValue);
            if (_parent != null && oldValue != null)
                _parent.OnItemRemoving((PersistableObject)oldValue, index);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            if (_parent == null)
                return;
            if (oldValue != null)
                _parent.OnItemRemoved((PersistableObject)oldValue, index);
            if (newValue != null)
            {
                if (((PersistableObject)newValue).Container == null)
                    ((PersistableObject)newValue).Container = _parent;
                _parent.OnItemAdded((PersistableObject)newValue, index);
            }
        }

        protected override void OnClear()
        {
            base.OnClear();
            _clearing = ToArray();
            if (_parent != null)
                for (int i = 0; i < _clearing.Length; i++)
                    if (_clearing[i] != null)
                        _parent.OnItemRemoving(_clearing[i], i);
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            T[] removed = _clearing;
            _clearing = null;
            if (_parent != null && removed != null)
                for (int i = 0; i < removed.Length; i++)
                    if (removed[i] != null)
                        _parent.OnItemRemoved(removed[i], i);
        }

        protected override void OnValidate(object value)
        {
            if (value != null && !(value is T))
                throw new ArgumentException(string.Format("Only {0} items can be added.", typeof(T).Name), "value");
        }
    }

    /// <summary>
    /// List of persistable objects owned by a typed parent, looked up by name as well as by index.
    /// </summary>
    public abstract class PersistableObjectCollectionBase<TParent, TItem> : PersistableObjectList<TItem>
        where TParent : PersistableObject
        where TItem : PersistableObject
    {
        protected PersistableObjectCollectionBase(TParent parent)
            : base(parent)
        {
        }

        public new TParent Parent
        {
            get { return (TParent)base.Parent; }
        }

        /// <summary>The item with the name, or null; setting replaces that item or adds the value.</summary>
        public virtual TItem this[string name]
        {
            get
            {
                int index = GetItemIndexByName(name);
                return index < 0 ? null : this[index];
            }
            set
            {
                int index = GetItemIndexByName(name);
                if (index < 0)
                    Add(value);
                else
                    this[index] = value;
            }
        }

        public bool Contains(string name)
        {
            return GetItemIndexByName(name) >= 0;
        }

        /// <summary>Index of the item with the name, -1 when there is none.</summary>
        protected abstract int GetItemIndexByName(string name);
    }

    /// <summary>
    /// One key and value of a <see cref="PersistableObjectDictionary{T}"/>.
    /// </summary>
    public class PersistableObjectDictionaryEntry
    {
        private readonly IDictionary _owner;
        private PersistableObject _value;

        public PersistableObjectDictionaryEntry(string key, PersistableObject value)
        {
            Key = key;
            _value = value;
        }

        /// <summary>An entry of the dictionary: setting its value sets the key's value there.</summary>
        internal PersistableObjectDictionaryEntry(string key, PersistableObject value, IDictionary owner)
            : this(key, value)
        {
            _owner = owner;
        }

        public string Key { get; private set; }

        public PersistableObject Value
        {
            get { return _value; }
            set
            {
                if (_owner != null)
                    _owner[Key] = value;
                _value = value;
            }
        }
    }

    /// <summary>
    /// Persistable objects by string key. Enumerating it gives
    /// <see cref="PersistableObjectDictionaryEntry"/> items in the order the keys were added.
    /// </summary>
    public class PersistableObjectDictionary<T> : DictionaryBase, IEnumerable, IDisposable where T : PersistableObject
    {
        private readonly PersistableObject _parent;
        private readonly List<string> _order = new List<string>();

        public PersistableObjectDictionary()
        {
        }

        public PersistableObjectDictionary(PersistableObject parent)
        {
            _parent = parent;
        }

        /// <summary>The value of the key, or null.</summary>
        public T this[string key]
        {
            get { return (T)Dictionary[key]; }
            set { Dictionary[key] = value; }
        }

        public ICollection<string> Keys
        {
            get { return _order.ToArray(); }
        }

        public ICollection<T> Values
        {
            get { return _order.ConvertAll(k => (T)InnerHashtable[k]); }
        }

        public void Add(string key, T value)
        {
            Dictionary.Add(key, value);
        }

        public void Remove(string key)
        {
            Dictionary.Remove(key);
        }

        public bool ContainsKey(string key)
        {
            return Dictionary.Contains(key);
        }

        public new IEnumerator GetEnumerator()
        {
            foreach (string key in _order.ToArray())
                yield return new PersistableObjectDictionaryEntry(key, (T)InnerHashtable[key], Dictionary);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Disposes the values.</summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                foreach (T value in Values)
                    if (value != null)
                        value.Dispose();
        }

        /// <summary>Creates the items of the dictionary while it is loaded.</summary>
        public static object GetInstanceHandler(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        protected override void OnValidate(object key, object value)
        {
            if (!(key is string))
                throw new ArgumentException("Keys must be strings.", "key");
            if (value != null && !(value is T))
                throw new ArgumentException(string.Format("Only {0} values can be added.", typeof(T).Name), "value");
        }

        protected override void OnInsertComplete(object key, object value)
        {
            base.OnInsertComplete(key, value);
            _order.Add((string)key);
            Adopt(value);
        }

        protected override void OnSetComplete(object key, object oldValue, object newValue)
        {
            base.OnSetComplete(key, oldValue, newValue);
            if (!_order.Contains((string)key))
                _order.Add((string)key);
            Adopt(newValue);
        }

        protected override void OnRemoveComplete(object key, object value)
        {
            base.OnRemoveComplete(key, value);
            _order.Remove((string)key);
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            _order.Clear();
        }

        private void Adopt(object value)
        {
            PersistableObject item = value as PersistableObject;
            if (_parent != null && item != null && item.Container == null)
                item.Container = _parent;
        }
    }
}

/*
 * Converts a selected namespace item into a sorted array of the public types it offers from the
 * same assembly, for use as a WPF binding converter. Any input that is not a NamespaceItem gives
 * null. It also implements the dispose pattern with a finalizer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Data;

using SourceCode.ProjectSystem;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    /// <summary>
    /// The type converter is used to convert an object to
    /// an object array of TypeInfoItem-objects
    /// </summary>
    public class TypeConverter : IValueConverter, IDisposable
    {
        private List<TypeInfoItem> list = new List<TypeInfoItem>();
        private bool _isDisposed = false;

        #region IValueConverter Members

        /// <summary>
        /// The type converter is used to convert an object to
        /// an object array of TypeInfoItem-objects
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>Object that contains an array of TypeInfoItem-objects</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TypeInfoItem[] items = null;
            if (value is NamespaceItem)
            {
                NamespaceItem ni = value as NamespaceItem;
                Type[] loadedTypes = ni.CurrentType.Assembly.GetTypes();
                List<TypeInfoItem> list = new List<TypeInfoItem>();
                foreach (Type t in loadedTypes)
                {
                    if (t.Namespace != null)
                    {
                        // Namespaces are compared case-insensitively, so "MyLib.Core" matches a
                        // selected "mylib.core".
                        if (t.IsPublic && t.Namespace.Equals(ni.Namespace, StringComparison.InvariantCultureIgnoreCase))
                            list.Add(new TypeInfoItem(ni.CurrentReference, t));
                    }
                    else
                    {
                        // Public types with no namespace are added whichever namespace is
                        // selected.
                        if (t.IsPublic)
                            list.Add(new TypeInfoItem(ni.CurrentReference, t));
                    }
                }
                // Sorts the types by simple type name, ignoring case.
                list.Sort(new TypeComparer<TypeInfoItem>());
                items = list.ToArray();

            }

            return items;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// The finalizer runs Dispose(false), which clears the list the same way an explicit
        /// Dispose does.
        /// </summary>
        ~TypeConverter()
        {
            Dispose(false);
            _isDisposed = true;
        }

        /// <summary>
        /// Repeated calls return early once _isDisposed is set. SuppressFinalize stops the
        /// finalizer from running again after an explicit dispose.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;
            Dispose(true);
            GC.SuppressFinalize(this);
            _isDisposed = true;
        }

        /// <summary>
        /// Clears the list field and sets it to null; the work is the same whether disposing is
        /// true or false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.list != null)
            {
                this.list.Clear();
                list = null;
            }

        }

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
    }

}

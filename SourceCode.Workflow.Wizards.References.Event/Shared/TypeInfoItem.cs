/*
 * Pairs a project-system Reference with a Type, held as read-only properties that only the
 * constructor sets. Dispose() returns early after the first call, suppresses finalization and sets
 * the disposed flag, and both it and the finalizer clear the two references.
 */
using System;
using SourceCode.ProjectSystem;


namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    // Represents a TypeInfoItem
    public class TypeInfoItem : IDisposable
    {
        #region Fields

        private Reference _currentReference;
        private Type _currentType;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Either argument may be null; nothing is checked and both are stored as given.
        /// </summary>
        public TypeInfoItem(Reference currentReference, Type currentType)
        {
            _currentType = currentType;
            _currentReference = currentReference;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Current Reference
        /// </summary>
        public Reference CurrentReference
        {
            get { return _currentReference; }
        }

        /// <summary>
        /// Current Type from Reference
        /// </summary>
        public Type CurrentType
        {
            get { return _currentType; }
        }

        #endregion Public Properties

        #region IDisposable Members

        ~TypeInfoItem()
        {
            this.Dispose(false);
            this._isDisposed = true;
        }

        /// <summary>
        /// Releases the resources held by this object
        /// </summary>
        public void Dispose()
        {
            if (this._isDisposed)
                return;
            Dispose(true);
            System.GC.SuppressFinalize(this);
            this._isDisposed = true;
        }


        /// <summary>
        /// Disposes of the current object
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Runs on both paths and only drops the two references; neither object is disposed
            // here.
            this._currentReference = null;
            this._currentType = null;
        }

        private bool _isDisposed;
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion IDisposable Members
    }
}

/*
 * Holds a named template field part and hands out copies of it. The template is either a part
 * cloned at construction or one built on first use by a creator function supplied through
 * CreateFromStorage. Instantiate and InstantiateStream both build the template on demand and throw
 * once the object is disposed.
 */
using System;
using System.IO;

using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Functions.Wizard
{
    /// <summary>
    /// Holds a named field part template.
    /// </summary>
    public sealed class FieldPartMetadata : IDisposable
    {
        private Func<SolriVoPart> _fieldPartCreator;
        private SolriVoPart _template;

        public string Title { get; set; }

        public bool IsDisposed { get; private set; }

        public FieldPartMetadata(string title, SolriVoPart fieldPart)
        {
            Title = title;
            // Clones the given part, so later changes to the caller's object do not alter the
            // template.
            _template = ((PersistableObject)fieldPart).Clone<SolriVoPart>();
        }

        private FieldPartMetadata(string title)
        {
            Title = title;
        }

        public static FieldPartMetadata CreateFromStorage(string title, Func<SolriVoPart> fieldPartCreator)
        {
            // No template is built here; the creator runs at the first Instantiate or
            // InstantiateStream call, and its result is kept.
            return new FieldPartMetadata(title) { _fieldPartCreator = fieldPartCreator };
        }

        /// <summary>
        /// Returns a new copy of the template.
        /// </summary>
        public SolriVoPart Instantiate()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);

            if (_template == null)
                _template = _fieldPartCreator();

            return ((PersistableObject)_template).Clone<SolriVoPart>();
        }

        /// <summary>
        /// Returns the template serialized to a stream.
        /// </summary>
        public MemoryStream InstantiateStream()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);

            if (_template == null)
                _template = _fieldPartCreator();

            return _template.CloneToStream();
        }

        public void Dispose()
        {
            // Repeated calls return at once. After the first call, the template is disposed, the
            // creator is dropped and both instantiate methods throw.
            if (IsDisposed)
                return;

            IsDisposed = true;
            if (_template != null)
            {
                _template.Dispose();
                _template = null;
            }
            _fieldPartCreator = null;
        }
    }
}

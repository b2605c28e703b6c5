/*
 * Wraps a private List<T> behind an internal Add and a custom enumerator, so code outside the
 * assembly can only read items by iterating. The enumerator reads the live list by index on each
 * step.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public partial class SuperCollection<T> : IEnumerable<T>
    {
        protected int m_NewID;
        internal int m_FileVersion;
        private List<T> m_Items;
        internal void Add(T item)
        {
            this.m_Items.Add(item);
        }

        public SuperCollection()
        {
            this.m_Items = new List<T>();
        }

        public virtual IEnumerator<T> GetEnumerator()
        {
            return new enumerator(this);
        }

        public virtual IEnumerator GetEnumeratorNonGeneric()
        {
            return new enumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorNonGeneric();
        }

        /// <summary>
        /// Starts one position before the first item; Current is valid only after MoveNext has
        /// returned true, otherwise the list indexer throws.
        /// </summary>
        public class enumerator : IEnumerator<T>
        {
            public SuperCollection<T> colInst;
            public int currentIndex;

            public virtual T Current
            {
                get
                {
                    return this.colInst.m_Items[this.currentIndex];
                }
            }

            public virtual object CurrentNonGeneric
            {
                get
                {
                    return this.colInst.m_Items[this.currentIndex];
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return this.CurrentNonGeneric;
                }
            }

            public enumerator(SuperCollection<T> col)
            {
                this.colInst = col;
                this.currentIndex = -1;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                int currentIndex = this.currentIndex;
                if (currentIndex < (this.colInst.m_Items.Count - 1))
                {
                    this.currentIndex = currentIndex + 1;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Leaves the index where it is, so an enumerator cannot be rewound; ask GetEnumerator
            /// for a new one instead.
            /// </summary>
            public virtual void Reset()
            {
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}

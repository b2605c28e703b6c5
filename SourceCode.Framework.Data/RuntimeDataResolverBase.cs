/*
 * Base class for resolvers. Initialize must run first: it stores the resolver manager and the
 * value info that every flag property reads from. The interface's GetValue and SetValue first
 * check the CanRead or CanWrite flag and the context requirement, then call the virtual OnGetValue
 * or OnSetValue hooks. GetResolvedValue goes through the same GetValue path, then bundles the
 * result with the type and list information.
 */
using System;
using SourceCode.Framework.Data.Properties;

namespace SourceCode.Framework.Data
{
    public abstract class RuntimeDataResolverBase : IRuntimeDataResolver2
    {
        #region Fields (3) 

        /// <summary>
        /// False from the constructor. When true, reads and writes need the resolver manager's
        /// Context to be non-null.
        /// </summary>
        bool _requiresContext;
        ResolverManager _resolverManager;
        IRuntimeDataInfo _runtimeValueInfo;

        #endregion Fields 
        #region Properties (9) 

        public abstract string Id { get; }
        public ResolverManager ResolverManager
        {
            get { return _resolverManager; }
        }
        /// <summary>
        /// These pass-through properties dereference _runtimeValueInfo, so they throw
        /// NullReferenceException before Initialize has run.
        /// </summary>
        public bool IsList
        {
            get { return _runtimeValueInfo.IsList; }
        }

        public ListType ListType
        {
            get { return _runtimeValueInfo.ListType; }
        }

        public IRuntimeDataInfo RuntimeValueInfo
        {
            get { return _runtimeValueInfo; }
        }
        public Type ValueType 
        {
            get { return _runtimeValueInfo.ValueType; }
        }

        public bool CanRead
        {
            get { return _runtimeValueInfo.CanRead; }
        }

        public bool CanWrite 
        {
            get { return _runtimeValueInfo.CanWrite; }
        }

        public bool RequiresContext
        {
            get { return _requiresContext; }
            set { _requiresContext = value; }
        }

        #endregion Properties 

        #region Methods (9) 

        public RuntimeDataResolverBase()
        {
            _requiresContext = false;
        }

        /// <summary>
        /// The default returns null, so a readable resolver that does not override this resolves to
        /// null.
        /// </summary>
        public virtual object OnGetValue(string data)
        {
            return null;
        }

        public virtual void OnSetValue(string data, object value)
        {
        }

        public virtual void OnCommit()
        {
        }

        string IRuntimeDataResolver.Id
        {
            get
            {
                return this.Id;
            }
        }

        /// <summary>
        /// Checks run in this order: the read flag first, then the context requirement, then the
        /// hook. ResolverManager must be set whenever RequiresContext is true.
        /// </summary>
        object IRuntimeDataResolver.GetValue(string data)
        {
            if (!this.CanRead)
                throw new Exception(Resources.ErrorResolverReadNotSupported);

            if (this.RequiresContext == true && this.ResolverManager.Context == null)
                throw new Exception(Resources.ErrorResolverRequiresContext);

            return this.OnGetValue(data);
        }

        void IRuntimeDataResolver.SetValue(string data, object value)
        {
            if (!this.CanWrite)
                throw new Exception(Resources.ErrorResolverWriteNotSupported);

            if (this.RequiresContext == true && this.ResolverManager.Context == null)
                throw new Exception(Resources.ErrorResolverRequiresContext);

            this.OnSetValue(data, value);
        }

        void IRuntimeDataResolver.Commit()
        {
            this.OnCommit();
        }

        /// <summary>
        /// An override should call this base version, or the manager and info stay null and the
        /// checks in GetValue and SetValue fail.
        /// </summary>
        public virtual void Initialize(ResolverManager resolverManager, IRuntimeDataInfo runtimeValueInfo)
        {
            _resolverManager = resolverManager;
            _runtimeValueInfo = runtimeValueInfo;
        }

        /// <summary>
        /// GetResolvedValue is a separate method from GetValue in order to remove the 
        /// burden from the developer of determining how to return complex values
        /// </summary>
        IResolvedValue IRuntimeDataResolver2.GetResolvedValue(string data)
        {
            // Calling GetValue through the interface keeps the CanRead and context checks in force
            // here too.
            return new ResolvedValue(((IRuntimeDataResolver)this).GetValue(data), this.ValueType, this.IsList, this.ListType);
        }
        #endregion Methods 
    }
}

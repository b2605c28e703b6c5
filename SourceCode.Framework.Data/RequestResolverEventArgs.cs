using System;

namespace SourceCode.Framework.Data
{    
    /// <summary>
    /// Provides event arguments for the <see cref="ResolverManager.RequestResolver"/> event.
    /// </summary>
    public sealed class RequestResolverEventArgs : EventArgs
    {
        private string _resolverId;
        private IRuntimeDataResolver _resolver;
        
        /// <summary>
        /// Initializes the instance for the specified resolver ID.
        /// </summary>

        public RequestResolverEventArgs(string resolverId)
        {
            _resolverId = resolverId;
        }
        
        /// <summary>
        /// Gets the ID of the resolver that is being requested.
        /// </summary>
        public string ResolverId
        {
            get { return _resolverId; }
        }

        /// <summary>
        /// Gets the <see cref="IRuntimeDataResolver"/> object that corresponds to the <see cref="ResolverId"/>.
        /// </summary>
        public IRuntimeDataResolver Resolver
        {
            get { return _resolver; }
            // A handler sets this to answer the request; left null, the resolver counts as not
            // found. Chained handlers from ResolverRegistry stop once it is set.
            set { _resolver = value; }
        }
    }
}

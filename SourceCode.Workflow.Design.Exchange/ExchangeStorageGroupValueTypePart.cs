/*
 * Value type part for a storage group name that also carries an ArtifactLibraryFieldPart for its
 * server. The server part is saved under the ExchangeServer key only when it is set, and read back
 * on load when that key is present. It is deep-cloned when the part is copied. The name itself is
 * handled by the base class.
 */
namespace SourceCode.Workflow.Design.Exchange
{
    using System;
    using SourceCode.Framework;
    public class ExchangeStorageGroupValueTypePart:ValueTypePart
    {
        private ArtifactLibraryFieldPart _exServer;
        private const string _exServerConstant = "ExchangeServer";
        /// <summary>
        /// The storage group name goes to the base constructor, and the server part is stored as
        /// given, without a clone.
        /// </summary>
        public ExchangeStorageGroupValueTypePart(ArtifactLibraryFieldPart exServer,String storageGroupName)
            : base(storageGroupName)
        {
            this._exServer = exServer;
        }
        /// <summary>
        /// Leaves the server null; OnLoad fills it in when the saved data has the key.
        /// </summary>
        public ExchangeStorageGroupValueTypePart()
        {

        }
        public ArtifactLibraryFieldPart ExchangeServer
        {
            get
            {
                return this._exServer;
            }
            set
            {
                this.OnNotifyPropertyChanged(_exServerConstant, ref this._exServer, value);
            }
        }
        protected override string ResolverId
        {
            get
            {
                return base.ResolverId;
            }
        }
        public override T Clone<T>()
        {
            ExchangeStorageGroupValueTypePart result = base.Clone<ExchangeStorageGroupValueTypePart>();
            // A null server stays null in the clone instead of being cloned.
            if (_exServer != null)
            {
                result.ExchangeServer = _exServer.Clone<ArtifactLibraryFieldPart>();
            }
            return result as T;
        }
        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            
            base.OnLoad(content);
            // The base load runs first. The cast throws if the stored object is not an
            // ArtifactLibraryFieldPart.
            if (content.HasProperty(_exServerConstant))
            {
                ExchangeServer = (ArtifactLibraryFieldPart)content.GetPropertyAsPersistableObject(_exServerConstant);
            }
            
        }
        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            base.OnSave(content);
            // A null server writes no key, which matches the HasProperty check in OnLoad.
            if (_exServer != null)
            {
                content.SetProperty(_exServerConstant, _exServer);
            }

        }
    }
   
}

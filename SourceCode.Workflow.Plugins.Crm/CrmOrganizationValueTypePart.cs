/*
 * A value part that holds an organization name, passed to the base value, plus an optional server
 * field part. It clones and persists that server part alongside the base value. The server part is
 * stored under the "CrmServer" key, and loading reads that same key back.
 */
namespace SourceCode.Workflow.Plugins.Crm
{
    using SourceCode.Framework;
    using SourceCode.Workflow.Design;

    public class CrmOrganizationValueTypePart : ValueTypePart
    {
        ArtifactLibraryFieldPart _crmServer;
        const string _crmServerConstant = "CrmServer";

        public CrmOrganizationValueTypePart(ArtifactLibraryFieldPart crmServer, string organizationName)
            : base(organizationName)
        {
            _crmServer = crmServer;
        }

        // Default constructor required for loader
        public CrmOrganizationValueTypePart()
        {
        }

        /// <summary>
        /// Gets or sets the CrmServer for this part.
        /// </summary>
        public ArtifactLibraryFieldPart CrmServer
        {
            get { return _crmServer; }
            // The setter goes through OnNotifyPropertyChanged with the property key, which assigns
            // the backing field by reference.
            set { OnNotifyPropertyChanged<ArtifactLibraryFieldPart>(_crmServerConstant, ref _crmServer, value); }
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
            CrmOrganizationValueTypePart cloneee = base.Clone<CrmOrganizationValueTypePart>();

            // Only a non-null server part is deep-cloned into the copy. When it is null, the copy
            // keeps whatever the base clone produced.
            if (_crmServer != null)
                cloneee.CrmServer = _crmServer.Clone<ArtifactLibraryFieldPart>();

            return cloneee as T;
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            // Content saved without a server part leaves CrmServer unchanged, which matches OnSave
            // skipping a null part.
            if (content.HasProperty(_crmServerConstant))
                CrmServer = (ArtifactLibraryFieldPart)content.GetPropertyAsPersistableObject(_crmServerConstant);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // Writing the key only when a part exists pairs with the HasProperty check in OnLoad.
            if (_crmServer != null)
                content.SetProperty(_crmServerConstant, _crmServer);
        }
    }
}

// Stand-in for the CRM 4.0 (2007) web service proxies of part 024 (CrmService, MetadataService,
// CrmDiscoveryService and their request, response and metadata types). A call to Url is answered
// from the in-memory organisations of CrmServer when Url is at one of its addresses.
using System.Linq;
using System.Web.Services.Protocols;

namespace SourceCode.Workflow.Common.ItemReference.CrmSdk
{
    /// <summary>The organisation a call is made for.</summary>
    public class CrmAuthenticationToken
    {
        public string OrganizationName { get; set; }
        public int AuthenticationType { get; set; }
    }

    /// <summary>The CRM data service: FetchXML queries over the organisation's records.</summary>
    [System.Web.Services.WebServiceBinding(Name = "CrmServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CrmService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue { get; set; }

        public string Fetch(string fetchXml)
        {
            CrmServer.Connect(Url);
            return CrmServer.Fetch(CrmAuthenticationTokenValue == null ? null : CrmAuthenticationTokenValue.OrganizationName, fetchXml);
        }
    }
}

namespace SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata
{
    public class CrmAuthenticationToken
    {
        public string OrganizationName { get; set; }
        public int AuthenticationType { get; set; }
    }

    public enum MetadataItems
    {
        EntitiesOnly,
        IncludeAttributes
    }

    public enum EntityItems
    {
        EntityOnly,
        IncludeAttributes
    }

    public enum AttributeType
    {
        String,
        Memo,
        Integer,
        Decimal,
        Float,
        Money,
        Boolean,
        DateTime,
        Picklist,
        Lookup,
        PrimaryKey
    }

    public class LocLabel
    {
        public string Label { get; set; }
    }

    public class CrmLabel
    {
        public LocLabel UserLocLabel { get; set; }
    }

    public class CrmBoolean
    {
        public bool Value { get; set; }
    }

    public class CrmAttributeType
    {
        public AttributeType Value { get; set; }
    }

    public enum AttributeRequiredLevel
    {
        None,
        SystemRequired,
        Required,
        Recommended,
        ReadOnly
    }

    public class CrmAttributeRequiredLevel
    {
        public AttributeRequiredLevel Value { get; set; }
    }

    public class AttributeMetadata
    {
        public string LogicalName { get; set; }
        public CrmLabel DisplayName { get; set; }
        public CrmAttributeType AttributeType { get; set; }
        public CrmAttributeRequiredLevel RequiredLevel { get; set; }
    }

    public class EntityMetadata
    {
        public string LogicalName { get; set; }
        public CrmLabel DisplayName { get; set; }
        public CrmBoolean IsChildEntity { get; set; }
        public CrmBoolean IsCustomizable { get; set; }
        public string PrimaryKey { get; set; }
        public AttributeMetadata[] Attributes { get; set; }
    }

    public abstract class MetadataServiceRequest
    {
    }

    public abstract class MetadataServiceResponse
    {
    }

    public class RetrieveAllEntitiesRequest : MetadataServiceRequest
    {
        public bool RetrieveAsIfPublished { get; set; }
        public MetadataItems MetadataItems { get; set; }
    }

    public class RetrieveAllEntitiesResponse : MetadataServiceResponse
    {
        public EntityMetadata[] CrmMetadata { get; set; }
    }

    public class RetrieveEntityRequest : MetadataServiceRequest
    {
        public bool RetrieveAsIfPublished { get; set; }
        public string LogicalName { get; set; }
        public EntityItems EntityItems { get; set; }
    }

    public class RetrieveEntityResponse : MetadataServiceResponse
    {
        public EntityMetadata EntityMetadata { get; set; }
    }

    /// <summary>The CRM metadata service: the entities of the organisation and their attributes.</summary>
    [System.Web.Services.WebServiceBinding(Name = "MetadataServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class MetadataService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue { get; set; }

        public MetadataServiceResponse Execute(MetadataServiceRequest request)
        {
            CrmServer.Connect(Url);
            CrmOrganizationData organization = CrmServer.Find(CrmAuthenticationTokenValue == null ? null : CrmAuthenticationTokenValue.OrganizationName);
            RetrieveEntityRequest entityRequest = request as RetrieveEntityRequest;
            if (entityRequest != null)
            {
                EntityMetadata entity = organization.Entities.FirstOrDefault(e => string.Equals(e.LogicalName, entityRequest.LogicalName, System.StringComparison.OrdinalIgnoreCase));
                if (entity == null)
                    throw CrmServer.Fault("The entity '" + entityRequest.LogicalName + "' does not exist.");
                return new RetrieveEntityResponse { EntityMetadata = entity };
            }
            if (request is RetrieveAllEntitiesRequest)
                return new RetrieveAllEntitiesResponse { CrmMetadata = organization.Entities.ToArray() };
            throw CrmServer.Fault("The request is not supported.");
        }
    }
}

namespace SourceCode.Workflow.Common.ItemReference.CrmSdk.Discovery
{
    public abstract class Request
    {
    }

    public abstract class Response
    {
    }

    public class RetrieveOrganizationsRequest : Request
    {
    }

    public class OrganizationDetail
    {
        public string OrganizationName { get; set; }
        public string FriendlyName { get; set; }
    }

    public class RetrieveOrganizationsResponse : Response
    {
        public OrganizationDetail[] OrganizationDetails { get; set; }
    }

    /// <summary>The CRM discovery service: the organisations of the server.</summary>
    [System.Web.Services.WebServiceBinding(Name = "CrmDiscoveryServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CrmDiscoveryService : SoapHttpClientProtocol
    {
        public Response Execute(Request request)
        {
            CrmServer.Connect(Url);
            if (request is RetrieveOrganizationsRequest)
                return new RetrieveOrganizationsResponse
                {
                    OrganizationDetails = CrmServer.Organizations.Values.Select(o => new OrganizationDetail { OrganizationName = o.Name, FriendlyName = o.FriendlyName }).ToArray()
                };
            throw CrmServer.Fault("The request is not supported.");
        }
    }
}

// Stand-in for the CRM 4.0 SDK assembly Microsoft.Crm.SdkTypeProxy (the CrmService and
// MetadataService SOAP proxies and the metadata requests); calls are answered from the
// organisations of the in-memory CRM server (stubs/CrmSdk) when Url is at one of its addresses.
using System;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Crm.Sdk;
using Microsoft.Crm.Sdk.Metadata;
using Server = SourceCode.Workflow.Common.ItemReference.CrmSdk;

namespace Microsoft.Crm.SdkTypeProxy
{
    /// <summary>The CRM data service of an organisation.</summary>
    [System.Web.Services.WebServiceBinding(Name = "CrmServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CrmService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue { get; set; }
    }

    internal static class Faults
    {
        /// <summary>A SOAP fault as the server sends it, with the error description in its detail.</summary>
        public static SoapException Fault(string description)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<detail><error><description /></error></detail>");
            document.SelectSingleNode("//description").InnerText = description;
            return new SoapException("Server was unable to process request.", SoapException.ServerFaultCode, null, document.DocumentElement);
        }
    }
}

namespace Microsoft.Crm.SdkTypeProxy.Metadata
{
    public abstract class MetadataServiceRequest
    {
    }

    public abstract class MetadataServiceResponse
    {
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

    /// <summary>The CRM metadata service: an entity of the token's organisation and its attributes.</summary>
    [System.Web.Services.WebServiceBinding(Name = "MetadataServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class MetadataService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue { get; set; }

        public MetadataServiceResponse Execute(MetadataServiceRequest request)
        {
            Server.CrmServer.Connect(Url);
            string organizationName = CrmAuthenticationTokenValue == null ? null : CrmAuthenticationTokenValue.OrganizationName;
            Server.CrmOrganizationData organization;
            if (organizationName == null || !Server.CrmServer.Organizations.TryGetValue(organizationName, out organization))
                throw Faults.Fault("The organization '" + organizationName + "' does not exist.");
            RetrieveEntityRequest entityRequest = request as RetrieveEntityRequest;
            if (entityRequest == null)
                throw Faults.Fault("The request is not supported.");
            Server.Metadata.EntityMetadata entity = organization.Entities.FirstOrDefault(e => string.Equals(e.LogicalName, entityRequest.LogicalName, StringComparison.OrdinalIgnoreCase));
            if (entity == null)
                throw Faults.Fault("The entity '" + entityRequest.LogicalName + "' does not exist.");
            return new RetrieveEntityResponse { EntityMetadata = Convert(entity, entityRequest.EntityItems != EntityItems.EntityOnly) };
        }

        private static EntityMetadata Convert(Server.Metadata.EntityMetadata entity, bool withAttributes)
        {
            return new EntityMetadata
            {
                LogicalName = entity.LogicalName,
                DisplayName = Convert(entity.DisplayName),
                IsChildEntity = new CrmBoolean { Value = entity.IsChildEntity != null && entity.IsChildEntity.Value },
                IsCustomizable = new CrmBoolean { Value = entity.IsCustomizable != null && entity.IsCustomizable.Value },
                PrimaryKey = entity.PrimaryKey,
                Attributes = !withAttributes || entity.Attributes == null ? new AttributeMetadata[0] : entity.Attributes.Select(a => new AttributeMetadata
                {
                    LogicalName = a.LogicalName,
                    DisplayName = Convert(a.DisplayName),
                    AttributeType = new CrmAttributeType { Value = a.AttributeType == null ? AttributeType.String : (AttributeType)Enum.Parse(typeof(AttributeType), a.AttributeType.Value.ToString()) },
                    RequiredLevel = new CrmAttributeRequiredLevel { Value = a.RequiredLevel == null ? AttributeRequiredLevel.None : (AttributeRequiredLevel)Enum.Parse(typeof(AttributeRequiredLevel), a.RequiredLevel.Value.ToString()) }
                }).ToArray()
            };
        }

        private static CrmLabel Convert(Server.Metadata.CrmLabel label)
        {
            return label == null || label.UserLocLabel == null ? null : new CrmLabel { UserLocLabel = new LocLabel { Label = label.UserLocLabel.Label } };
        }
    }
}

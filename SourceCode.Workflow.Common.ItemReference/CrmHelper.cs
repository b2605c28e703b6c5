/*
 * Talks to the CRM SOAP web services: discovery for organizations, metadata for entities and
 * attributes, and the CRM service for record queries. Each public call checks its arguments,
 * builds a fresh service proxy through one of three private factories, executes one request and
 * disposes the proxy. All three factories read the static credential properties, so callers must
 * set CrmUserName, CrmPassword and CrmDomain before any call. Query results come back as the raw
 * fetch result string, which RuntimeHelper parses.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using SC = SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata;
using SD = SourceCode.Workflow.Common.ItemReference.CrmSdk.Discovery;

public static class CrmHelper {
    /// <summary>
    /// Shared by every caller and thread; changing these mid-use affects the next proxy any factory
    /// builds.
    /// </summary>
    public static string CrmDomain { get; set; }
    public static string CrmPassword { get; set; }
    public static string CrmUserName { get; set; }
    /// <summary>
    /// Returns entity metadata without attributes (EntitiesOnly, RetrieveAsIfPublished off), sorted
    /// by logical name case-insensitively in the current culture.
    /// </summary>
    public static SC.EntityMetadata[] GetAllEntities(Uri webServiceUrl, string organizationName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        var allEntitiesRequest = new SC.RetrieveAllEntitiesRequest();
        allEntitiesRequest.RetrieveAsIfPublished = false;
        allEntitiesRequest.MetadataItems = SC.MetadataItems.EntitiesOnly;
        // The using declaration disposes the proxy when the method returns, after the response has
        // been copied into the list.
        using var serviceMetadata = GetServiceMetadata(webServiceUrl, organizationName);
        var allEntitiesResponse = serviceMetadata.Execute(allEntitiesRequest) as SC.RetrieveAllEntitiesResponse;
        if (allEntitiesResponse == null) { throw new ArgumentNullException("allEntitiesResponse"); }
        var allEntities = new List<SC.EntityMetadata>();
        foreach (var entity in allEntitiesResponse.CrmMetadata) { allEntities.Add(entity); }
        // CrmWizardHelper re-sorts these by friendly name, so this logical-name order only holds
        // for direct callers.
        allEntities.Sort((entity1, entity2) => { return string.Compare(entity1.LogicalName, entity2.LogicalName, true, CultureInfo.CurrentCulture); });
        return allEntities.ToArray();
    }
    /// <summary>
    /// Fetches one entity by logical name; entityItems decides which parts, such as attributes, are
    /// included, and RetrieveAsIfPublished is on, unlike in GetAllEntities.
    /// </summary>
    public static SC.EntityMetadata GetEntity(Uri webServiceUrl, string organizationName, string entityName, SC.EntityItems entityItems) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(entityName)) { throw new ArgumentNullException("entityName"); }
        var entityRequest = new SC.RetrieveEntityRequest();
        entityRequest.RetrieveAsIfPublished = true;
        entityRequest.LogicalName = entityName;
        entityRequest.EntityItems = entityItems;
        using var serviceMetadata = GetServiceMetadata(webServiceUrl, organizationName);
        // A response of another type throws InvalidCastException here; only a null result reaches
        // the check below.
        var entityResponse = (SC.RetrieveEntityResponse?)serviceMetadata.Execute(entityRequest);
        if (entityResponse == null) { throw new ArgumentNullException("entityMetadata"); }
        return entityResponse.EntityMetadata;
    }
    /// <summary>
    /// Requests the entity with IncludeAttributes and returns its Attributes array.
    /// </summary>
    public static SC.AttributeMetadata[] GetEntityAttributes(Uri webServiceUrl, string organizationName, string entityName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(entityName)) { throw new ArgumentNullException("entityName"); }
        var entity = GetEntity(webServiceUrl, organizationName, entityName, SC.EntityItems.IncludeAttributes);
        return entity.Attributes;
    }
    /// <summary>
    /// Fetches every attribute of every record of the entity, unpaged and unfiltered.
    /// </summary>
    public static string GetEntityData(Uri webServiceUrl, string organizationName, string entityName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(entityName)) { throw new ArgumentNullException("entityName"); }
        using var service = GetServiceCrm(webServiceUrl, organizationName);
        var fetchXml = "<fetch mapping='logical'>";
        // SecurityElement.Escape turns quotes, ampersands and angle brackets into entities so the
        // name cannot break the hand-built fetch XML; for "a'b" the attribute becomes
        // name='a&apos;b'.
        fetchXml += string.Format(CultureInfo.InvariantCulture, "<entity name='{0}'><all-attributes/>", SecurityElement.Escape(entityName));
        fetchXml += "</entity></fetch>";
        return FetchAndFormatSoapException(service, fetchXml);
    }
    /// <summary>
    /// Unpaged variant: a page and count of 0 leave the paging attributes off the fetch.
    /// </summary>
    public static string GetEntityData(Uri webServiceUrl, string organizationName, string entityName, Dictionary<string, string> attributes) { return GetEntityData(webServiceUrl, organizationName, entityName, 0, 0, attributes); }
    /// <summary>
    /// Builds a fetch that returns only the primary key of records whose attributes all equal the
    /// given values, as an 'and' filter of 'eq' conditions. Paging is added only when both
    /// pageNumber and pageSize are positive; for example 1 and 1 yields page='1' count='1', at most
    /// one record. The entity metadata is fetched first only to learn the primary key name.
    /// </summary>
    public static string GetEntityData(Uri webServiceUrl, string organizationName, string entityName, int pageNumber, int pageSize, Dictionary<string, string> attributes) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(entityName)) { throw new ArgumentNullException("entityName"); }
        if (attributes == null || attributes.Count == 0) { throw new ArgumentNullException("attributes"); }
        var entity = GetEntity(webServiceUrl, organizationName, entityName, SC.EntityItems.IncludeAttributes);
        var fetchXmlBuilder = new StringBuilder();
        // XmlWriter escapes every name and value it writes. The writer must be disposed, which
        // flushes it into the builder, before fetchXmlBuilder.ToString() below; reading earlier
        // could return incomplete XML.
        using (var stringWriter = new StringWriter(fetchXmlBuilder, CultureInfo.InvariantCulture))
        using (var writer = System.Xml.XmlWriter.Create(stringWriter)) {
            writer.WriteStartElement("fetch");
            writer.WriteAttributeString("mapping", "logical");
            if (pageNumber > 0 && pageSize > 0) {
                writer.WriteAttributeString("page", pageNumber.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("count", pageSize.ToString(CultureInfo.InvariantCulture));
            }
            writer.WriteStartElement("entity");
            writer.WriteAttributeString("name", entityName);
            writer.WriteStartElement("attribute");
            writer.WriteAttributeString("name", entity.PrimaryKey);
            writer.WriteEndElement();
            writer.WriteStartElement("filter");
            writer.WriteAttributeString("type", "and");
            foreach (var attributeNameValuePair in attributes) {
                writer.WriteStartElement("condition");
                writer.WriteAttributeString("attribute", attributeNameValuePair.Key);
                writer.WriteAttributeString("operator", "eq");
                writer.WriteAttributeString("value", attributeNameValuePair.Value);
                writer.WriteEndElement();
            }
            // Closes filter, entity and fetch, in that order.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        using var service = GetServiceCrm(webServiceUrl, organizationName);
        return FetchAndFormatSoapException(service, fetchXmlBuilder.ToString());
    }
    /// <summary>
    /// Asks the discovery service for organizations and sorts the response array in place by
    /// OrganizationName, case-insensitively in the current culture.
    /// </summary>
    public static SD.OrganizationDetail[] GetOrganizations(Uri webServiceUrl) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        var organizationsRequest = new SD.RetrieveOrganizationsRequest();
        using var serviceDiscovery = GetServiceDiscovery(webServiceUrl);
        var organizationsResponse = (SD.RetrieveOrganizationsResponse?)serviceDiscovery.Execute(organizationsRequest);
        if (organizationsResponse == null) { return new SD.OrganizationDetail[1]; }
        Array.Sort<SD.OrganizationDetail>(organizationsResponse.OrganizationDetails, (org1, org2) => { return string.Compare(org1.OrganizationName, org2.OrganizationName, true, CultureInfo.CurrentCulture); });
        return organizationsResponse.OrganizationDetails;
    }
    /// <summary>
    /// Runs a fetch and, on a SOAP fault, rethrows a plain Exception whose message is the fault
    /// message plus the text of the first description element in the fault detail, if there is one.
    /// The original exception is not kept as the inner exception; other exception types pass
    /// through unchanged.
    /// </summary>
    private static string FetchAndFormatSoapException(this SourceCode.Workflow.Common.ItemReference.CrmSdk.CrmService crmService, string fetchXml) {
        try { return crmService.Fetch(fetchXml); } catch (SoapException ex) {
            var soapExceptionMessage = new StringBuilder();
            soapExceptionMessage.Append(ex.Message);
            var detailDescriptionNode = ex.Detail.SelectSingleNode("//description");
            if (detailDescriptionNode != null) { soapExceptionMessage.Append(" " + detailDescriptionNode.InnerText); }
            throw new Exception(soapExceptionMessage.ToString());
        }
    }
    /// <summary>
    /// Builds a CRM service proxy for one organization: keeps the scheme, host and port of
    /// webServiceUrl, replaces its path with the service endpoint, and attaches an authentication
    /// token naming the organization.
    /// </summary>
    private static SourceCode.Workflow.Common.ItemReference.CrmSdk.CrmService GetServiceCrm(Uri webServiceUrl, string organizationName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        var authToken = new SourceCode.Workflow.Common.ItemReference.CrmSdk.CrmAuthenticationToken();
        authToken.OrganizationName = organizationName;
        var service = new SourceCode.Workflow.Common.ItemReference.CrmSdk.CrmService();
        var url = new UriBuilder(webServiceUrl);
        url.Path = "//MSCrmServices//2007//CrmService.asmx";
        service.Url = url.Uri.ToString();
        // A user name that is null, empty or only whitespace selects the process's default
        // credentials; otherwise the static user, password and domain are sent together. The other
        // two factories use the same rule.
        if (CrmHelper.CrmUserName != null && CrmHelper.CrmUserName.Trim().Length > 0) {
            service.UseDefaultCredentials = false;
            service.Credentials = new NetworkCredential(CrmHelper.CrmUserName, CrmHelper.CrmPassword, CrmHelper.CrmDomain);
        } else {
            service.UseDefaultCredentials = true;
            service.Credentials = CredentialCache.DefaultCredentials;
        }
        service.UnsafeAuthenticatedConnectionSharing = true;
        service.CrmAuthenticationTokenValue = authToken;
        return service;
    }
    /// <summary>
    /// Builds the discovery proxy, which needs no organization; its path is fixed, with the
    /// Organizations constant as the middle segment.
    /// </summary>
    private static SD.CrmDiscoveryService GetServiceDiscovery(Uri webServiceUrl) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        var service = new SD.CrmDiscoveryService();
        if (CrmHelper.CrmUserName != null && CrmHelper.CrmUserName.Trim().Length > 0) {
            service.UseDefaultCredentials = false;
            service.Credentials = new NetworkCredential(CrmHelper.CrmUserName, CrmHelper.CrmPassword, CrmHelper.CrmDomain);
        } else {
            service.UseDefaultCredentials = true;
            service.Credentials = CredentialCache.DefaultCredentials;
        }
        service.UnsafeAuthenticatedConnectionSharing = true;
        var url = new UriBuilder(webServiceUrl);
        const string Organizations = "AD";
        url.Path = string.Format(CultureInfo.InvariantCulture, "MSCrmServices/2007/{0}/CrmDiscoveryService.asmx", Organizations);
        service.Url = url.Uri.ToString();
        return service;
    }
    /// <summary>
    /// Builds the metadata proxy with an organization token. Unlike the other two factories it also
    /// sets PreAuthenticate, so credentials are sent with requests after the first authentication
    /// instead of waiting for a challenge.
    /// </summary>
    private static SC.MetadataService GetServiceMetadata(Uri webServiceUrl, string organizationName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        var service = new SC.MetadataService();
        var url = new UriBuilder(webServiceUrl);
        url.Path = "//MSCrmServices//2007//MetadataService.asmx";
        service.Url = url.Uri.ToString();
        var authToken = new SC.CrmAuthenticationToken();
        authToken.OrganizationName = organizationName;
        authToken.AuthenticationType = 0;
        service.CrmAuthenticationTokenValue = authToken;
        if (CrmHelper.CrmUserName != null && CrmHelper.CrmUserName.Trim().Length > 0) {
            service.UseDefaultCredentials = false;
            service.Credentials = new NetworkCredential(CrmHelper.CrmUserName, CrmHelper.CrmPassword, CrmHelper.CrmDomain);
        } else {
            service.UseDefaultCredentials = true;
            service.Credentials = CredentialCache.DefaultCredentials;
        }
        service.UnsafeAuthenticatedConnectionSharing = true;
        service.PreAuthenticate = true;
        return service;
    }
}

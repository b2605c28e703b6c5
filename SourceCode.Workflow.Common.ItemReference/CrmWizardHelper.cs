/*
 * Turns CrmHelper's raw metadata and discovery results into display-ready wrapper collections for
 * a wizard, dropping entities and attributes that have no user-facing label. Each method passes
 * the web service URL and organization on to CrmHelper, wraps each kept item, and returns a
 * Collection.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using System.Collections.ObjectModel;
using SC = SourceCode.Workflow.Common.ItemReference.CrmSdk.Metadata;

public static class CrmWizardHelper {
    public static Collection<CrmEntity> GetAllEntities(Uri webServiceUrl, string organizationName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        var entities = CrmHelper.GetAllEntities(webServiceUrl, organizationName);
        var listOfEntities = new List<CrmEntity>();
        foreach (var entityMetadata in entities) {
            // Keeps only top-level entities that have a localized label. Of those, customizable
            // entities pass, and so do the four listed logical names, so a non-customizable
            // "businessunit" is listed while other non-customizable entities are dropped.
            if (entityMetadata.DisplayName.UserLocLabel != null && !entityMetadata.IsChildEntity.Value) {
                if (entityMetadata.IsCustomizable.Value || entityMetadata.LogicalName == "contracttemplate" || entityMetadata.LogicalName == "pricelevel" || entityMetadata.LogicalName == "subject" || entityMetadata.LogicalName == "businessunit") { listOfEntities.Add(new CrmEntity(entityMetadata)); }
            }
        }
        // Re-sorts by friendly name through CrmEntity's IComparable, replacing CrmHelper's
        // logical-name order.
        listOfEntities.Sort();
        return new Collection<CrmEntity>(listOfEntities);
    }
    public static Collection<CrmAttribute> GetAttributes(Uri webServiceUrl, string organizationName, string entityName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationName"); }
        if (string.IsNullOrEmpty(entityName)) { throw new ArgumentNullException("entityName"); }
        var attributes = CrmHelper.GetEntityAttributes(webServiceUrl, organizationName, entityName);
        var listOfAttributes = new List<CrmAttribute>();
        foreach (var attributeMetadata in attributes) {
            // Attributes without a non-empty localized label are skipped, so every kept
            // attribute's FriendlyName is that label and never its logical name.
            if (attributeMetadata.DisplayName != null && attributeMetadata.DisplayName.UserLocLabel != null && !string.IsNullOrEmpty(attributeMetadata.DisplayName.UserLocLabel.Label)) { listOfAttributes.Add(new CrmAttribute(attributeMetadata)); }
        }
        listOfAttributes.Sort();
        return new Collection<CrmAttribute>(listOfAttributes);
    }
    /// <summary>
    /// Finds the organization whose OrganizationName matches exactly and case-sensitively, and
    /// returns null when none does.
    /// </summary>
    public static CrmOrganization? GetOrganization(Uri webServiceUrl, string organizationName) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        if (string.IsNullOrEmpty(organizationName)) { throw new ArgumentNullException("organizationUniqueName"); }
        var organizationDetails = CrmHelper.GetOrganizations(webServiceUrl);
        if (organizationDetails == null) { return null; }
        foreach (var organizationDetail in organizationDetails) {
            if (organizationDetail.OrganizationName == organizationName) { return new CrmOrganization(organizationDetail); }
        }
        return null;
    }
    /// <summary>
    /// Keeps CrmHelper's order, which is by OrganizationName and not by friendly name, because this
    /// list is not re-sorted.
    /// </summary>
    public static Collection<CrmOrganization> GetOrganizations(Uri webServiceUrl) {
        if (webServiceUrl == null) { throw new ArgumentNullException("webServiceUrl"); }
        var organizationDetails = CrmHelper.GetOrganizations(webServiceUrl);
        if (organizationDetails == null) { return null; }
        var organizations = new List<CrmOrganization>();
        foreach (var organizationDetail in organizationDetails) { organizations.Add(new CrmOrganization(organizationDetail)); }
        return new Collection<CrmOrganization>(organizations);
    }
}

/*
 * An environment field that describes a CRM server by web service URL and default organization. It
 * packs both into one value string and unpacks them in InitializeCustomProperties. It also offers
 * a lookup that pulls the field out of a SolriVo.
 */
namespace SourceCode.Workflow.Plugins.Crm
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using SourceCode.EnvironmentSettings.Client;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Common.ItemReference;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Plugins.EnvironmentSettings;

    [Serializable]
    public sealed class CrmServerField : EnvironmentField
    {
        /// <summary>
        /// Both keys serve as the names inside the packed value string that
        /// CreateValueFromCustomProperties writes and InitializeCustomProperties reads.
        /// </summary>
        private const string _organizationPropertyName = "Organization";
        private const string _webServiceUrlPropertyName = "URL";

        #region Constructors

        /// <summary>
        /// This serialization constructor lets the serializer rebuild the field. All state is
        /// restored by the base.
        /// </summary>
        private CrmServerField(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }

        public CrmServerField()
        {
        }
        #endregion Constructors

        #region Properties
        [FieldDisplayable(_organizationPropertyName, "SourceCode.Workflow.Plugins.Crm.Properties.Resources", "lblDefaultOrganization", typeof(CrmServerField))]
        public string Organization { get; set; }

        [FieldDisplayable("WebServiceUrl", "SourceCode.Workflow.Plugins.Crm.Properties.Resources", "lblCrmServerUrl", typeof(CrmServerField))]
        public string WebServiceUrl { get; set; }

        #endregion

        #region EnvironmentField Members

        public override string CreateValueFromCustomProperties()
        {
            // For example, WebServiceUrl "crmhost" and Organization "Sales" give
            // "URL=crmhost;Organization=Sales". Values are inserted unescaped, and a null value
            // becomes empty.
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}={1};{2}={3}",
                _webServiceUrlPropertyName,
                WebServiceUrl,
                _organizationPropertyName,
                Organization);
        }

        #endregion EnvironmentField Members

        /// <summary>
        /// Retrieves the CRM Enviroment Field from the solriVo.
        /// </summary>
        /// <param name="solriVo">The solriVo.</param>
        public static CrmServerField GetCrmServerField(SolriVo solriVo)
        {
            // Only the first part is examined. The method returns null when the SolriVo is null,
            // has no parts, or its first part is not an ArtifactLibraryFieldPart holding a
            // CrmServerField.
            CrmServerField crmServerField = null;
            if (solriVo != null && solriVo.Parts.Count > 0 && solriVo.Parts[0] is ArtifactLibraryFieldPart
                && (solriVo.Parts[0] as ArtifactLibraryFieldPart).Field is CrmServerField)
                crmServerField = (solriVo.Parts[0] as ArtifactLibraryFieldPart).Field as CrmServerField;

            return crmServerField;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing beyond the base data is added. The two properties travel inside Value, the
            // packed string.
            base.GetObjectData(info, context);
        }

        protected override void InitializeCustomProperties()
        {
            base.InitializeCustomProperties();
            // The base initialization runs first, then both properties are parsed back out of the
            // packed Value string by key.
            WebServiceUrl = CrmEnvironmentSettingsHelper.GetPropertyValue(_webServiceUrlPropertyName, Value);
            Organization = CrmEnvironmentSettingsHelper.GetPropertyValue(_organizationPropertyName, Value);
        }
    }
}

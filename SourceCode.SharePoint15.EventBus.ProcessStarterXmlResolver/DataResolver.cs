using System;
using System.Linq;
using System.Xml.Serialization;
using SourceCode.Framework.Data;

using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Linq;

namespace SourceCode.SharePoint15.EventBus.ProcessStarterXmlResolver
{
    /// <summary>
    /// This resolver gets dropped inside siteproviders
    /// </summary>
    public class DataResolver : RuntimeDataResolverBase
    {
        private XElement _xElementRoot;

        public override string Id
        {
            get { return Constants.DataResolverId; }
        }

        #region override methods

        /// <summary>
        /// Gets a field from the datasource.
        /// This should be a simple string field.  We don't want to support multiple dimensions.
        /// </summary>
        /// <param name="data">Field to retrieve</param>
        /// <returns>The value of the field</returns>
        public override object OnGetValue(string data)
        {
            Object result = null;

            // Parses the context on first use and reuses that tree for later calls.
            this.EnsureXmlDocument();

            // Reads come from the processData child, not the root, so a missing element or
            // attribute yields null.
            var ele= _xElementRoot.Element("processData");
            if (ele != null)
            {
                var att = ele.Attribute(data);
                if (att != null)
                {
                    result = att.Value;
                }
            }

            return result;
        }


        /// <summary>
        /// Sets a value in the datasource.
        /// The value is stored as its string form.
        /// </summary>
        /// <param name="data">Name of the field.  Can only be a single dimension field.</param>
        /// <param name="value">The value to set</param>
        public override void OnSetValue(String data, Object value)
        {
            this.EnsureXmlDocument();

            // Writes go to the processData child, which reads use, creating the element or
            // attribute when it is not already there.
            var ele = _xElementRoot.Element("processData");
            if(ele == null)
            {
                ele = new XElement("processData");
                _xElementRoot.Add(ele);
            }
            // Only the string form is stored, so a null value throws here.
            ele.SetAttributeValue(data, value.ToString());
        }

        #endregion

        #region Helper Methods

        private void EnsureXmlDocument()
        {
            // Parsed once per instance; later context changes are not seen, and malformed XML
            // throws from Parse.
            if (_xElementRoot == null)
            {
                string xmlContext = (string)this.ResolverManager.Context;

                _xElementRoot = XElement.Parse(xmlContext);
            }
        }

        #endregion
    }
}

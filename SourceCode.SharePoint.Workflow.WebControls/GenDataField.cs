/*
 * Plain holder for one field's name, value, XPath and XML node text, each a read-write string
 * property over a private field.
 */
namespace SourceCode.SharePoint.Workflow.WebControls 
{
    /// <summary>
    /// Defines a generic DataField
    /// </summary>
    public class GenDataField
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
        /// <summary>
        /// XPath
        /// </summary>
        public string XPath
        {
            get { return this._XPath; }
            set { this._XPath = value; }
        }
        /// <summary>
        /// XMLNode
        /// </summary>
        public string XMLNode
        {
            get { return this._XMLNode; }
            set { this._XMLNode = value; }
        }

        /// <summary>
        /// Each backing field starts as an empty string, so an unset property reads "" rather than
        /// null; the setters store whatever is given, null included.
        /// </summary>
        private string _Name = "";
        private string _Value = "";
        private string _XPath = "";
        private string _XMLNode = "";


    }

}

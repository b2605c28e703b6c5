namespace SourceCode.MelneLin.ProcessHelper
{
    /// <summary>
    /// Defines a simple class that has the ability to house a value and share the site.
    /// </summary>
    public class PropertyBag
    {
        #region Private Fields

        string _siteURL;
        string _value;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the Property Bag.
        /// </summary>
        /// <param name="Site">Site URL</param>
        /// <param name="Val">Value.</param>
        public PropertyBag(string Site, string Val)
        {
            SiteURL = Site;
            Value = Val;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the Site URL
        /// </summary>        
        public string SiteURL
        {
            get{return _siteURL;}
            set{_siteURL = value;}
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        #endregion
    }
}

/*
 * Builds the runtime data string for a single field. The string is the field name alone, or the
 * scope and field name joined by a comma when a scope is set. Get and set requests build the same
 * string, and ResolverId returns the same identifier that DataResolver uses as its Id.
 */
using SourceCode.Framework.Data;

namespace SourceCode.SharePoint15.EventBus.ProcessStarterXmlResolver
{
    public class DataProvider : RuntimeDataProviderBase
    {
        #region Private Fields

        private string _dataFieldName = string.Empty;
        private string _scope = string.Empty;      

        #endregion

        #region Public Properties

        public string DataFieldName
        {
            get
            {
                return _dataFieldName;
            }
            set
            {
                _dataFieldName = value;
            }
        }

        public string Scope
        {
            get
            {
                return _scope;
            }
            set
            {
                _scope = value;
            }
        }

        #endregion

        #region Public Overrides

        public override string OnGetGetRuntimeData()
        {

            // Only an exactly empty scope drops the prefix. Scope "web" with field "Title" gives
            // "web,Title", and a null Scope gives ",Title".
            if (_scope == string.Empty)
            {
                return _dataFieldName;
            }
            else
            {
                return _scope + "," + _dataFieldName;
            }
        }

        public override string OnGetSetRuntimeData()
        {
            // Built the same way as the get string.
            if (_scope == string.Empty)
            {
                return _dataFieldName;
            }
            else
            {
                return _scope + "," + _dataFieldName;
            }
        }

        public override string ResolverId
        {
            get { return Constants.DataResolverId; }
        }

        #endregion
    }
}

/*
 * Wraps a CRM attribute, passing through its type, friendly name and unique name as read-only
 * values, and pairs it with a value that can be set. Setting that value raises a change
 * notification through the Notifier base.
 */
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.ItemReference;

namespace SourceCode.Workflow.Wizards.ItemReference
{
    public class CrmAttributeValue : Notifier
    {
        private CrmAttribute _crmAttribute;
        private SolriVo _value;

        public CrmAttributeValue(CrmAttribute crmAttribute)
        {
            _crmAttribute = crmAttribute;
        }

        #region Public Properties

        public string AttributeType
        {
            get { return _crmAttribute.AttributeType; }
        }

        public string FriendlyName
        {
            get { return _crmAttribute.FriendlyName; }
        }

        public string UniqueName
        {
            get { return _crmAttribute.UniqueName; }
        }

        public SolriVo Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // The notified name must match the property name exactly, or listeners bound to
                // Value will not refresh.
                OnPropertyChanged("Value");
            }
        }

        #endregion Public Properties
    }
}

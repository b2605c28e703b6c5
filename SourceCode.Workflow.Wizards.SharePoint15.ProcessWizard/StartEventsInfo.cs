using SourceCode.SmartObjects.Client;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
    /// <summary>
    /// Model to represent the data in the start items events in the datagrid.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "No need to.")]
    public class StartEventsInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Writing these public fields directly bypasses change notification.
        /// </summary>
        public string _description;

        private bool _isSelected;

        public string _csrHyperLinkTitle;

        /// <summary>
        /// Gets or sets the event id.
        /// </summary>
        /// <value>The event id.</value>
        public int EventId { get; set; }

        /// <summary>
        /// Gets or sets the name of the internal.
        /// </summary>
        /// <value>The name of the internal.</value>
        public string InternalName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // SetField already stores the value and raises PropertyChanged only on a change.
                // The assignment after it stores the same value again.
                SetField(ref _description, value, "Description");
                _description = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                SetField(ref _isSelected, value, "IsSelected");
                _isSelected = value;
            }
        }

        /// <summary>
        /// Gets or sets the CSR hyper link title.
        /// </summary>
        /// <value>The CSR hyper link title.</value>
        public string CsrHyperLinkTitle
        {
            get
            {
                // A blank title is replaced by the default in the getter without raising
                // PropertyChanged, so a cleared title reads back as the default.
                if (string.IsNullOrWhiteSpace(_csrHyperLinkTitle))
                    _csrHyperLinkTitle = Resource.FilterTitleDefault;
                return _csrHyperLinkTitle;
            }
            set
            {
                SetField(ref _csrHyperLinkTitle, value, "CsrHyperLinkTitle");
                _csrHyperLinkTitle = value;
            }
        }

        /// <summary>
        /// Gets or sets the CSR value.
        /// </summary>
        /// <value>The CSR value.</value>
        public SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule CsrValue { get; set; }

        /// <summary>
        /// Description goes through its property, which raises PropertyChanged even though no
        /// handler is attached yet.
        /// </summary>
        public StartEventsInfo(int eventId, string internalName, string description)
        {
            this.EventId = eventId;
            this.InternalName = internalName;
            this.Description = description;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the check and the call cannot cause a
            // null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets the field.
        /// </summary>
        /// <typeparam name="T">The type of item to set the field of</typeparam>
        /// <param name="field">The parameter supplied.</param>
        /// <param name="value">The valur supplied.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>A boolean indicating if the field value was changed or not.</returns>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Equal values return false without raising the event, which avoids needless binding
            // refreshes.
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion INotifyPropertyChanged Members
    }
}

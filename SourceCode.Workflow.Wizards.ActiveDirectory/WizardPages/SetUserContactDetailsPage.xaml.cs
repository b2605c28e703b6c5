using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Design.ActiveDirectory;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    /// <summary>
    /// Interaction logic for SetUserContactDetailsPage.xaml
    /// </summary>
    public partial class SetUserContactDetailsPage : CreateUserPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserContactDetailsPage"/> class.
        /// </summary>
        public SetUserContactDetailsPage()
            : this(new ActiveDirectoryEvent())
        {
            this.PageHelpIndex = "61014";
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SetUserContactDetailsPage"/> class.
        /// </summary>
        /// <param name="adEvent">The ad event.</param>
        public SetUserContactDetailsPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            this.InitializeComponent();

            // remove the info message from the postalcode field (it's not a required field so no need, 
            // also this imrpoves cleanliness of the wizard)
            this.txtPostalCode.InfoMessage = string.Empty;
            // Without the override flag the empty InfoMessage would not replace the default
            // message on the postal code box.
            this.txtPostalCode.OverrideInfoMessage = true;
            
            // email validation 
            this.Validators.Add(this.txtEmail.Name, new K2TextBoxEmailValidator(this.txtEmail));

            this.PageHelpIndex = "61014";
        }

        /// <summary>
        /// Save the data to the event.
        /// </summary>
        public override void SaveData()
        {
            this.EventItem.Description = this.txtDescription.SolriVo;
            this.EventItem.Office = this.txtOffice.SolriVo;
            this.EventItem.TelephoneNumber = this.txtTelephoneNumber.SolriVo;
            this.EventItem.Email = this.txtEmail.SolriVo;
            this.EventItem.Street = this.txtStreet.SolriVo;
            this.EventItem.City = this.txtCity.SolriVo;
            this.EventItem.State = this.txtState.SolriVo;
            this.EventItem.Country = this.txtCountry.SolriVo;
            this.EventItem.PostalCode = this.txtPostalCode.SolriVo;
            // Fields are written to the event item first so the base save sees the current values.
            base.SaveData();
        }

        /// <summary>
        /// Initialize all the data on the page.
        /// </summary>
        public override void InitializeData()
        {
            this.txtDescription.SolriVo = this.EventItem.Description;
            this.txtOffice.SolriVo = this.EventItem.Office;
            this.txtTelephoneNumber.SolriVo = this.EventItem.TelephoneNumber;
            this.txtEmail.SolriVo = this.EventItem.Email;
            this.txtStreet.SolriVo = this.EventItem.Street;
            this.txtCity.SolriVo = this.EventItem.City;
            this.txtState.SolriVo = this.EventItem.State;
            this.txtCountry.SolriVo = this.EventItem.Country;
            this.txtPostalCode.SolriVo = this.EventItem.PostalCode;
            base.InitializeData();
        }
    }
}

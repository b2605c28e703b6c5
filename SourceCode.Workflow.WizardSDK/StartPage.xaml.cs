/*
 * The same two-step wizard as MainWindow, but as a Canvas hosted inside a modal window, whose
 * buttons, title and error display it drives. Every call reaches the host through Parent, which
 * must be a Canvas whose own Parent implements IModalWindowCanvas. Next and Cancel are subscribed
 * when the page loads, and OK and Back are subscribed on the first move to the design page. The
 * Shown flag records whether the user finished (true) or cancelled (false), and the public
 * properties read the entered values straight from the page controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Framework;

namespace SourceCode.Workflow.WizardSDK
{
    /// <summary>
    /// Interaction logic for StartPage.xaml
    /// </summary>
    public partial class StartPage : Canvas
    {
        /// <summary>
        /// Stays false until OK passes validation, and Cancel sets it back to false, so after the
        /// host closes it tells whether the wizard was completed.
        /// </summary>
        bool _shown = false;

        /// <summary>
        /// Like MainWindow's properties, these read the page controls directly each time they are
        /// called.
        /// </summary>
        public string DesignIcon
        {
            get
            {
                return designPage.txtDesignIcon.Text;
            }
        }

        public string DesignProjectName
        {
            get
            {
                return designPage.txtDesignProjName.Text;
            }
        }

        public string DesignDescription
        {
            get
            {
                return designPage.txtDesignDesc.Text;
            }
        }

        public string WizardProjectName
        {
            get
            {
                return wizardPage.txtWizardProjName.Text;
            }
        }

        public string WizardDescription
        {
            get
            {
                return wizardPage.txtWizardDesc.Text;
            }
        }

        public string WizardObjectType
        {
            get
            {
                return (string)wizardPage.cboWizardExt.SelectedItem;
            }
        }

        public string WizardIcon
        {
            get
            {
                return wizardPage.txtWizardIcon.Text;
            }
        }

        public bool WorkflowExtender
        {
            get
            {
                return (bool)wizardPage.chkWizardWWF.IsChecked;
            }
        }

        public bool CodeExtender
        {
            get
            {
                return (bool)wizardPage.chkWizardCodeExt.IsChecked;
            }
        }

        /// <summary>
        /// Also has a public setter, so outside code can change the flag that the OK and Cancel
        /// handlers set.
        /// </summary>
        public bool Shown
        {
            get { return _shown; }
            set { _shown = value; }
        }

        /// <summary>
        /// Both pages live as long as the canvas, so their field values survive moving between
        /// them.
        /// </summary>
        WizardPage wizardPage = new WizardPage();
        DesignPage designPage = new DesignPage();

        public StartPage()
        {
            InitializeComponent();

            this.frame1.Children.Add(wizardPage);
            this.frame1.Children.Add(designPage);

            // Host wiring waits for Loaded because in the constructor the canvas is not yet placed
            // in its parent, and the Parent chain used by every handler would be null.
            this.Loaded += new System.Windows.RoutedEventHandler(StartPage_Loaded);

            // Only the wizard page is visible at first, and the Back and Next handlers swap the
            // two.
            this.designPage.Visibility = Visibility.Hidden;

            InitializeResources();
        }

        /// <summary>
        /// Builds a ResManager on the project's resource set name and passes it this canvas; the
        /// rest of the localization is done by ResManager.
        /// </summary>
        private void InitializeResources()
        {
            ResManager resource = new ResManager("SourceCode.Workflow.WizardSDK.Properties.Resources");
            resource.InitializeResources(this);
        }

        /// <summary>
        /// Checks the wizard name and then the description, reports the first empty one through the
        /// host next to that control, and stops. Otherwise it swaps pages and switches the host to
        /// the design step: it sets the title, hides Next, and shows OK and Back. Each OK and Back
        /// handler is removed before being added, so going Back and then Next again leaves one
        /// subscription rather than two.
        /// </summary>
        void ModalWindow_NextClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            if (this.wizardPage.txtWizardProjName.Text == "")
            {
                (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowK2Error(this.wizardPage.txtWizardProjName, WizardSDK.Resources.Err_WizardName);
                this.wizardPage.txtWizardProjName.Focus();
                return;
            }
            else if (this.wizardPage.txtWizardDesc.Text == "")
            {
                (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowK2Error(this.wizardPage.txtWizardDesc,WizardSDK.Resources.Err_WizardDesc);
                this.wizardPage.txtWizardDesc.Focus();
                return;
            }

            this.wizardPage.Visibility = Visibility.Hidden;
            this.designPage.Visibility = Visibility.Visible;

            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).SetTitle(WizardSDK.Resources.Design_Title);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).HideButton(ModalWindowButtonTypes.Next);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowButton(ModalWindowButtonTypes.OK);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowButton(ModalWindowButtonTypes.Back);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).OKClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_OKClicked);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).OKClicked += new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_OKClicked);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).BackClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_BackClicked);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).BackClicked+=new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_BackClicked);

            // The design name is filled in from the wizard name, so focus goes to the description,
            // the first field the user still has to fill.
            this.designPage.txtDesignProjName.Text = this.wizardPage.txtWizardProjName.Text;
            this.designPage.txtDesignDesc.Focus();
        }

        /// <summary>
        /// Restores the wizard step's title and buttons. The OK and Back handlers stay subscribed,
        /// but their buttons are hidden until Next is passed again.
        /// </summary>
        void ModalWindow_BackClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).SetTitle(WizardSDK.Resources.Wizard_Title);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).HideButton(ModalWindowButtonTypes.OK);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).HideButton(ModalWindowButtonTypes.Back);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowButton(ModalWindowButtonTypes.Next);

            this.wizardPage.Visibility = Visibility.Visible;
            this.designPage.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Checks the design name, description and icon in that order. For the first empty one it
        /// reports an error through the host and sets e.Cancelled, leaving the window open. Only
        /// when all three are filled does it set _shown to true and close the host.
        /// </summary>
        void ModalWindow_OKClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            if (this.designPage.txtDesignProjName.Text == "")
            {
                (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowK2Error(this.designPage.txtDesignProjName, WizardSDK.Resources.Err_DesignName);
                this.designPage.txtDesignProjName.Focus();
                e.Cancelled = true;
            }
            else if (this.designPage.txtDesignDesc.Text == "")
            {
                (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowK2Error(this.designPage.txtDesignDesc, WizardSDK.Resources.Err_DesignDesc);
                this.designPage.txtDesignDesc.Focus();
                e.Cancelled = true;
            }
            else if (this.designPage.txtDesignIcon.Text == "")
            {
                (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).ShowK2Error(this.designPage.txtDesignIcon, WizardSDK.Resources.Err_DesignIcon);
                this.designPage.txtDesignDesc.Focus();
                e.Cancelled = true;
            }
            else
            {
                _shown = true;
                (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).Close();
            }
        }

        /// <summary>
        /// Marks the wizard as not completed before closing the host, so Shown reads false even if
        /// OK had been pressed earlier.
        /// </summary>
        void ModalWindow_CancelClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            _shown = false;
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).Close();
        }

        /// <summary>
        /// Hooks the host's Next and Cancel buttons, sets the first step's title and focuses the
        /// wizard name box; this needs the Parent chain that exists only once the canvas is loaded.
        /// </summary>
        void StartPage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).NextClicked += new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_NextClicked);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(ModalWindow_CancelClicked);
            (((this.Parent as System.Windows.Controls.Canvas).Parent as IModalWindowCanvas).ModalWindow).SetTitle(WizardSDK.Resources.Wizard_Title);
            this.wizardPage.txtWizardProjName.Focus();
        }
    }
}

/*
 * A two-step dialog that first collects details for a wizard project and then for a designer
 * project, keeping both pages in frame1 and showing one at a time by toggling Visibility. The same
 * two buttons change role by caption: "Next" becomes "Finish" and "Cancel" becomes "Back" on the
 * second page, and each click handler branches on the current caption. On Finish, after
 * validation, DialogResult is set to true, and the public properties then read the entered values
 * straight from the page controls. Hover brushes are built once in SetMouseEvents and shared by
 * both buttons.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.WizardSDK
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// These properties read the controls live on every call and cache nothing, so callers see
        /// whatever the text boxes hold at that moment, normally read after the dialog returns
        /// true.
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

        /// <summary>
        /// The combo items are plain strings added by WizardPage ("Server Event" and "Client
        /// Event"), with index 0 selected by default, so the cast yields one of those two strings.
        /// </summary>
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

        /// <summary>
        /// IsChecked is a nullable bool, and the cast turns the checkbox state into a plain bool.
        /// </summary>
        public bool WorkflowExtender
        {
            get
            {
                return (bool)wizardPage.chkWizardWWF.IsChecked ;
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
        /// Both pages are created with the window and live as long as it does, so text typed on
        /// either page survives moving Back and Next between them.
        /// </summary>
        WizardPage wizardPage = new WizardPage();
        DesignPage designPage = new DesignPage();

        public MainWindow()
        {
            InitializeComponent();

            // One handler pair serves both buttons for clicks and for hover; the hover handlers
            // work out which button to repaint from the event source.
            cmdNext.Click += new RoutedEventHandler(cmdNext_Click);
            cmdCancel.Click += new RoutedEventHandler(cmdCancel_Click);
            cmdNext.MouseEnter += new MouseEventHandler(Button_MouseEnter);
            cmdCancel.MouseEnter += new MouseEventHandler(Button_MouseEnter);
            cmdNext.MouseLeave += new MouseEventHandler(Button_MouseLeave);
            cmdCancel.MouseLeave += new MouseEventHandler(Button_MouseLeave);

            // Both pages stay in frame1 the whole time, and hiding designPage below makes the
            // wizard page the one shown first.
            this.frame1.Children.Add(wizardPage);
            this.frame1.Children.Add(designPage);

            // This builds the brushes the hover handlers assign; it runs in the constructor so
            // they exist before any mouse event can fire.
            SetMouseEvents();

            this.Title = "Enter Wizard Project Information";
            this.designPage.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// On the first page, where the caption is "Cancel", this closes the dialog with a false
        /// result. Otherwise the caption is "Back", so it shows the wizard page again and restores
        /// the captions and title, keeping what was typed on the design page.
        /// </summary>
        void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            if (this.cmdCancel.Content.ToString() == "Cancel")
            {
                this.DialogResult = false;
                return;
            }

            this.wizardPage.Visibility = Visibility.Visible;
            this.designPage.Visibility = Visibility.Hidden;
            this.cmdNext.Content = "Next";
            this.cmdCancel.Content = "Cancel";

            this.Title = "Enter Wizard Project Information";
        }

        /// <summary>
        /// With caption "Next", this checks the wizard name and then the description, shows a
        /// message and focuses the first empty one, and only then moves to the design page. With
        /// "Finish", it checks the design name, description and icon in that order, and only when
        /// all are filled does it set DialogResult true, which closes a window opened with
        /// ShowDialog.
        /// </summary>
        void cmdNext_Click(object sender, RoutedEventArgs e)
        {
            if (this.cmdNext.Content.ToString() == "Next")
            {
                // Only an exactly empty string fails this check, so text made only of spaces
                // counts as entered.
                if (this.wizardPage.txtWizardProjName.Text == "")
                {
                    MessageBox.Show("Please enter a name for the Wizard project");
                    this.wizardPage.txtWizardProjName.Focus();
                    return;
                }
                else if (this.wizardPage.txtWizardDesc.Text == "")
                {
                    MessageBox.Show("Please enter a description for the Wizard project");
                    this.wizardPage.txtWizardDesc.Focus();
                    return;
                }

                this.wizardPage.Visibility = Visibility.Hidden;
                this.designPage.Visibility = Visibility.Visible;
                this.cmdNext.Content = "Finish";
                this.cmdCancel.Content = "Back";

                this.Title = "Enter Designer Project Information";

                // The wizard name is copied into the design name on every Next, so an edit made on
                // the design page is overwritten after going Back and then Next again.
                this.designPage.txtDesignProjName.Text = this.wizardPage.txtWizardProjName.Text;
            }
            else
            {
                if (this.designPage.txtDesignProjName.Text == "")
                {
                    MessageBox.Show("Please enter a name for the Designer project");
                    this.designPage.txtDesignProjName.Focus();
                    return;
                }
                else if (this.designPage.txtDesignDesc.Text == "")
                {
                    MessageBox.Show("Please enter a description for the Designer project");
                    this.designPage.txtDesignDesc.Focus();
                    return;
                }
                else if (this.designPage.txtDesignIcon.Text == "")
                {
                    MessageBox.Show("Please select an icon for the Designer project");
                    this.designPage.txtDesignDesc.Focus();
                    return;
                }

                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Only a Button source is repainted; for any other source the cast gives null and nothing
        /// changes.
        /// </summary>
        void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            Button btn = e.Source as Button;

            if (btn != null)
            {
                btn.Background = _hoverColor;
            }
        }

        void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            Button btn = e.Source as Button;

            if (btn != null)
            {
                btn.Background = _normalColor;
            }
        }

        /// <summary>
        /// Both buttons share these two brush instances; they are null until SetMouseEvents runs.
        /// </summary>
        LinearGradientBrush _normalColor;
        LinearGradientBrush _hoverColor;

        /// <summary>
        /// The normal brush stays white for the top 20% and then fades to light gray at the bottom.
        /// The hover brush fades from white to RGB(252,218,132). Both run vertically because the
        /// start and end points differ only in Y, in coordinates relative to the button's bounds.
        /// </summary>
        private void SetMouseEvents()
        {
            GradientStopCollection gradientStops = new GradientStopCollection();
            gradientStops.Add(new GradientStop(Colors.White, 0.0));
            gradientStops.Add(new GradientStop(Colors.White, 0.2));
            gradientStops.Add(new GradientStop(Color.FromRgb(218, 218, 218), 1.0));
            _normalColor = new LinearGradientBrush(gradientStops, new Point(0,0), new Point(0,1));

            gradientStops = new GradientStopCollection();
            gradientStops.Add(new GradientStop(Colors.White, 0.0));
            gradientStops.Add(new GradientStop(Color.FromRgb(252, 218, 132), 1.0));
            _hoverColor = new LinearGradientBrush(gradientStops, new Point(0.5, 0), new Point(0.5, 1));
        }
    }
}

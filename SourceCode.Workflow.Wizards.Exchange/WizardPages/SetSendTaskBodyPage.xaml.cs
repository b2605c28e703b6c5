/*
 * Edits the body of an Exchange send-task email, either as formatted HTML, as a loaded HTML
 * template file, or as plain text. LoadData and SaveData read and write EventItem through the HTML
 * property for formatted HTML and through SolriVo otherwise, so the two must stay in step. The
 * _hasTemplateLoaded flag is set from the event on load, set on template selection and cleared on
 * template removal; SetBodyFormatting uses it to choose which toolbar controls are enabled.
 * Clicking the full-screen image saves the body, opens a second instance of this page in a modal
 * window, and reloads from EventItem when OK is clicked.
 */
#region Directives

using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;

using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Notification;

using CommonMethods = SourceCode.Workflow.WizardFramework.Controls.CommonMethods;
using ExchangeWizardResources = SourceCode.Workflow.Wizards.Exchange.Resources.ExchangeWizardResources;

#endregion

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
    public partial class SetSendTaskBodyPage
    {
        #region Variables

        /// <summary>
        /// Full-screen copy of this page, created on each full-screen click and disposed together
        /// with this page.
        /// </summary>
        private SetSendTaskBodyPage _setSendTaskBodyPage;
        private FormattingToolbar _toolBar;
        /// <summary>
        /// Kept so that Dispose can detach the OK and Cancel handlers from the modal window.
        /// </summary>
        private IModalWindow modalWindow;
        /// <summary>
        /// True when the body holds a raw HTML template file rather than editor-formatted HTML; it
        /// decides which txtBody property is read and written and which toolbar controls are
        /// enabled.
        /// </summary>
        bool _hasTemplateLoaded = false;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public SetSendTaskBodyPage(ExchangeEvent exEvent)
            : base(exEvent)
        {
            PageHelpIndex = "62005";

            InitializeComponent();

            // Wired after InitializeComponent because the radio buttons exist only from then on;
            // Dispose removes both handlers.
            this.radSetSendTaskBodyPage_Html.Click += new RoutedEventHandler(radSetSendTaskBodyPage_Html_Click);
            this.radSetSendTaskBodyPage_PlainText.Click += new RoutedEventHandler(radSetSendTaskBodyPage_PlainText_Click);
        }

        #endregion

        #region Public Methods

        public override void InitializeData()
        {
            base.InitializeData();
            // Order matters: LoadData sets _hasTemplateLoaded and the radio state, the next call
            // creates _toolBar, and SetBodyFormatting dereferences _toolBar without a null check,
            // so it must run last.
            LoadData();
            InitializeK2Resources();
            SetBodyFormatting(EventItem.BodyAsHtml);
        }

        public override void SaveData()
        {
            base.SaveData();

            // IsChecked is a nullable bool, so this cast expects the radio to hold a definite
            // state.
            EventItem.BodyAsHtml = (bool)this.radSetSendTaskBodyPage_Html.IsChecked;
            EventItem.IsHtmlTemplate = _hasTemplateLoaded;
            // Mirrors LoadData: for example, with HTML mode on and a template loaded, the raw
            // SolriVo is stored and IsHtmlTemplate is saved as true.
            if (EventItem.BodyAsHtml && !_hasTemplateLoaded)
                EventItem.Body = txtBody.HTML;
            else
                EventItem.Body = txtBody.SolriVo;
        }

        protected override bool OnActivate()
        {
            txtBody.FieldPartFilter = null;
            return base.OnActivate();
        }

        void InitializeK2Resources()
        {
            imgFullScreen.Source = CommonMethods.CreateBitmapFromSource(ExchangeWizardResources.FullScreenImage, ImageFormat.Png);
            txbPreviewMessage.Text = ExchangeWizardResources.txbPreviewMessage;

            txtBody.ContextBrowserButton = btnBodyContextBrowser;

            this.txtBody.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            this.txtBody.CollapseRequiredVisualSpace = true;
            this.txtBody.AcceptsReturn = true;

                // _toolBar stays null until this point, which is why Page_Loaded and the radio
                // handlers check it before use.
                _toolBar = new FormattingToolbar(txtBody);
                _toolBar.SelectHtmlTemplateClick += SelectHtmlTemplateClick;
                _toolBar.ClearHtmlTemplateClick += ClearHtmlTemplateClick;
                _toolBar.PreviewHtmlClick += PreviewHtmlClick;

                _toolBar.Margin = new Thickness(0, 0, 30, 0);
                _toolBar.SelectionControlsHeight = 20;
                grdToolBar.Children.Add(_toolBar);


            SourceCode.Workflow.Wizards.SharePoint.Common.Shared.AddContextService(this.txtBody, this.Wizard);
        }

        /// <summary>
        /// Returns false if any step throws and skips the remaining steps; the callers on this page
        /// ignore the result.
        /// </summary>
        bool LoadData()
        {
            bool dataLoaded = true;

            try
            {
                _hasTemplateLoaded = EventItem.IsHtmlTemplate;
                // Only formatted HTML without a template goes through the HTML property, as a
                // Clone of the body; templates and plain text are assigned as SolriVo.
                if (EventItem.BodyAsHtml && !_hasTemplateLoaded)
                    txtBody.HTML = EventItem.Body.Clone<SolriVo>();
                else
                    txtBody.SolriVo = EventItem.Body;

                radSetSendTaskBodyPage_Html.IsChecked = EventItem.BodyAsHtml;
                radSetSendTaskBodyPage_PlainText.IsChecked = !EventItem.BodyAsHtml;

                // The preview label shows only for a template in HTML mode.
                labelPreview.Visibility = (_hasTemplateLoaded && EventItem.BodyAsHtml) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }

            catch (Exception)
            {
                dataLoaded = false;
            }

            return dataLoaded;
        }

        /// <summary>
        /// With state false, the whole toolbar is off; with true and no template, only the
        /// formatting controls are on; with true and a template, only the template controls are on.
        /// </summary>
        void SetBodyFormatting(bool state)
        {
            _toolBar.IsEnabled = state;

            _toolBar.SetFormattingControlsState(state && !_hasTemplateLoaded);
            _toolBar.SetHtmlTemplateControlsState(state && _hasTemplateLoaded);

            txtBody.EnableFormatting = state && !_hasTemplateLoaded;
        }

        public bool FullScreen
        {
            set
            {
                // Hidden rather than Collapsed keeps the layout space, and it stops the
                // full-screen copy from opening yet another copy.
                if (imgFullScreen != null)
                {
                    imgFullScreen.Visibility = value ? Visibility.Hidden : Visibility.Visible;
                }
            }
        }

        #endregion

        #region Private Methods

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            if (_toolBar != null)
                _toolBar.Refresh();
        }

        #endregion

        #region (Page events and related)

        private void radSetSendTaskBodyPage_PlainText_Click(Object sender, RoutedEventArgs e)
        {
            if (radSetSendTaskBodyPage_PlainText.IsChecked == true)
            {
                // _hasTemplateLoaded is left unchanged, so switching back to HTML restores the
                // template control state.
                txtBody.ClearHTMLFormatting();
                if (_toolBar != null)
                    SetBodyFormatting(false);
                labelPreview.Visibility = Visibility.Collapsed;
            }
        }

        private void radSetSendTaskBodyPage_Html_Click(Object sender, RoutedEventArgs e)
        {
            if ((bool)radSetSendTaskBodyPage_Html.IsChecked)
            {
                if (_toolBar != null)
                    SetBodyFormatting(true);

                txtBody.EnableFormatting = true;
                // Without a template, the label is Hidden here, whereas the plain-text handler
                // Collapses it.
                labelPreview.Visibility = _hasTemplateLoaded ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }

        private void  imgFullScreen_MouseEnter(object sender, MouseEventArgs e) 
        {
            imgFullScreen.Cursor = System.Windows.Input.Cursors.Hand;
        }

        private void imgFullScreen_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Writes the current edits into EventItem before the full-screen copy is built from
            // ExchangeEvent.
            SaveData();

            _setSendTaskBodyPage = new SetSendTaskBodyPage(ExchangeEvent);
            _setSendTaskBodyPage.InfoBarContent = ExchangeWizardResources.pageSetSendTaskBody_InfoBarContentExpanded;
            _setSendTaskBodyPage.FullScreen = true;
            // The same width and height are passed below as the modal window size, converted to
            // whole pixels.
            _setSendTaskBodyPage.Width = 750;
            _setSendTaskBodyPage.Height = 550;

            this.modalWindow = Wizard.Host.ShowModalWindow(new IWizardPage[] { _setSendTaskBodyPage }, new System.Drawing.Size(Convert.ToInt32(_setSendTaskBodyPage.Width),
                        Convert.ToInt32(_setSendTaskBodyPage.Height)), false);
            this.modalWindow.SetTitle(ExchangeWizardResources.labelWizard_Heading);

            // These subscriptions on the stored modalWindow are the ones Dispose removes.
            this.modalWindow.OKClicked += new EventHandler<ModalWindowButtonClickEventArgs>(SetSendTaskBodyFullScreenPage_OKClicked);
            this.modalWindow.CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(SetSendTaskBodyFullScreenPage_CancelClicked);

            this.modalWindow.ShowButton(ModalWindowButtonTypes.OK);
            this.modalWindow.ShowButton(ModalWindowButtonTypes.Cancel);
            this.modalWindow.Show();
        }

        /// <summary>
        /// Cancel does nothing, so this page keeps the body it had before the full-screen window
        /// opened.
        /// </summary>
        private void SetSendTaskBodyFullScreenPage_CancelClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
        }

        private void SetSendTaskBodyFullScreenPage_OKClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            // Restores the normal info bar text (the copy showed the expanded text), then rereads
            // EventItem and reapplies the toolbar state.
            InfoBarContent = ExchangeWizardResources.pageSetSendTaskBody_InfoBarContent;

            LoadData();

            SetBodyFormatting(EventItem.BodyAsHtml);
        }

        #endregion

        #region Private Methods

        void SelectHtmlTemplateClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openTemplate = new OpenFileDialog();
            openTemplate.Filter = "HTML Files|*.htm;*.html";
            openTemplate.Multiselect = false;

            // If the dialog is cancelled, the body and the template flag are left as they were.
            if (openTemplate.ShowDialog() == true)
            {
                // Disposing the reader also closes the stream from OpenFile.
                using (TextReader tr = new StreamReader(openTemplate.OpenFile()))
                {
                    // The whole file becomes a single value part, replacing whatever the body
                    // held.
                    txtBody.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(tr.ReadToEnd()) });
                }

                _hasTemplateLoaded = true;
                labelPreview.Visibility = Visibility.Visible;
                // With a template loaded, this enables the template controls and disables text
                // formatting.
                SetBodyFormatting(true);
            }
        }

        void ClearHtmlTemplateClick(object sender, RoutedEventArgs e)
        {
            // Replaces the body with a single empty value part and makes the box editable again
            // before re-enabling the formatting controls.
            txtBody.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart() });
            txtBody.IsReadOnly = false;
            _hasTemplateLoaded = false;
            labelPreview.Visibility = Visibility.Collapsed;
            SetBodyFormatting(true);
        }

        void PreviewHtmlClick(object sender, RoutedEventArgs e)
        {
            // Previews the current SolriVo of the box rather than the saved event body.
            using (PreviewMessage preview = new PreviewMessage(txtBody.SolriVo))
                preview.ShowDialog();
        }

        void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Shows the same preview as the toolbar's preview button.
            using (PreviewMessage preview = new PreviewMessage(txtBody.SolriVo))
                preview.ShowDialog();
        }
        #endregion

       #region Dispose Members

        /// <summary>
        /// Fields are nulled after disposal, so a second call skips them; removing a new delegate
        /// works because delegates compare equal when their target and method match.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_toolBar != null)
                {
                    _toolBar.Dispose();
                    _toolBar = null;
                }

                if (txtBody != null)
                {
                    txtBody.Dispose();
                    txtBody = null;
                }

                if (_setSendTaskBodyPage != null)
                {
                    _setSendTaskBodyPage.Dispose();
                    _setSendTaskBodyPage = null;
                }

                if (radSetSendTaskBodyPage_Html != null)
                {
                    radSetSendTaskBodyPage_Html.Click -= new RoutedEventHandler(radSetSendTaskBodyPage_Html_Click);
                }

                if (radSetSendTaskBodyPage_PlainText != null)
                {
                    radSetSendTaskBodyPage_PlainText.Click -= new RoutedEventHandler(radSetSendTaskBodyPage_PlainText_Click);
                }

                if (this.modalWindow != null)
                {
                    this.modalWindow.OKClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(SetSendTaskBodyFullScreenPage_OKClicked);
                    this.modalWindow.CancelClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(SetSendTaskBodyFullScreenPage_CancelClicked);
                }            

            }

            base.Dispose(disposing);
        }

        #endregion
    }
}

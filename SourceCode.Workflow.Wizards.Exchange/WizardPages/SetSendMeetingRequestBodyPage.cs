/*
 * Lets the user write a meeting request body as rich HTML, as plain text, or as an HTML template
 * read from a file. InitializeData moves the event item into the txtBody editor and sets up the
 * toolbar, and SaveData writes the editor back to the event item. The _hasTemplateLoaded flag is
 * shared by these steps: it decides whether the body travels through the editor's HTML or its
 * SolriVo property, and which toolbar controls are enabled. The full-screen image saves the page,
 * then opens a second instance of this page on the same ExchangeEvent in a modal window. When that
 * window's OK is clicked, this page reloads from the event item.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;

using SourceCode.Framework;
using SourceCode.Workflow.Wizards.Exchange.Resources;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Exchange;
using System.Drawing;

using SourceCode.Workflow.Wizards.Notification;
using SourceCode.Workflow.Wizards.Exchange;
using Convert = System.Convert;

using System.Drawing.Imaging;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.SharePoint.Common;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// Interaction logic for SetSendMeetingRequestBodyPage.xaml
	/// </summary>
	public partial class SetSendMeetingRequestBodyPage : SendMeetingRequestPage
	{
		/// <summary>
		/// The second instance shown in the modal full-screen window; it is kept here so Dispose
		/// can release it.
		/// </summary>
		private SetSendMeetingRequestBodyPage _setSendMeetingRequestBodyPage;
		private FormattingToolbar _toolBar = null;
		private IModalWindow modalWindow;
        /// <summary>
        /// True once the body is an HTML template, either loaded from a file or read back through
        /// EventItem.IsHtmlTemplate. It is set to false again only by ClearHtmlTemplateClick or by
        /// LoadData.
        /// </summary>
        private bool _hasTemplateLoaded;

		/// <summary>
		/// SetSendMeetingRequestBodyPage Constructor
		/// </summary>
		/// <param name="exEvent"></param>
		public SetSendMeetingRequestBodyPage(ExchangeEvent exEvent)
			: base(exEvent)
		{
			PageHelpIndex = "62009";
			InitializeComponent();
			radSetSendMeetingRequestBodyPage_Html.Click += new RoutedEventHandler(radSetSendMeetingRequestBodyPage_Html_Click);
			radSetSendMeetingRequestBodyPage_PlainText.Click += new RoutedEventHandler(radSetSendMeetingRequestBodyPage_PlainText_Click);
		}

		public override void InitializeData()
		{
			base.InitializeData();

			// LoadData has to run first, because it sets _hasTemplateLoaded, which
			// SetBodyFormatting reads.
			LoadData();
			// This creates _toolBar, which SetBodyFormatting dereferences without a null check, so
			// it must come before the next line.
			InitializeK2Resources();
			SetBodyFormatting(this.EventItem.BodyAsHtml);
		}

		public override void SaveData()
		{
			base.SaveData();
			this.EventItem.BodyAsHtml = radSetSendMeetingRequestBodyPage_Html.IsChecked.Value;
			this.EventItem.IsHtmlTemplate=this._hasTemplateLoaded;
			// An HTML body typed in the rich editor is saved from HTML; a loaded template or a
			// plain-text body is saved from SolriVo. LoadData reads it back by the same rule, so
			// the two methods must stay in step.
			if (this.EventItem.BodyAsHtml && !this._hasTemplateLoaded)
			{
				this.EventItem.Body = this.txtBody.HTML;
			}
			else
			{
				this.EventItem.Body = this.txtBody.SolriVo;
			}
		}

		protected override bool OnActivate()
		{
			this.txtBody.FieldPartFilter = null;
			return base.OnActivate();
		}

		private void InitializeK2Resources()
		{
			this.imgFullScreen.Source = CommonMethods.CreateBitmapFromSource(ExchangeWizardResources.FullScreenImage, ImageFormat.Png);

			this.txbPreviewMessage.Text = ExchangeWizardResources.txbPreviewMessage;

			this.txtBody.ContextBrowserButton = this.btnBodyContextBrowser;
			this.txtBody.VerticalContentAlignment = VerticalAlignment.Top;
			this.txtBody.CollapseRequiredVisualSpace = true;
			this.txtBody.AcceptsReturn = true;

			// The toolbar works on txtBody; its template select, clear and preview buttons are
			// handled by the methods further down.
			this._toolBar = new FormattingToolbar(this.txtBody);
			this._toolBar.SelectHtmlTemplateClick += new EventHandler<RoutedEventArgs>(SelectHtmlTemplateClick);
			this._toolBar.ClearHtmlTemplateClick += new EventHandler<RoutedEventArgs>(ClearHtmlTemplateClick);
			this._toolBar.PreviewHtmlClick += new EventHandler<RoutedEventArgs>(PreviewHtmlClick);
			this._toolBar.Margin = new Thickness(0, 0, 30, 0);
			this._toolBar.SelectionControlsHeight = 20;

			this.grdToolBar.Children.Add(this._toolBar);
			
			Shared.AddContextService(this.txtBody, this.Wizard);

        }

		private bool LoadData()
		{
			// Any exception while filling the controls is swallowed and reported only as false, so
			// the controls may be left partly filled.
			bool loadDataValid = true;
			try
			{
                this._hasTemplateLoaded = this.EventItem.IsHtmlTemplate;

				//if the user chose to send an HTML Body and we don't have a template we use the Rich Text Editor
                //otherwise we use the simple text box control for plain text input
                if (EventItem.BodyAsHtml && !this._hasTemplateLoaded)
                {
                    txtBody.HTML = EventItem.Body.Clone<SolriVo>();
                }
                else
                {
                    txtBody.SolriVo = EventItem.Body;
                }
     
				this.radSetSendMeetingRequestBodyPage_Html.IsChecked = this.EventItem.BodyAsHtml;
				this.radSetSendMeetingRequestBodyPage_PlainText.IsChecked = !this.EventItem.BodyAsHtml;
                // The preview label is shown only when the body is both HTML and a template.
                this.labelPreview.Visibility = this._hasTemplateLoaded && this.EventItem.BodyAsHtml ? Visibility.Visible : Visibility.Collapsed;
			}
			catch(Exception) 
			{
				loadDataValid = false;
			}
			return loadDataValid;
		}

		/// <summary>
		/// The true state means that the rich text Editor is the editor
		/// </summary>
		/// <param name="state"></param>
		private void SetBodyFormatting(bool state)
		{
			// Worked cases: with state false, the toolbar and all its controls are off. With state
			// true and a template, only the template controls are on, so formatting is off. With
			// state true and no template, the formatting controls are on and the template controls
			// are off.
			this._toolBar.IsEnabled = state;
            this._toolBar.SetFormattingControlsState(state && !_hasTemplateLoaded); 
            this._toolBar.SetHtmlTemplateControlsState(state && _hasTemplateLoaded);
            this.txtBody.EnableFormatting = state && !_hasTemplateLoaded;
		}

		/// <summary>
		/// Setting this to true hides the full-screen image. The modal copy therefore offers no
		/// further full-screen window.
		/// </summary>
		public bool FullScreen
		{
			set
			{
				if (this.imgFullScreen != null)
				{
					this.imgFullScreen.Visibility = value ? Visibility.Hidden : Visibility.Visible;
				}
			}
		}

		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
			// _toolBar is null until InitializeData has run, so a load before that point skips the
			// refresh.
			if (this._toolBar != null)
			{
				this._toolBar.Refresh();
			}
		}

		void radSetSendMeetingRequestBodyPage_PlainText_Click(object sender, RoutedEventArgs e)
		{
			if (radSetSendMeetingRequestBodyPage_PlainText.IsChecked == true)
			{
				// Switching to plain text strips the HTML formatting from the editor but leaves
				// _hasTemplateLoaded as it was.
				this.txtBody.ClearHTMLFormatting();
				if (this._toolBar != null)
				{
					SetBodyFormatting(false);
				}
                labelPreview.Visibility = Visibility.Collapsed;

			}
		}

		

		void radSetSendMeetingRequestBodyPage_Html_Click(object sender, RoutedEventArgs e)
		{
			if (radSetSendMeetingRequestBodyPage_Html.IsChecked.Value)
			{
				if (this._toolBar != null)
				{
					SetBodyFormatting(true);
				}
				this.txtBody.EnableFormatting = true;
                this.labelPreview.Visibility = this._hasTemplateLoaded ? Visibility.Visible : Visibility.Hidden;

			}
		}

		private void imgFullScreen_MouseEnter(object sender, MouseEventArgs e)
		{
			this.imgFullScreen.Cursor = System.Windows.Input.Cursors.Hand;
		}

		private void imgFullScreen_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Saving first writes the current edits into the shared ExchangeEvent, so the modal
			// copy starts from them.
			SaveData();
			this._setSendMeetingRequestBodyPage = new SetSendMeetingRequestBodyPage(this.ExchangeEvent);
			this._setSendMeetingRequestBodyPage.InfoBarContent = ExchangeWizardResources.pageSetSendMeetingRequestBody_InfoBarContentExpanded;
			this._setSendMeetingRequestBodyPage.FullScreen = true;
			this._setSendMeetingRequestBodyPage.Width = 750;
			this._setSendMeetingRequestBodyPage.Height = 550;

            // The 750 by 550 page size is converted to whole numbers for the host's
            // System.Drawing.Size.
            modalWindow = this.Wizard.Host.ShowModalWindow(new IWizardPage[] { this._setSendMeetingRequestBodyPage }, new System.Drawing.Size(Convert.ToInt32(this._setSendMeetingRequestBodyPage.Width),
                                                                    Convert.ToInt32(this._setSendMeetingRequestBodyPage.Height)), false);
			this.modalWindow.SetTitle(ExchangeWizardResources.labelWizard_Heading);

			// OK reloads this page from the event item, which picks up whatever the modal copy
			// wrote into it. Cancel leaves this page as it was.
			this.modalWindow.OKClicked += new EventHandler<ModalWindowButtonClickEventArgs>(SetSendMeetingRequestBodyFullScreenPage_OKClicked);
            this.modalWindow.CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(SetSendMeetingRequestBodyFullScreenPage_CancelClicked);

			this.modalWindow.ShowButton(ModalWindowButtonTypes.Cancel);
			this.modalWindow.ShowButton(ModalWindowButtonTypes.OK);
            this.modalWindow.Show();
		}

        void SetSendMeetingRequestBodyFullScreenPage_CancelClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
        }

        /// <summary>
        /// This follows the same order as InitializeData: first LoadData, then SetBodyFormatting,
        /// which needs the refreshed _hasTemplateLoaded.
        /// </summary>
        void SetSendMeetingRequestBodyFullScreenPage_OKClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            this.InfoBarContent = ExchangeWizardResources.pageSetSendMeetingRequestBody_InfoBarContent;
            LoadData();
            SetBodyFormatting(this.EventItem.BodyAsHtml);
        }

		void SelectHtmlTemplateClick(object sender, RoutedEventArgs e)
		{
			// Only a single .htm or .html file can be chosen.
			OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "HTML Files|*.htm;*.html", Multiselect = false };

            //open the dialog
			bool? result = openFileDialog.ShowDialog();

			//if they selected a file and didn't cancel
			if (result.GetValueOrDefault())
			{
				var outStream = openFileDialog.OpenFile();
				// Disposing the StreamReader also closes the stream returned by OpenFile.
				using (TextReader tr = new StreamReader(outStream))
				{
					// The whole file text becomes one ValueTypePart and replaces any existing
					// body.
					this.txtBody.SolriVo = new SolriVo(new ValueTypePart(tr.ReadToEnd()));
				}
                // From here the body counts as a template: it is saved from SolriVo, and the
                // rich-text formatting stays off.
                this._hasTemplateLoaded = true;
                this.labelPreview.Visibility = Visibility.Visible; 

                // Because the flag is now true, this call turns on only the template controls and
                // keeps rich-text formatting off.
                SetBodyFormatting(true);
			}
		}

        /// <summary>
        /// Empties the body, makes the editor writable again and returns it to normal rich-HTML
        /// editing with the formatting controls on.
        /// </summary>
        void ClearHtmlTemplateClick(object sender, RoutedEventArgs e)
        {
            this.txtBody.SolriVo = new SolriVo(new ValueTypePart());
            this.txtBody.IsReadOnly = false;
            this._hasTemplateLoaded = false;
            this.labelPreview.Visibility = Visibility.Collapsed;
            SetBodyFormatting(true);
        }

        void PreviewHtmlClick(object sender, RoutedEventArgs e)
        {
			// The preview is built from SolriVo, where a template body is held, and is disposed
			// once its dialog closes.
			using (var preview = new PreviewMessage(this.txtBody.SolriVo))
            {
                preview.ShowDialog();
            }
        }

        void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
			// Shows the same preview as PreviewHtmlClick, this time from the hyperlink.
			using (var preview = new PreviewMessage(this.txtBody.SolriVo))
            {
                preview.ShowDialog();
            }
        }




		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// This releases the toolbar, the editor and the modal copy. It also detaches the
			// handlers so the radio buttons and the modal window stop referencing this page.
			if (disposing)
			{
				if (this._toolBar != null)
				{
					this._toolBar.Dispose();
					this._toolBar = null;
				}
				if (this.txtBody != null)
				{
					this.txtBody.Dispose();
					this.txtBody = null;
				}
				if (this._setSendMeetingRequestBodyPage != null)
				{
					this._setSendMeetingRequestBodyPage.Dispose();
					this._setSendMeetingRequestBodyPage = null;
				}
				if (this.radSetSendMeetingRequestBodyPage_Html != null)
				{
					this.radSetSendMeetingRequestBodyPage_Html.Click -= radSetSendMeetingRequestBodyPage_Html_Click;
				}
				if (this.radSetSendMeetingRequestBodyPage_PlainText != null)
				{
					this.radSetSendMeetingRequestBodyPage_PlainText.Click -= radSetSendMeetingRequestBodyPage_PlainText_Click;
				}
				if (this.modalWindow != null)
				{
					this.modalWindow.OKClicked -= SetSendMeetingRequestBodyFullScreenPage_OKClicked;
					this.modalWindow.CancelClicked -= SetSendMeetingRequestBodyFullScreenPage_CancelClicked;
				}
			}
			// The base class is disposed last, after this page's own resources are released.
			base.Dispose(disposing);
		}
	}
}

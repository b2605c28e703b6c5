/*
 * Chooses where the updated document is written: a local or network path, a SharePoint document
 * library, or an item reference. InitializeData fills the location combo and selects the stored
 * OutputLocationType. Changing the selection binds each data control whose Item property type is
 * an interface of the current event item and hides the rest. It also resizes grid rows to show the
 * chosen location's fields. OnActivate seeds empty SharePoint output fields from the source ones,
 * and SaveData writes the selected type back to the item.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    // Interaction logic for UpdateContentControlOutputPage.xaml
    public partial class UpdateContentControlOutputPage
    {
        const string pageHelpIndex = "67012";

        public UpdateContentControlOutputPage() : base(new SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent())
        {
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateContentControlOutputPage(SourceCode.Workflow.Design.WordDocuments.WordDocumentsEvent wdEvent)
            : base(wdEvent)
        {
            InitializeComponent();

            // setup the help index locator key
            PageHelpIndex = pageHelpIndex;
        }

        public UpdateDocContentControlEventItem EventItem
        {
            // Read from the shared WordDocumentsEvent each time; SaveData writes this item and the
            // selection handler pushes it into the data controls.
            get { return WordDocumentsEvent.GetCurrentEventItem<UpdateDocContentControlEventItem>(); }
        }

        public override void InitializeData()
        {
            // Each entry pairs display text with its DocumentLocationType. SaveData and the
            // selection handler cast SelectedValue to DocumentLocationType, so the combo's
            // selected value must be the Type member.
            this.comboLocatedAt.ItemsSource = new[]{
                    new {Display = WordDocumentsResource.strDocumentLocationTypeLocalOrNetwork, Type = DocumentLocationType.LocalOrNetwork},
                    new {Display = WordDocumentsResource.strDocumentLocationTypeSharePointDocumentLibrary, Type = DocumentLocationType.SharePointDocumentLibrary},
                    new {Display = WordDocumentsResource.strDocumnetLocationTypeItemReference, Type = DocumentLocationType.ItemReference}};

            // Setting Text selects the entry with that display string; any location type not
            // listed falls back to LocalOrNetwork.
            switch (EventItem.OutputLocationType)
            {
                case DocumentLocationType.LocalOrNetwork:
                    this.comboLocatedAt.Text = WordDocumentsResource.strDocumentLocationTypeLocalOrNetwork;
                    break;
                case DocumentLocationType.SharePointDocumentLibrary:
                    this.comboLocatedAt.Text = WordDocumentsResource.strDocumentLocationTypeSharePointDocumentLibrary;
                    break;
                case DocumentLocationType.ItemReference:
                    this.comboLocatedAt.Text = WordDocumentsResource.strDocumnetLocationTypeItemReference;
                    break;
                default:
                    this.comboLocatedAt.Text = WordDocumentsResource.strDocumentLocationTypeLocalOrNetwork;
                    break;
            }

            this.docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;

            base.InitializeData();
        }

        public override void SaveData()
        {
            // Unboxing cast: if no entry is selected, SelectedValue is null and this throws.
            EventItem.OutputLocationType = (DocumentLocationType)this.comboLocatedAt.SelectedValue;

            base.SaveData();
        }

        protected override bool OnActivate()
        {
            // if we are dealing with a Dest list item 
            // setup some default output control folders from the source control folder
            if (EventItem is UpdateDocContentControlSharePointEventItem)
            {
                // Each field is copied into the control only where the item's output value is
                // empty, so a saved output location is kept. For example, an empty
                // OutputLibraryName with SourceLibraryName "Docs" makes the control show "Docs".
                if (!((UpdateDocContentControlSharePointEventItem)EventItem).OutputSharePointUrl.IsNotEmpty())
                    this.docLibControl.SharePointUrl = ((UpdateDocContentControlSharePointEventItem)EventItem).SourceSharePointUrl;

                if (!((UpdateDocContentControlSharePointEventItem)EventItem).OutputLibraryName.IsNotEmpty())
                    this.docLibControl.LibraryName = ((UpdateDocContentControlSharePointEventItem)EventItem).SourceLibraryName;

                if (!((UpdateDocContentControlSharePointEventItem)EventItem).OutputFolder.IsNotEmpty())
                    this.docLibControl.FolderName = ((UpdateDocContentControlSharePointEventItem)EventItem).SourceFolderName;
            }
                
            return base.OnActivate();
        }

        private void lblSetupDesignTimeValues_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.docLibControl.OpenDesignTimeValues();
        }

        private void comboLocatedAt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // look through the available data controls and intialize the one requested
            if (EventItem != null)
            {
                // Collapses every data control first so only those matched below end up visible.
                GetDataControls().ToList().ForEach(c=> ((UserControl)c).Visibility = Visibility.Collapsed);
            }

            // init the location
            Type[] i = EventItem.GetType().GetInterfaces();
            // Data controls are matched by property name: a property called Item decides whether
            // the control applies, and the property called EventItem receives the item.
            Func<System.Reflection.PropertyInfo, bool> itemPropSelector = p => p.Name == "Item";
            Func<System.Reflection.PropertyInfo, bool> itemValueSelector = p => p.Name == "EventItem";

            foreach (IDataControl dcontrol in this.GetDataControls())
            {
                var pinfos = dcontrol.GetType().GetProperties();
                // A control applies only if its Item property's declared type is one of the
                // interfaces the item's runtime class implements. If the item implements interface
                // X and a control's Item is of type X, that control is bound, shown and
                // initialized.
                if (pinfos.Any(itemPropSelector) && i.Contains(pinfos.First(itemPropSelector).PropertyType))
                {
                    // First throws if a matching control has no EventItem property. The value is
                    // set before InitializeData so the control initializes from this item.
                    pinfos.First(itemValueSelector).SetValue(dcontrol, EventItem, null);
                    ((UserControl)dcontrol).Visibility = Visibility.Visible;
                    dcontrol.InitializeData();
                }
                else
                {
                    // hide unused
                    ((UserControl)dcontrol).Visibility = Visibility.Collapsed;
                }
            }
            
            // A row height of 0 hides a grid row and Auto sizes it to its content. The label uses
            // Hidden, which keeps its layout space, unlike Collapsed. With no default case, other
            // values leave the layout as it was.
            switch ((DocumentLocationType)this.comboLocatedAt.SelectedValue)
            {
                case DocumentLocationType.LocalOrNetwork:
                    // locPathControl is not changed in this case, so it keeps whatever visibility
                    // it already has.
                    this.ReferenceRow.Height = new GridLength(0);
                    this.NetworkRow.Height = new GridLength(1, GridUnitType.Auto);
                    this.docLibControl.Visibility = Visibility.Collapsed;
                    this.itemRefField.Visibility = Visibility.Collapsed;
                    this.lblSetupDesignTimeValues.Visibility = Visibility.Hidden;
                    break;
                case DocumentLocationType.SharePointDocumentLibrary:
                    this.ReferenceRow.Height = new GridLength(0);
                    this.NetworkRow.Height = new GridLength(0);
                    this.docLibControl.Visibility = Visibility.Visible;
                    this.itemRefField.Visibility = Visibility.Collapsed;
                    this.locPathControl.Visibility = Visibility.Collapsed;

                    // since this is SharePoint and we support metadata, make the document library control do its data control stuff
                    this.docLibControl.DesignTimeValuesLabel = lblSetupDesignTimeValues;
                    // The label is reassigned just before this call, so it is already set when
                    // SetDesignTimeEditValue runs.
                    this.docLibControl.SetDesignTimeEditValue();
                    break;
                case DocumentLocationType.ItemReference:
                    this.ReferenceRow.Height = new GridLength(1, GridUnitType.Auto);
                    this.NetworkRow.Height = new GridLength(0);
                    this.docLibControl.Visibility = Visibility.Collapsed;
                    this.locPathControl.Visibility = Visibility.Collapsed;
                    this.lblSetupDesignTimeValues.Visibility = Visibility.Hidden;
                    break;
            }
        }
    }
}

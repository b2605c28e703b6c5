/*
 * These wizard controls move source-location settings between their input fields and the event
 * item. Each reads the item through an interface cast, loads the inputs in InitializeData when the
 * cast succeeds, and writes them back in SaveData. They cover a SharePoint library location, a
 * network path, an item reference field and free text, and most of them then pass on to the base
 * implementation.
 */
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Wizards.WordDocuments.Resources;

namespace SourceCode.Workflow.Wizards.WordDocuments.Controls
{
    public class SourceDocumentLibraryControl : DocumentLibraryControl
    {
        public SourceDocumentLibraryControl()
        {
            // On the source side the content type is hidden, and the file name is shown but
            // optional.
            ShowContentType = false;
            ShowFileName = true;
            FileNameRequired = false;
        }

        public IItemSharePointFields Item
        {
            get { return EventItem as IItemSharePointFields; }
        }

        public override void SaveData()
        {
            // SaveData relies on the event item implementing IItemSharePointFields, whereas
            // InitializeData skips loading when the cast gives null.
            Item.SourceSharePointUrl = SharePointUrl;
            Item.SourceLibraryName = LibraryName;
            Item.SourceFolderName = FolderName;
            Item.SourceFileName = FileName;
            base.SaveData();
        }

        public override void InitializeData()
        {
            if (Item != null)
            {
                SharePointUrl = Item.SourceSharePointUrl;
                LibraryName = Item.SourceLibraryName;
                FolderName = Item.SourceFolderName;
                FileName = Item.SourceFileName;
                // This runs after all four values are assigned, so it works from the loaded
                // location.
                SetDesignTimeEditValue();
            }
            base.InitializeData();
        }
    }

    public class SourceLocationPathControl : LocationPathControl
    {
        public SourceLocationPathControl()
        {
            FileNameRequired = false;  
        }

        public IItemLocation Item
        {
            get { return EventItem as IItemLocation; }
        }

        /// <summary>
        /// Both SolriVo values are stored as they stand, including any empty fields.
        /// </summary>
        public override void SaveData()
        {
            Item.SourceLocationPath = txtLocationPath.SolriVo;
            Item.SourceFileName = txtNetworkFileName.SolriVo;
            base.SaveData();
        }

        public override void InitializeData()
        {
            // Item is null when the event item does not implement IItemLocation, and the text
            // boxes then keep their current values.
            if(Item!=null)
            {
                txtLocationPath.SolriVo = Item.SourceLocationPath;
                txtNetworkFileName.SolriVo = Item.SourceFileName;
            }
            base.InitializeData();
        }
    }

    public class SourceReferenceControl : ReferenceControl
    {
        public IItemReferenceField Item
        {
            get { return EventItem as IItemReferenceField; }
        }

        public override void InitializeData()
        {
            if (Item != null)
            {
                txtItemReferenceField.SolriVo = Item.SourceItemReferenceField;
            }
        }

        public override void SaveData()
        {
            // The control saves only when IsXmlField reports true; otherwise the stored reference
            // field keeps its earlier value. Neither method in this class calls the base
            // implementation.
            if (IsXmlField())
            {
                Item.SourceItemReferenceField = txtItemReferenceField.SolriVo;
            }
        }
    }

    /// <summary>
    /// Interaction logic for TextControl.xaml
    /// </summary>
    public partial class TextControl : DataControl
    {
        public IItemText Item
        {
            get { return EventItem as IItemText; }
        }

        public TextControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SourceText keeps the SolriVo as entered, which may mix plain text with field parts.
        /// </summary>
        public override void SaveData()
        {
            Item.SourceText = txtText.SolriVo;
            base.SaveData();
        }

        public override void InitializeData()
        {
            if (Item != null)
            {
                txtText.SolriVo = Item.SourceText;
            }
            base.InitializeData();
        }
    }
}

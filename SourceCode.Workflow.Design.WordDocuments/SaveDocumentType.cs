/*
 * Describes one output format a Word document can be saved as, with a key name, a localized
 * display name, a file extension and a localized description. Each property setter goes through
 * the base class change notification. The same name constants are reused as keys when the object
 * is written to and read from serialized content. GetSaveDocumentTypes supplies the fixed set of
 * formats to choose from.
 */
using System.Collections.Generic;
using SourceCode.Framework;
using S = SourceCode.Workflow.Design.WordDocuments.Resources.Resource;

namespace SourceCode.Workflow.Design.WordDocuments
{
    public class SaveDocumentType : PersistableObject
    {
        //Properties
        private string _name;
        private string _displayName;
        private string _extension;
        private string _description;

        //Property Strings
        public const string strName = "Name";
        /// <summary>
        /// Each constant is both the name raised on property change and the key used in OnSave and
        /// OnLoad, so renaming one changes the stored key and content saved under the old key will
        /// no longer load into that property.
        /// </summary>
        public const string strDisplayName = "DisplayName";
        public const string strExtension = "Extension";
        public const string strDescription = "Description";

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveDocumentType"/> class.
        /// </summary>
        public SaveDocumentType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveDocumentType"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="displayname">The displayname.</param>
        /// <param name="extension">    The extension.</param>
        public SaveDocumentType( string name, string displayname, string extension )
            : this( name, displayname, extension, string.Empty )
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveDocumentType"/> class.
        /// </summary>
        /// <param name="name">        The name.</param>
        /// <param name="displayName"> The display.</param>
        /// <param name="extension">   The extension.</param>
        /// <param name="description"> The description.</param>
        public SaveDocumentType( string name, string displayName, string extension, string description )
        {
            // The properties are assigned rather than the fields, so every value passes through
            // its setter and change notification even during construction; the three-argument
            // constructor arrives here with an empty description.
            this.Name = name;
            this.DisplayName = displayName;
            this.Description = description;
            this.Extension = extension;
        }

        /// <summary>
        /// Like the other three properties, the setter hands the backing field by reference to
        /// OnNotifyPropertyChanged together with its name constant, instead of assigning the field
        /// directly.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { OnNotifyPropertyChanged( strName, ref _name, value ); }
        }


        public string DisplayName
        {
            get { return _displayName; }
            set { OnNotifyPropertyChanged( strDisplayName, ref _displayName, value ); }
        }

        public string Extension
        {
            get { return _extension; }
            set { OnNotifyPropertyChanged( strExtension, ref _extension, value ); }
        }


        public string Description
        {
            get { return _description; }
            set { OnNotifyPropertyChanged( strDescription, ref _description, value ); }
        }

        /// <summary>
        /// Returns null, so this object reports no contained list of child objects to the base
        /// class.
        /// </summary>
        protected override System.Collections.IEnumerable ContainedList
        {
            get { return null; }
        }

        /// <summary>
        /// Writes the backing fields directly under the name constants, then lets the base class
        /// add its own data.
        /// </summary>
        protected override void OnSave( ISerializationInfo content )
        {
            content.SetProperty( strName, _name );
            content.SetProperty( strDisplayName, _displayName );
            content.SetProperty( strExtension, _extension );
            content.SetProperty( strDescription, _description );
            base.OnSave( content );
        }

        /// <summary>
        /// Reads each value back through the public setters, so loading raises the same change
        /// notifications as editing would, and base.OnLoad runs after the four properties are set.
        /// </summary>
        protected override void OnLoad( ISerializationInfo content )
        {
            Name = content.GetPropertyAsString( strName );
            DisplayName = content.GetPropertyAsString( strDisplayName );
            Extension = content.GetPropertyAsString( strExtension );
            Description = content.GetPropertyAsString( strDescription );
            base.OnLoad( content );
        }

        /// <summary>
        /// Starts from the base class copy and then copies the four strings onto it. The result is
        /// returned with the as operator, so asking for a T that a SaveDocumentType cannot be
        /// converted to gives null rather than an exception.
        /// </summary>
        public override T Clone<T>()
        {
            SaveDocumentType savedoc = base.Clone<SaveDocumentType>();
            savedoc.Name = this.Name;
            savedoc.DisplayName = this.DisplayName;
            savedoc.Extension = this.Extension;
            savedoc.Description = this.Description;
            return savedoc as T;
        }

        /// <summary>
        /// Gets the save document types.
        /// </summary>
        public static List<SaveDocumentType> GetSaveDocumentTypes()
        {
            // Builds a new list of eleven formats on every call, so a caller can change or reorder
            // its list without affecting other callers. The first argument is the fixed key name,
            // while the display name and description come from resources. Extensions carry no
            // leading dot and keep the casing written here.
            return new List<SaveDocumentType>()
            {
                new SaveDocumentType("PDF", S.docTypePDFName, "pdf" , S.docTypePDFDescription),
                new SaveDocumentType("XPS", S.docTypeXPSName, "xps", S.docTypeXPSDescription),
                new SaveDocumentType("Document", S.docTypeDOCXName, "docx", S.docTypeDOCXDescription ),
                new SaveDocumentType("DocumentMacroEnabled", S.docTypeDOCMName , "docm", S.docTypeDOCMDescription ),
                new SaveDocumentType("Document97", S.docTypeDOCName , "doc", S.docTypeDOCDescritption ),
                new SaveDocumentType("Template",S.docTypeDOTXName, "dotx", S.docTypeDOTXDescription),
                new SaveDocumentType("TemplateMacroEnabled", S.docTypeDOTMName, "dotm", S.docTypeDOTMDescription),
                new SaveDocumentType("Template97" , S.docTypeDOTName, "dot", S.docTypeDOTDescription ),
                new SaveDocumentType("MHTML", S.docTypeMHTMLName, "mhtml", S.docTypeMHTMLDescription ),
                new SaveDocumentType("RTF", S.docTypeRTFName, "RTF", S.docTypeRTFDescription),
                new SaveDocumentType("XML", S.docTypeWordXMLName, "xml", S.docTypeWordXMLDescription)
            };
        }//End:GetSaveDocumentTypes
    }
}

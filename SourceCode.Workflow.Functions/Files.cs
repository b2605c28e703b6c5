using System;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using System.Text;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Common.Authentication;
using SourceCode.Workflow.Common.Encoding;
using SourceCode.Framework;
using System.Runtime.InteropServices;
using System.IO;

namespace SourceCode.Workflow.Functions
{
    /// <summary>
    /// Holds only static functions and no instance state, so calls do not depend on each other and
    /// need no order.
    /// </summary>
    [Category("SourceCode.Workflow.Functions.Resources", "CategoryFiles", typeof(Files))]
    public class Files
    {
        /// <summary>
        /// These names form the element tree that every method emits, so changing one changes the
        /// XML contract for every consumer that parses the output.
        /// </summary>
        private static string RootItemElementName = "files";
        private static string FileItemElementName = "file";
        private static string FileNameElementName = "name";
        private static string EncodingAttributeName = "encoding";
        private static string FileContentElementName = "content";

        [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromLocation", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationDescription", typeof(Files))]
        [ExcludeFromK2Designer]
        [FileFunctions]
        [SourceCode.Framework.Design.K2Icon(typeof(Files), "Icons.GetFile_FileFriendlyName16.png")]
        public static string GetFileFromLocationV2(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationFileName", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationFileNameDescription", typeof(Files))]
            System.String Filename,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationLocation", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationLocationDescription", typeof(Files))]
            System.String Location)
        {
            // Constructing the Uri validates Location and throws on a relative path. A local drive
            // path parses as a file URI with no host, which counts as loopback and is rejected
            // here. A UNC share path carries a host and passes.
            Uri uri = new Uri(Location); //validate the uri
            if (uri.IsLoopback)
            {
                throw new ApplicationException(Resources.ErrorLocationFileNotSupported);
            }

            // The tree is built before the file is opened, so a failure to open or read the file
            // throws before any XML is returned.
            XElement rootItemElement = new XElement(RootItemElementName);

            //Add <file>
            XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "Base64"));
            rootItemElement.Add(fileItemElement);

            //Add <name>
            XElement fileNameElement = new XElement(FileNameElementName, Filename);
            fileItemElement.Add(fileNameElement);

            //Add <content>
            XElement fileContentElement = new XElement(FileContentElementName);
            fileItemElement.Add(fileContentElement);


            // Location is opened as a file system path, not fetched as a URI. The whole file is
            // read into one array of its exact length, so the int cast limits this to files under
            // 2 GB.
            using (FileStream fs = new FileStream(Location, FileMode.Open, FileAccess.Read))
            {
                byte[] fileBytes = new byte[fs.Length];
                fs.Read(fileBytes, 0, (int)fs.Length);

                // Base64 turns the raw bytes into text that can sit inside the XML. For example,
                // the 3-byte file "abc" gives "YWJj".
                fileContentElement.Value = Convert.ToBase64String(fileBytes);

                fs.Close();
            }

            // ToString serializes the tree with indentation and no XML declaration.
            return rootItemElement.ToString();
        }

        [ExcludeFromK2Designer]
        [FileFunctions]
        [Obsolete]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromLocation", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationDescription", typeof(Files))]
        [SourceCode.Framework.Design.K2Icon(typeof(Files), "Icons.GetFile_FileFriendlyName16.png")]
        public static string GetFileFromLocation(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationFileName", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationFileNameDescription", typeof(Files))]
            System.String Filename,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationLocation", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromLocationLocationDescription", typeof(Files))]
            System.String Location)
        {
            // Builds the same single-file output as GetFileFromLocationV2 but skips the Uri and
            // loopback check, so any path the process can open is read.
            XElement rootItemElement = new XElement(RootItemElementName);

            //Add <file>
            XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "Base64"));
            rootItemElement.Add(fileItemElement);

            //Add <name>
            XElement fileNameElement = new XElement(FileNameElementName, Filename);
            fileItemElement.Add(fileNameElement);

            //Add <content>
            XElement fileContentElement = new XElement(FileContentElementName);
            fileItemElement.Add(fileContentElement);


            // The whole file is read into memory in one call, so size is bounded by the int cast
            // and available memory.
            using (FileStream fs = new FileStream(Location, FileMode.Open, FileAccess.Read))
            {
                byte[] fileBytes = new byte[fs.Length];
                fs.Read(fileBytes, 0, (int)fs.Length);

                fileContentElement.Value = Convert.ToBase64String(fileBytes);

                fs.Close();
            }

            return rootItemElement.ToString();
        }

        [FileFunctions]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromContent", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromContentDescription", typeof(Files))]
        [SourceCode.Framework.Design.K2Icon(typeof(Files), "Icons.GetAttachmentContent16.png")]
        public static string GetFileFromContent(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromContentFilename", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromContentFilenameDescription", typeof(Files))]
            System.String Filename,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromContentContent", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromContentContentDescription", typeof(Files))]
            object Content)
        {
            // Content may be a string, byte array or string array. Strings that already decode as
            // Base64 are stored as-is, and everything else is encoded here.
            XElement rootItemElement = new XElement(RootItemElementName);

            //determine encoding
            bool isBase64 = false;
            // This is a probe: if DecodeBase64ToString returns without throwing, the string is
            // treated as already encoded. Any exception is swallowed and leaves isBase64 false.
            // Non-string content never sets the flag.
            try
            {
                if (Content is System.String)
                {
                    SourceCode.Workflow.Common.Encoding.Base64.DecodeBase64ToString(Content as System.String);
                    isBase64 = true;
                }
            }
            catch
            {
            }

            //Base64-encoded indicator attribute
            //Add <file>
            XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "Base64"));
            // The attribute is always "Base64" because every branch below stores Base64 text in
            // the content element.
            rootItemElement.Add(fileItemElement);

            //Add <name>
            XElement fileNameElement = new XElement(FileNameElementName, Filename);
            fileItemElement.Add(fileNameElement);

            //Add <content>
            XElement fileContentElement = new XElement(FileContentElementName);
            fileItemElement.Add(fileContentElement);

            if (isBase64)
            {
                // The string is copied unchanged, so already-encoded input is not encoded twice.
                fileContentElement.Value = Content as System.String;
            }
            else
            {
                System.String contentstring = System.String.Empty;

                if (Content is System.String)
                {
                    // A plain string that failed the Base64 probe is encoded through the shared
                    // helper rather than Convert, so the text-to-bytes step is whatever that
                    // helper uses.
                    contentstring = SourceCode.Workflow.Common.Encoding.Base64.EncodeStringToBase64(Content as System.String);
                }
                else if (Content is System.Byte[])
                {
                    // Raw bytes are encoded directly. For example, the bytes 0x01 0x02 give
                    // "AQI=".
                    contentstring = Convert.ToBase64String(Content as System.Byte[]);
                }
                else if (Content is System.String[])
                {
                    System.String[] contentarray = Content as System.String[];
                    // An empty array skips encoding, so contentstring stays empty and the content
                    // element is written empty.
                    if (contentarray.Length > 0)
                    {
                        foreach (System.String str in contentarray)
                        {
                            // Lines are joined with CRLF after each one. For example, { "a", "b" }
                            // becomes "a\r\nb\r\n", and the trailing pair is cut below, leaving
                            // "a\r\nb" before encoding.
                            contentstring = contentstring + str + "\r\n";
                        }

                        //Remove last \r\n
                        contentstring = Base64.EncodeStringToBase64(contentstring.Substring(0, contentstring.Length - 2));
                    }
                }
                else
                {
                    // Any other runtime type, such as an int, stops the call instead of producing
                    // an empty file entry.
                    throw new Exception("Invalid content specified in GetAttachmentFromContent inline function. Expected: System.String or System.Byte[], found: " + Content.GetType().FullName);
                }
                fileContentElement.Value = contentstring;
            }

            return rootItemElement.ToString();
        }

        [SourceCode.Framework.Design.K2Icon(typeof(Files), "Icons.GetAttachmentContent16.png")]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "ProcessAttachments", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "ProcessAttachmentsDescription", typeof(Files))]
        [FileFunctions]
        public static string GetProcessAttachments(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "ProcessAttachmentsContent", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "ProcessAttachmentsContentDescription", typeof(Files))]
            System.Object Content)
        {
            // A null is rejected before the type check, whose message reads Content.GetType().
            if (Content == null)
                throw new System.NullReferenceException("Content");
            if (!(Content is SourceCode.KO.WorkflowAttachments))
                throw new Exception(String.Format(Resources.exProcessAttachmentsInvalidContent, Content.GetType().FullName));


            SourceCode.KO.WorkflowAttachments cols = Content as SourceCode.KO.WorkflowAttachments;

            XElement rootItemElement = new XElement(RootItemElementName);

            // Each attachment becomes one file element in collection order. Attachments whose
            // GetFile returns null are left out, so the output can hold fewer files than the
            // collection.
            foreach (SourceCode.KO.WorkflowAttachment attachment in cols)
            {
                // The using block disposes every stream returned by GetFile, including ones that
                // are null-checked and skipped.
                using (System.IO.Stream attachmentStream = attachment.GetFile())
                {
                    if (attachmentStream != null)
                    {
                        //Add <file>
                        XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "Base64"));
                        rootItemElement.Add(fileItemElement);

                        //Add <name>
                        XElement fileNameElement = new XElement(FileNameElementName, attachment.FileName);
                        fileItemElement.Add(fileNameElement);

                        //Add <content>
                        XElement fileContentElement = new XElement(FileContentElementName);
                        fileItemElement.Add(fileContentElement);

                        // Bytes are taken through MemoryStream.ToArray, so this relies on GetFile
                        // handing back a MemoryStream.
                        System.String contentb64 = Convert.ToBase64String((attachmentStream as System.IO.MemoryStream).ToArray());

                        fileContentElement.Value = contentb64;
                    }
                }
            }

            return rootItemElement.ToString();
        }


        [ExcludeFromK2Designer]
        [FileFunctions]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "GetInfoPathAttachments", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetInfoPathAttachmentsDescription", typeof(Files))]
        [SourceCode.Framework.Design.K2Icon(typeof(Files), "Icons.GetInfopathDocument16.png")]
        public static string GetInfoPathAttachments(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetInfoPathAttachmentsDocumentXPath", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetInfoPathAttachmentsDocumentXPathDescription", typeof(Files))]
            object DocumentXPath)
        {
            // Input types other than byte[][] or byte[] fall through both branches and yield an
            // empty <files/> element.
            XElement rootItemElement = new XElement(RootItemElementName);

            if (DocumentXPath is byte[][])
            {
                // Each array in the jagged input is one packed InfoPath attachment. Name and
                // content are both unpacked from the same array, and the result gets its own file
                // element.
                foreach (byte[] X in (byte[][])DocumentXPath)
                {
                    XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "InfoPath"));
                    rootItemElement.Add(fileItemElement);

                    //Add <name>
                    XElement fileNameElement = new XElement(FileNameElementName, InfoPathAttachmentDecoder.GetAttachmentFileName(X));
                    fileItemElement.Add(fileNameElement);

                    //Add <content>
                    XElement fileContentElement = new XElement(FileContentElementName, Convert.ToBase64String(InfoPathAttachmentDecoder.GetAttachmentContent(X)));
                    fileItemElement.Add(fileContentElement);
                }
            }
            else if (DocumentXPath is byte[])
            {
                // A single packed attachment gives exactly one file element, built the same way as
                // in the loop above.
                XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "InfoPath"));
                rootItemElement.Add(fileItemElement);

                //Add <name>
                XElement fileNameElement = new XElement(FileNameElementName, InfoPathAttachmentDecoder.GetAttachmentFileName((byte[])DocumentXPath));
                fileItemElement.Add(fileNameElement);

                //Add <content>
                XElement fileContentElement = new XElement(FileContentElementName, Convert.ToBase64String(InfoPathAttachmentDecoder.GetAttachmentContent((byte[])DocumentXPath)));
                fileItemElement.Add(fileContentElement);
            }

            return rootItemElement.ToString();
        }


        [ExcludeFromK2Designer]
        [FileFunctions]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePoint", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointDescription", typeof(Files))]
        [SourceCode.Framework.Design.K2Icon(typeof(Files), "Icons.GetSharePointUrl16.png")]
        public static string GetFileFromSharePoint(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointSiteURL", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointSiteURLDescription", typeof(Files))]
            System.String SiteURL,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointLibraryName", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointLibraryNameDescription", typeof(Files))]
            System.String LibraryName,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointFolder", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointFolderDescription", typeof(Files)), Optional]
            System.String Folder,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointDocumentName", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointDocumentNameDescription", typeof(Files))]
            System.String DocumentName)
        {
            XElement rootItemElement = new XElement(RootItemElementName);

            // The Port app setting feeds a connection string to a host on localhost, which
            // ProxyCertification uses when preparing the SSL certificate for the web service call.
            String port = System.Configuration.ConfigurationManager.AppSettings["Port"];
            String connectionString = "Integrated=True;IsPrimaryLogin=True;Authenticate=True;EncryptedPassword=False;Host=localhost;Port=" + port;
            SourceCode.SharePoint.WebServices.K2SPFiles spFiles = new SourceCode.SharePoint.WebServices.K2SPFiles();
            ProxyCertification proxyCertification = new ProxyCertification(connectionString);
            ADCredentials credentials = new ADCredentials();
            // FormatSiteURL output has the _vti_bin path appended directly, so the formatted site
            // URL must end with a separator. The Url is set before the certificate and credentials
            // steps, which receive the same configured proxy.
            spFiles.Url = General.FormatSiteURL(SiteURL) + "_vti_bin/K2SPFiles.asmx";
            proxyCertification.GetCertificateForSsl(spFiles);
            spFiles.Credentials = credentials.GetCredentials(SiteURL);
            // Folder is optional and is passed through as given. Any service or credential failure
            // propagates out of this method.
            byte[] documentBytes = spFiles.GetDocument(LibraryName, Folder, DocumentName);

            //Add <file>
            XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "SharePoint"));
            rootItemElement.Add(fileItemElement);

            //Add <name>
            XElement fileNameElement = new XElement(FileNameElementName, DocumentName);
            fileItemElement.Add(fileNameElement);

            //Add <content>
            XElement fileContentElement = new XElement(FileContentElementName, Convert.ToBase64String(documentBytes));
            fileItemElement.Add(fileContentElement);

            return rootItemElement.ToString();
        }

        [ExcludeFromK2Designer]
        [FileFunctions]
        [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointItemReference", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointItemReferenceDescription", typeof(Files))]
        [SourceCode.Framework.Design.K2Icon(typeof(Files), "Icons.GetSharePointItemRef16.png")]
        public static string GetFileFromSharePointItemReference(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointItemReferenceItemReference", typeof(Files)), Description("SourceCode.Workflow.Functions.Resources", "GetFileFromSharePointItemReferenceItemReferenceDescription", typeof(Files))]
            System.String ItemReference)
        {
            // ItemReference must be XML whose root is <Items Type="Documents">. Each child must
            // carry ListURL, FolderURL, Item and SiteURL elements.
            XDocument xdoc = null;
            XElement rootItemElement = new XElement(RootItemElementName);

            // Every failure in this block is swallowed, including parse errors, a missing child
            // element, a service error and the invalid-reference exception thrown below. The
            // caller then gets whatever file elements were added before the failure, possibly just
            // an empty <files/>.
            try
            {
                xdoc = XDocument.Parse(ItemReference);
                if (xdoc.Root.Name.LocalName == "Items" && xdoc.Root.Attribute("Type") != null && xdoc.Root.Attribute("Type").Value == "Documents")
                {
                    // One proxy, one ProxyCertification and one credentials object are shared by
                    // all items. The Url, certificate and credentials are reset per item, so items
                    // can point at different sites.
                    SourceCode.SharePoint.WebServices.K2SPFiles spFiles = new SourceCode.SharePoint.WebServices.K2SPFiles();
                    String port = System.Configuration.ConfigurationManager.AppSettings["Port"];
                    ProxyCertification proxyCertification = new ProxyCertification("Integrated=True;IsPrimaryLogin=True;Authenticate=True;EncryptedPassword=False;Host=localhost;Port=" + port);
                    ADCredentials credentials = new ADCredentials();

                    foreach (XElement itemElement in xdoc.Root.Elements())
                    {
                        // Element(...).Value throws when a child is missing, and that exception is
                        // caught by the outer catch.
                        String LibraryName = itemElement.Element("ListURL").Value;
                        String Folder = itemElement.Element("FolderURL").Value;
                        String DocumentName = itemElement.Element("Item").Value;
                        String SiteURL = itemElement.Element("SiteURL").Value;

                        spFiles.Url = General.FormatSiteURL(SiteURL) + "_vti_bin/K2SPFiles.asmx";
                        proxyCertification.GetCertificateForSsl(spFiles);
                        spFiles.Credentials = credentials.GetCredentials(SiteURL);

                        //Base-64 encoded document
                        System.String docCont = Convert.ToBase64String(spFiles.GetDocument(LibraryName, Folder, DocumentName));

                        //Add <file>
                        XElement fileItemElement = new XElement(FileItemElementName, new XAttribute(EncodingAttributeName, "SharePoint"));
                        rootItemElement.Add(fileItemElement);

                        //Add <name>
                        XElement fileNameElement = new XElement(FileNameElementName, DocumentName);
                        fileItemElement.Add(fileNameElement);

                        //Add <content>
                        XElement fileContentElement = new XElement(FileContentElementName, docCont);
                        fileItemElement.Add(fileContentElement);

                    }
                }
                else
                {
                    throw new Exception("Invalid item reference field specified for GetSharePointDocumentFromItemReference inline function.");
                }
            }
            catch
            {
            }

            return rootItemElement.ToString();
        }
    }
}

/*
 * Moves Word files to, from and within SharePoint through web services addressed under the site's
 * _vti_bin path, and builds reference items for them. An instance is bound to one output site and
 * one connection string, both fixed in the constructor; it uses them to upload files and to run
 * conversions whose results land on that site. Static members load files, document templates and
 * file references from any site. Each call creates its own service proxy, points it at the service
 * address and sets credentials through GetCredentials before calling it. Every proxy is disposed
 * when its call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Common.Authentication;
using System.Web.Services;
using System.Net;
using System.IO;
using SourceCode.OpenXML.Properties;
using sqws = SourceCode.SharePoint.WebServices;

namespace SourceCode.OpenXML
{
    public class SharePointFileHelper
    {
        #region const fields

        // files service extensions
        private const string K2SPFilesUrl = "_vti_bin/K2SPFiles.asmx";
        
        // list service extensions
        private const string K2SPListsUrl = "_vti_bin/K2SPLists.asmx";
        
        // conversion service extensions
        private const string K2SPWordConversionsUrl = "_vti_bin/K2SPWordConversions.asmx";

        // query service extensions
        private const string K2SPQueryUrl = "_vti_bin/K2SPQuery.asmx";

        // document library service extensions
        private const string K2SPDocumentLibrariesUrl = "_vti_bin/K2SPDocumentLibraries.asmx";

        private const string ReferenceTypeString = "Documents";
        /// <summary>
        /// An empty CAML Where element, so the library queries in GetFilesReference carry no filter
        /// condition.
        /// </summary>
        private const string EmptyCAMLQuery = "<Where></Where>";

        #endregion # const fields

        #region Fields
        /// <summary>
        /// Output site, formatted once by General.FormatSiteURL; uploads and conversion results
        /// always target it.
        /// </summary>
        private string _sharePointSiteUrl;
        /// <summary>
        /// Passed to GetCredentials for every call this instance makes; when it is empty, the
        /// certificate step is skipped.
        /// </summary>
        private string _k2HostServerConnectionStriong;
        #endregion

        public SharePointFileHelper(string outputSharePointSiteUrl,
            string k2HostServerConnectionString)
        {
            _sharePointSiteUrl = General.FormatSiteURL(outputSharePointSiteUrl);
            _k2HostServerConnectionStriong = k2HostServerConnectionString;
        }

        #region Methods

        /// <summary>
        /// Delegates to SaveFile. The returned reference is built from the arguments, not from any
        /// reply of the upload service.
        /// </summary>
        public IReferenceItem Save(byte[] sourceBytes,
            string libraryName,
            string folderPath,
            string filename)
        {
            IReferenceItem reference = SaveFile(sourceBytes, libraryName, folderPath, filename);
            
            return reference;
        }

        /// <summary>
        /// Source files may sit on a different site than the output. An empty filename expands to
        /// every document of the library or folder, so one call may convert many files and return
        /// one reference per converted output.
        /// </summary>
        public List<IReferenceItem> Convert(string sourceSiteUrl,
            string libraryName,
            string folderPath,
            string filename,
            string outputLibraryName,
            string outputFolderPath,
            bool updateFields,
            string saveAs,
            string extension)
        {
            sourceSiteUrl = General.FormatSiteURL(sourceSiteUrl);

            // get a reference for the files
            List<IReferenceItem> references = GetFilesReference(sourceSiteUrl, 
                libraryName, 
                folderPath, 
                filename,
                this._k2HostServerConnectionStriong);

            // save the files
            return this.Convert(references, outputLibraryName, outputFolderPath, updateFields, saveAs, extension);
        }

        /// <summary>
        /// Tries twice. It first loads by full file URL, e.g. site "site", library "Docs", folder
        /// "Sub" and file "f.docx" give "site/Docs/Sub/f.docx". Only if that returns null does it
        /// load by library, folder and file name through GetDocument. A null from both attempts is
        /// returned to the caller.
        /// </summary>
        public static byte[] LoadFile(string siteUrl,
            string libraryName,
            string folderPath,
            string filename,
            string k2HostServerConnectionString)
        {
            // use the CALRELIO files web service to load first
            byte[]  bytFile = LoadFileFromSharePoint(CreateUri(siteUrl, libraryName, folderPath, filename), k2HostServerConnectionString);

            if (bytFile == null)
            {
                bytFile = LoadFileFromSharePoint(siteUrl, libraryName, folderPath, filename, k2HostServerConnectionString);
            }

            return bytFile;
        }

        /// <summary>
        /// Loads by full URL only, with no fallback; the service address is taken from the URL's
        /// scheme and server.
        /// </summary>
        public static byte[] LoadFile(string location, string k2HostServerConnectionString)
        {
            return LoadFileFromSharePoint(location, k2HostServerConnectionString);
        }
        
        /// <summary>
        /// With a filename, it returns one reference built locally without contacting SharePoint,
        /// so the file is not checked to exist. With no filename, it queries the whole library, or
        /// one folder of it when folderPath is given, and turns each returned row into a reference.
        /// </summary>
        public static List<IReferenceItem> GetFilesReference(string sourceSiteUrl,
            string libraryName,
            string folderPath,
            string filename,
            string k2HostServerConnectionString)
        {
            sourceSiteUrl = General.FormatSiteURL(sourceSiteUrl);
            
            if (string.IsNullOrEmpty(filename))
            {
                using (sqws.K2SPQuery proxy = new sqws.K2SPQuery())
                {
                    proxy.Url = sourceSiteUrl + K2SPQueryUrl;
                    proxy.Credentials = GetCredentials(proxy, sourceSiteUrl, k2HostServerConnectionString);

                    sqws.KeyValueCollection[] resultsForLibraries = null;

                    if (string.IsNullOrEmpty(folderPath))
                    {
                        resultsForLibraries = proxy.GetSiteDataUsingListNames(0, new string[] { libraryName }, ReferenceTypeString, EmptyCAMLQuery, 0, string.Empty);
                    }
                    else
                    {
                        resultsForLibraries = proxy.GetSiteDataUsingListNameAndFolder(libraryName, folderPath, ReferenceTypeString, EmptyCAMLQuery, 0, string.Empty);
                    }

                    // Create reads the site, library, filename and folder from fixed positions in
                    // each row's key/value pairs.
                    return SharePointReferenceItem.Create(resultsForLibraries);
                }
            }
            else
            {
                return new List<IReferenceItem>()
                    {
                        new SharePointReferenceItem(sourceSiteUrl, libraryName, folderPath, filename)
                    };
            }
        }
        
        /// <summary>
        /// Returns the template bytes and, through templateUrl, the absolute URL they were read
        /// from, which CreateDocument can attach to a new document. A library without content types
        /// uses its own template. A library with content types uses the named content type, or the
        /// first one when no name is given.
        /// </summary>
        public static byte[] LoadDocumentTemplate(string siteUrl,
            string libraryName,
            string contentType,
            out string templateUrl,
            string k2HostServerConnectionString)
        {
			// Assigned first so the out parameter holds a value on every path, including the throw
			// when no content type matches.
			templateUrl = string.Empty;
            siteUrl = General.FormatSiteURL(siteUrl);

			using (sqws.K2SPLists listproxy = new sqws.K2SPLists())
			{
				listproxy.Url = siteUrl + K2SPListsUrl;
				listproxy.Credentials = GetCredentials(listproxy, siteUrl, k2HostServerConnectionString);
                
				// The list detail tells whether content types are enabled, which decides where the
				// template path comes from.
				sqws.K2SPList list = listproxy.GetListDetail2(libraryName, false, true, false);

				// we are either a document library or a document set
				if (list.ContentTypesEnabled == false)
				{
					// we must be a document library
					using (sqws.K2SPDocumentLibraries dlproxy = new sqws.K2SPDocumentLibraries())
					{
						dlproxy.Url = General.FormatSiteURL(siteUrl) + K2SPDocumentLibrariesUrl;
						dlproxy.Credentials = GetCredentials(dlproxy, siteUrl, k2HostServerConnectionString);

						sqws.K2SPDocumentLibrary doclib = dlproxy.GetDocumentLibrary(libraryName, false, false);
						// The library's template URL is appended to the whole site URL, path
						// included.
						templateUrl = General.FormatSiteURL(siteUrl) + doclib.DocumentTemplateUrl;

						return LoadFileFromSharePoint(templateUrl, k2HostServerConnectionString);
					}
				}
				else
				{
					// we are a list with content types
					sqws.K2SPContentType[] contentTypes = list.ContentTypes;
					Uri uriSiteURL = new Uri(siteUrl);
					// Only scheme and server are kept, because GetDocumentTemplateAbsolutePath
					// yields a path starting with "/" that is joined to the server alone.
					siteUrl = uriSiteURL.GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped);

					if (string.IsNullOrEmpty(contentType))
					{
						// use the default one under Content Type
						templateUrl = siteUrl + GetDocumentTemplateAbsolutePath(contentTypes[0]);
						return LoadFileFromSharePoint(templateUrl, k2HostServerConnectionString);
					}
					else
					{
						// find the correct content type
						for (int i = 0; i < contentTypes.Length; i++)
						{
							sqws.K2SPContentType cType = contentTypes[i];
							// Names must match exactly, case included, and the first match wins.
							if (cType.Name == contentType)
							{
								templateUrl = siteUrl + GetDocumentTemplateAbsolutePath(cType);
								return LoadFileFromSharePoint(templateUrl, k2HostServerConnectionString);
							}
						}

						// Reached only when no content type has the requested name.
						throw new Exception(String.Format(Resources.errorContentTypeNotFound, contentType));
					}
				}
			}
        }
        
        /// <summary>
        /// Joins site, library, folder and file with single slashes, adding one only where a part
        /// does not already end in "/"; an empty library or folder part is skipped. Example:
        /// "site/", "", "Sub" and "f.docx" give "site/Sub/f.docx".
        /// </summary>
        public static string CreateUri(string sharePointUrl, 
            string libraryName, 
            string folderName, 
            string fileName)
        {
            StringBuilder sb = new StringBuilder ();
            sb.Append (sharePointUrl);
            if (!sharePointUrl.EndsWith ("/"))
                sb.Append ("/");
            if (!string.IsNullOrEmpty (libraryName))
            {
                sb.Append (libraryName);
                if (!libraryName.EndsWith ("/"))
                    sb.Append ("/");
            }
            if (!string.IsNullOrEmpty (folderName))
            {
                sb.Append (folderName);
                if (!folderName.EndsWith ("/"))
                    sb.Append ("/");
            }
            sb.Append (fileName);
            return sb.ToString ();
        }

        /// <summary>
        /// The extension is trimmed of leading dots and lowercased only when it starts with ".", so
        /// ".PDF" becomes "pdf" but "PDF" stays as given.
        /// </summary>
        public static string ChangeFilenameExtension(string oldFilename, string extension)
        {
            FileInfo fileInfo = new FileInfo(oldFilename);

            if (extension.StartsWith("."))
            {
                extension = extension.TrimStart('.').ToLower();
            }

            // there is no extension, exit
            if (string.IsNullOrEmpty(extension))
            {
                // Also reached for "." alone, which trims to empty; the name is then returned
                // unchanged.
                return oldFilename;
            }

            // there is the current extension of the file
            if (!string.IsNullOrEmpty(fileInfo.Extension))
            {
                // Example: "report.doc" with "pdf" gives "report.pdf".
                return oldFilename.Replace(fileInfo.Extension, string.Format(".{0}", extension));
            }
            else // there is no current extension
            {
                // Example: "report" with "pdf" gives "report.pdf".
                return string.Format("{0}.{1}", oldFilename, extension);
            }
        }

        /// <summary>
        /// Returns the text after the last "/", e.g. "Docs/Sub/f.docx" gives "f.docx". A location
        /// ending in "/" gives an empty string, and one with no "/" is returned whole.
        /// </summary>
        public static string GetFilename(string location)
        {
            string [] splitted = location.Split('/');
            // very weird location
            if (splitted.Length == 0)
                return string.Empty;

            return splitted[splitted.Length - 1];
        }
		#endregion

        #region Helper

        /// <summary>
        /// Each source item must be a SharePointReferenceItem, since the loop casts to that type;
        /// its site, library and folder are sent to the service. Outputs go to the instance's
        /// output site under the source filename with the new extension. The returned list holds
        /// one reference per input, in input order.
        /// </summary>
        public List<IReferenceItem> Convert(List<IReferenceItem> sourceItemsReference,
            string outputLibraryName,
            string outputFolderPath,
            bool updateFields,
            string saveAs,
            string extension)
        {
            List<IReferenceItem> target = new List<IReferenceItem>();
            // One proxy serves every file in the list.
            using (sqws.K2SPWordConversions proxy = new sqws.K2SPWordConversions())
            {
                string url = General.FormatSiteURL(this._sharePointSiteUrl);
                proxy.Url = url + K2SPWordConversionsUrl;
                proxy.Credentials = GetCredentials(proxy, url, this._k2HostServerConnectionStriong);
                foreach (SharePointReferenceItem reference in sourceItemsReference)
                {
                    string outputFilename = ChangeFilenameExtension(reference.Filename, extension);
                    string outputSharePointUrl = SharePointFileHelper.CreateUri(this._sharePointSiteUrl, outputLibraryName, outputFolderPath, outputFilename);

                    proxy.ConvertDocument2(reference.SiteUrl, reference.Library, reference.Folder, reference.Filename,
                        this._sharePointSiteUrl, outputLibraryName, outputFolderPath, outputFilename,
                        updateFields, saveAs);

                    target.Add(new SharePointReferenceItem(this._sharePointSiteUrl, outputLibraryName, outputFolderPath, outputFilename));
                }
            }
            return target;
        }

        /// <summary>
        /// Uploads through the files service of the output site; the returned reference describes
        /// where the file was sent.
        /// </summary>
        private IReferenceItem SaveFile(byte[] bytes, string libraryName,
            string folderPath, string filename)
        {
            // use K2Files to upload file
            using (sqws.K2SPFiles proxy = new sqws.K2SPFiles())
            {
                string url = General.FormatSiteURL(this._sharePointSiteUrl);
                proxy.Url = url + K2SPFilesUrl;
                proxy.Credentials = GetCredentials(proxy, url, this._k2HostServerConnectionStriong);

                proxy.UploadDocument(libraryName, folderPath, filename, bytes, true, "");
            }

            return new SharePointReferenceItem(this._sharePointSiteUrl, libraryName, folderPath, filename);
        }

        /// <summary>
        /// Ensures a leading "/" so the result can be joined directly to a scheme-and-server URL,
        /// e.g. "Docs/Forms/t.dotx" becomes "/Docs/Forms/t.dotx".
        /// </summary>
        private static string GetDocumentTemplateAbsolutePath(sqws.K2SPContentType contentType)
        {
            // format the beginning of each to have a /
            if (contentType.DocumentTemplateUrl.StartsWith("/"))
            {
                return contentType.DocumentTemplateUrl;
            }
            else
            {
                return contentType.DocumentTemplateUrl.Insert(0, "/");
            }
        }

        /// <summary>
        /// The service address is built from the file URL's scheme and server only, so the files
        /// service at the server root is called whichever site holds the file; the full URL is
        /// passed to GetFile.
        /// </summary>
        private static byte[] LoadFileFromSharePoint(string fileUrl,
            string k2HostServerConnectionString)
        {
            using (sqws.K2SPFiles proxy = new sqws.K2SPFiles())
            {
                Uri uriFileURL = new Uri(fileUrl);
                string url = General.FormatSiteURL(uriFileURL.GetComponents(UriComponents.SchemeAndServer, UriFormat.UriEscaped));
                proxy.Url = url + K2SPFilesUrl;
                proxy.Credentials = GetCredentials(proxy, url, k2HostServerConnectionString);
                
                return proxy.GetFile(fileUrl);
            }
        }
            
        /// <summary>
        /// Uses the same address rule as the URL overload, but the file is named by list, folder
        /// and file name instead of by URL; siteUrl supplies only scheme and server.
        /// </summary>
        private static byte[] LoadFileFromSharePoint(string siteUrl,
            string listName,
            string folderName,
            string fileName,
            string k2HostServerConnectionString)
        {
            using (sqws.K2SPFiles proxy = new sqws.K2SPFiles())
            {
                Uri uriSiteURL = new Uri(siteUrl);
                string url = General.FormatSiteURL(uriSiteURL.GetComponents(UriComponents.SchemeAndServer, UriFormat.UriEscaped));
                proxy.Url = url + K2SPFilesUrl;
                proxy.Credentials = GetCredentials(proxy, url, k2HostServerConnectionString);
                
                return proxy.GetDocument(listName, folderName, fileName);
            }
        }

        /// <summary>
        /// Both branches take credentials from ADCredentials for the service URL. With a connection
        /// string, a ProxyCertification built from it first calls GetCertificateForSsl on the
        /// proxy, and it is disposed before the credentials are returned.
        /// </summary>
        private static ICredentials GetCredentials(System.Web.Services.Protocols.HttpWebClientProtocol proxy, string spUrl, string k2HostServerConnectionString)
        {
            ICredentials cred;
            if (string.IsNullOrEmpty(k2HostServerConnectionString))
            {
                cred = new ADCredentials().GetCredentials(spUrl);
            }
            else
            {
                using (ProxyCertification pc = new ProxyCertification(k2HostServerConnectionString))
                {
                    pc.GetCertificateForSsl(proxy);
                    cred = new ADCredentials().GetCredentials(spUrl);
                }
            }
            return cred;
        }

        #endregion
    }
}

/*
 * Reads and edits Word documents held as bytes through the Open XML SDK. An instance keeps the
 * current document bytes, either passed in or loaded from a SharePoint or file location. Each
 * update copies them into a growable memory stream, edits the package there and replaces the kept
 * bytes with the result, so successive updates build on each other. Content controls are found by
 * name through extension methods on WordprocessingDocument. CreateDocument and IsBase64String are
 * static and do not touch the instance bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using SourceCode.OpenXML.Extensions;
using SourceCode.OpenXML.Properties;

namespace SourceCode.OpenXML
{
    public class WordDocumentHelper
    {
        #region Fields

        /// <summary>
        /// The current document; set by the constructors and replaced by each UpdateContentControl
        /// call that gets past its null check.
        /// </summary>
        private byte[] _fileBytes;

        #endregion

        #region Constructors

        public WordDocumentHelper(byte[] fileBytes)
        {
            _fileBytes = fileBytes;
        }

        /// <summary>
        /// Locations using http or https load from SharePoint and file locations load from disk;
        /// any other scheme throws.
        /// </summary>
        public WordDocumentHelper(string location)
        {
            _fileBytes = GetFile(location);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Concatenates, without separators, the inner text of every Text element in the matching
        /// control's Content, in the order Content yields them; e.g. "Ann" and "ual" give "Annual".
        /// Returns an empty string when there are no bytes or no such control.
        /// </summary>
        public string GetContentControl(string contentControlName)
        {
            // initial value
            StringBuilder returnValue = new StringBuilder();
            if (_fileBytes != null && _fileBytes.Length > 0)
            {
                using (MemoryStream memstream = new MemoryStream())
                {
                    // The bytes are copied into a stream for the package to read, and the instance
                    // array itself is left untouched.
                    memstream.Write(_fileBytes, 0, _fileBytes.Length);

                    try
                    {
                        using (WordprocessingDocument wdDoc = WordprocessingDocument.Open(memstream, false))
                        {
                            ContentControlItem contentControl = wdDoc.GetContentControl(contentControlName);

                            if (contentControl != null)
                            {
                                IEnumerable<Text> contentControlTexts = contentControl.Content;

                                if (contentControlTexts != null)
                                {
                                    foreach (Text item in contentControlTexts)
                                    {
                                        returnValue.Append(item.InnerText);
                                    }
                                }
                            }
                        }
                    }
                    catch (FileFormatException)
                    {
                        // A package the SDK cannot read surfaces as a general Exception with a
                        // resource message, and the original exception is not attached.
                        throw new Exception(Resources.errorFileCorruptOrEncrypted);
                    }
                }
            }

            return returnValue.ToString();
        }

        /// <summary>
        /// Turns template bytes into document bytes. The package type becomes Document, and the
        /// settings part gets an external attachedTemplate relationship to templateUrl, which links
        /// the new document to its template. templateUrl must be absolute, else the Uri constructor
        /// throws. Returns null for null or empty input.
        /// </summary>
        public static byte[] CreateDocument(byte[] templateBytes, string templateUrl)
        {
            if (templateBytes != null && templateBytes.Length > 0)
            {
                using (MemoryStream memstream = new MemoryStream())
                {
                    // A growable stream is needed because saving may change the package size, and
                    // a MemoryStream wrapped around an existing array cannot grow.
                    memstream.Write(templateBytes, 0, templateBytes.Length);

                    using (WordprocessingDocument wDoc = WordprocessingDocument.Open(memstream, true))
                    {
                        wDoc.ChangeDocumentType(WordprocessingDocumentType.Document);
                        MainDocumentPart mdp = wDoc.MainDocumentPart;
                        mdp.DocumentSettingsPart.AddExternalRelationship(
                            "http://schemas.openxmlformats.org/officeDocument/2006/relationships/attachedTemplate",
                            new Uri(templateUrl, UriKind.Absolute));
                        mdp.Document.Save();
                    }

                    // The bytes are read after the using block has disposed the package, which is
                    // when the SDK finishes writing it to the stream.
                    memstream.Seek(0, SeekOrigin.Begin);
                    return memstream.ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the text of each control matching the name with data and returns the new bytes.
        /// For each control, the grandparent of its first Text element loses all its children and
        /// gets one new Run holding one Text with data. Text elements under another parent remain.
        /// With null or empty bytes nothing runs, and the kept value is returned as is.
        /// </summary>
        public byte[] UpdateContentControl(string contentControlName, string data)
        {
            if (_fileBytes != null && _fileBytes.Length > 0)
            {
                // Create a memory stream
                using (MemoryStream memstream = new MemoryStream())
                {
                    memstream.Write(_fileBytes, 0, _fileBytes.Length);
                    
                    try
                    {
                        using (WordprocessingDocument wDoc = WordprocessingDocument.Open(memstream, true))
                        {
                            wDoc.CheckProtection();

                            IEnumerable<ContentControlItem> controls = wDoc.GetContentControls(contentControlName);
                            foreach (ContentControlItem ccItem in controls)
                            {
                                if (ccItem != null)
                                {
                                    // delete the text within the content control
                                    // NOTE: This was essential, else the Title text element would still persist
                                    IEnumerable<Text> ccTexts = ccItem.Content;
                                    if (ccTexts != null)
                                    {
                                        foreach (Text ccText in ccTexts)
                                        {
                                            // When the Text sits in a Run, Parent.Parent is the
                                            // run's container, and clearing it removes every run
                                            // there, not just the first.
                                            OpenXmlElement parent = ccText.Parent.Parent;
                                            parent.RemoveAllChildren();

                                            // new title text
                                            Text newText = new Text();
                                            newText.Text = data;

                                            Run newRun = new Run(new OpenXmlElement[] { newText });

                                            // The container was just emptied, so the new run
                                            // becomes its only child.
                                            parent.InsertAt(newRun, 0);
                                            
                                            // only update the first tag
                                            break;
                                        }
                                    }
                                }
                            }

                            //// Save the sdtblock.
                            wDoc.Save();
                        }
                    }
                    catch (FileFormatException)
                    {
                        throw new Exception(Resources.errorFileCorruptOrEncrypted);
                    }
                    
                    // Seek back to the start.
                    memstream.Seek(0, SeekOrigin.Begin);
                    
                    // Kept so that a later call edits the updated document.
                    _fileBytes = memstream.ToArray();
                }
            }
            return _fileBytes;
        }

        /// <summary>
        /// Replaces each block-level control with the given name by the content of the referenced
        /// .docx files, imported as altChunk elements. Items whose filename does not end in .docx,
        /// ignoring case, and items whose bytes load as null are skipped. Every item must derive
        /// from ReferenceItemBase, since the loop casts to it. Example: with two matching block
        /// controls and references r1 and r2, each control's place ends up holding r1 then r2, and
        /// both controls are removed.
        /// </summary>
        public byte[] UpdateContentControl(string contentControlName, List<IReferenceItem> referenceItems)
        {
            if (_fileBytes != null)
            {
                // Create a memory stream
                using (MemoryStream memstream = new MemoryStream())
                {
                    memstream.Write(_fileBytes, 0, _fileBytes.Length);
                    
                    try
                    {
                        using (WordprocessingDocument wDoc = WordprocessingDocument.Open(memstream, true))
                        {
                            wDoc.CheckProtection();

                            // Stays true until a usable reference has replaced at least one block
                            // control; until then, each reference searches the controls again.
                            bool isFirstCreation = true;
                            // Holds the chunks inserted last, one per replaced control; each later
                            // reference is inserted after these and then takes their place in the
                            // list.
                            List<AltChunk>altChunks = new List<AltChunk> ();
                            foreach (ReferenceItemBase referenceItem in referenceItems)
                            {
                                // generate an alt chunk id
                                string strAltChunkId = "AltChunkId_" + Guid.NewGuid().ToString();
                                
                                // FileInfo is used only for the extension, which is compared in
                                // lower case.
                                FileInfo fi = new FileInfo(referenceItem.Filename);
                                // currently only supports docx
                                if (fi.Extension.ToLower() == ".docx")
                                {
                                    byte[] byteAltContent = GetFile(referenceItem.Location);
                                    
                                    if (byteAltContent != null)
                                    {
                                        AltChunk altChunk = null;
                                        if (isFirstCreation)
                                        {
                                            //// Get all the content controls
                                            
                                            IEnumerable<ContentControlItem> controls = wDoc.GetContentControls(contentControlName);
                                            foreach (ContentControlItem ccItem in controls)
                                            {
                                                // The properties element's parent is the control
                                                // element itself. Only SdtBlock controls are
                                                // handled; any other control is left in place.
                                                OpenXmlElement parentControl = ccItem.StdProperties.Parent;
                                                // only supports sdtblock
                                                if (parentControl is SdtBlock)
                                                {
                                                    if (altChunk == null)
                                                    {
                                                        // The part is imported once per reference, and every
                                                        // control gets a clone of the same chunk, carrying
                                                        // the same relationship id.
                                                        altChunk = wDoc.AddAltFormatImport(strAltChunkId, byteAltContent);
                                                    }

                                                    //now clone the alt chunk so we can insert it multiple times
                                                    altChunk = (AltChunk)altChunk.Clone ();
                                                    // The clone goes right after the control and the
                                                    // control is then removed, so the chunk takes its
                                                    // place; the inserted clone is recorded for the next
                                                    // reference.
                                                    altChunks.Add (parentControl.Parent.InsertAfter (altChunk, parentControl));
                                                    // delete the content control so as multiple referenceitems do not cause duplicate tags
                                                    parentControl.Remove();

                                                    isFirstCreation = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //now clone the alt chunk so we can insert it multiple times across all the alt chunks
                                            altChunk = wDoc.AddAltFormatImport(strAltChunkId, byteAltContent);
                                            // Each later reference goes right after the chunk that
                                            // the previous reference left at every location, which
                                            // keeps reference order at each place; the new chunks
                                            // then become the insertion points.
                                            List<AltChunk> newAltChunks = new List<AltChunk> ();
                                            foreach (AltChunk existingchunk in altChunks)
                                            {
                                                altChunk = (AltChunk)altChunk.Clone ();
                                                newAltChunks.Add (existingchunk.InsertAfterSelf (altChunk));
                                            }
                                            altChunks.Clear ();
                                            altChunks = newAltChunks;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (FileFormatException)
                    {
                        throw new Exception(Resources.errorFileCorruptOrEncrypted);
                    }

                    // Read after the package is disposed, since disposing an editable package
                    // writes its changes to the stream; the kept bytes are replaced with the
                    // result.
                    _fileBytes = memstream.ToArray();
                }
            }
            return _fileBytes;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Chooses the loader from the URI scheme. Locations using http or https go to SharePoint
        /// with no connection string, so the certificate step is skipped. File URIs, which include
        /// local and UNC paths, are read from disk. A relative path fails in the Uri constructor.
        /// </summary>
        private byte[] GetFile(string location)
        {
            Uri uriLocation = new Uri(location);
            // sharepoint
            if (uriLocation.Scheme == "http" || uriLocation.Scheme == "https")
            {
                return SharePointFileHelper.LoadFile(location, null); 
            }
            // network
            else if (uriLocation.IsFile)
            {
                return NetworkFileHelper.LoadFile(location);
            }

            throw new Exception(string.Format(Resources.errorLocationNotSupported, location));
        }

        /// <summary>
        /// Checks shape only. After trimming, the length must be a multiple of four, and the text
        /// must consist of letters, digits, "+" and "/" followed by at most three "=". Example:
        /// "abcd" passes, "abc" fails on length and "ab d" fails on the space. Null or empty input
        /// throws ArgumentNullException rather than returning false.
        /// </summary>
        public static bool IsBase64String(string base64Value)
        {
            // we need to ensure a string is passed
            if (string.IsNullOrEmpty(base64Value))
            {
                throw new ArgumentNullException("base64Value");
            }

            // ensure we remove all white spaces around the string passed
            base64Value = base64Value.Trim();
            return (base64Value.Length % 4 == 0) && Regex.IsMatch(base64Value, @"^[a-zA-Z0-9\+/]*={0,3}$", RegexOptions.None);
        }

        #endregion
    }
}

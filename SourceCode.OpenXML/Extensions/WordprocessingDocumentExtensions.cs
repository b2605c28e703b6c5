/*
 * Provides extension methods on a Word document for three jobs: rejecting protected documents,
 * finding content controls by tag, and embedding another WordprocessingML file as an
 * alternative-format part. The content-control lookup walks the main body, then headers, footers,
 * endnotes and footnotes in that order, feeding each root element to one shared tag-matching
 * iterator.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.IO;

namespace SourceCode.OpenXML.Extensions
{
    public static class WordprocessingDocumentExtensions
    {
        /// <summary>
        /// Throws when the settings part contains an enforced DocumentProtection whose edit mode is
        /// comments, forms, read-only or tracked changes; any other edit mode returns without
        /// throwing.
        /// </summary>
        public static void CheckProtection(this WordprocessingDocument wpDoc)
        {
            DocumentProtection docProtection = wpDoc.MainDocumentPart.DocumentSettingsPart.Settings.GetFirstChild<DocumentProtection>();
            if (docProtection != null
                && (bool)docProtection.Enforcement)
            {
                switch ((DocumentFormat.OpenXml.Wordprocessing.DocumentProtectionValues)docProtection.Edit)
                {
                    case DocumentProtectionValues.Comments:
                        throw new Exception(Properties.Resources.errorLockedForEditing_Comments);
                    case DocumentProtectionValues.Forms:
                        throw new Exception(Properties.Resources.errorLockedForEditing_Forms);
                    case DocumentProtectionValues.ReadOnly:
                        throw new Exception(Properties.Resources.errorLockedForEditing_ReadOnly);
                    case DocumentProtectionValues.TrackedChanges:
                        throw new Exception(Properties.Resources.errorLockedForEditing_TrackingChanges);
                }
            }
        }
        /// <summary>
        /// Returns the first match in search order, or null when none exists; every part is still
        /// searched because the full list is built first.
        /// </summary>
        public static ContentControlItem GetContentControl(this WordprocessingDocument wpDoc, string contentControlName)
        {
            foreach (ContentControlItem item in GetContentControls(wpDoc, contentControlName))
            {
                return item;
            }

            return null;
        }

        /// <summary>
        /// Collects all controls whose tag matches, so duplicate tags yield several items, ordered
        /// main body, headers, footers, endnotes, footnotes.
        /// </summary>
        public static IEnumerable<ContentControlItem> GetContentControls(this WordprocessingDocument wpDoc, string contentControlName)
        {
            List<ContentControlItem> items = new List<ContentControlItem>();
            // Check MainDocument
            items.AddRange(SearchInDocumentParts(wpDoc.MainDocumentPart.Document, contentControlName));

            // Check HeaderParts
            if (wpDoc.MainDocumentPart.HeaderParts != null)
            {
                foreach (HeaderPart headerPart in wpDoc.MainDocumentPart.HeaderParts)
                {
                    items.AddRange(SearchInDocumentParts(headerPart.Header, contentControlName));
                }
            }

            // Check FooterParts
            if (wpDoc.MainDocumentPart.FooterParts != null)
            {
                foreach (FooterPart footerPart in wpDoc.MainDocumentPart.FooterParts)
                {
                    items.AddRange(SearchInDocumentParts(footerPart.Footer, contentControlName));
                }
            }

            // Check EndNotes
            if (wpDoc.MainDocumentPart.EndnotesPart != null)
            {
                // Each endnote is searched as its own root, keeping matches in endnote order.
                foreach (Endnote item in wpDoc.MainDocumentPart.EndnotesPart.Endnotes)
                {
                    items.AddRange(SearchInDocumentParts(item, contentControlName));
                }
            }

            // Check FootNotes
            if (wpDoc.MainDocumentPart.FootnotesPart != null)
            {
                foreach (Footnote item in wpDoc.MainDocumentPart.FootnotesPart.Footnotes)
                {
                    items.AddRange(SearchInDocumentParts(item, contentControlName));
                }
            }

            return items;
        }

        /// <summary>
        /// Stores the bytes as a WordprocessingML alternative-format part under the given id; the
        /// returned AltChunk only references that id and still has to be placed in the body by the
        /// caller.
        /// </summary>
        public static AltChunk AddAltFormatImport(this WordprocessingDocument wpDoc, string altChunkID, byte[] file)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                AlternativeFormatImportPart altPart = wpDoc.MainDocumentPart.AddAlternativeFormatImportPart(AlternativeFormatImportPartType.WordprocessingML, altChunkID);
                stream.Write(file, 0, file.Length);
                // Rewinds after writing so FeedData reads the whole buffer from the start rather
                // than from the end.
                stream.Seek(0, SeekOrigin.Begin);
                altPart.FeedData(stream);

                return new AltChunk { Id = altChunkID };
            }
        }

        /// <summary>
        /// Lazily yields one item per content-control properties element whose Tag value exactly
        /// equals the requested name, case-sensitively.
        /// </summary>
        static IEnumerable<ContentControlItem> SearchInDocumentParts(OpenXmlElement element, string contentControlName)
        {
            foreach (SdtProperties item in element.Descendants<SdtProperties>())
            {
                if (item == null) continue;

                Tag ContentControlNameTag = item.GetFirstChild<Tag>();
                if (ContentControlNameTag == null || ContentControlNameTag.Val != contentControlName) continue;

                // Content is a lazy query over every Text under the whole content-control element,
                // so later edits to the element are seen when it is enumerated.
                yield return new ContentControlItem
                {
                    Content = item.Parent.Descendants<Text>(),
                    StdProperties = item,
                    TagName = ContentControlNameTag.GetAttribute("val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Value
                };
            }
        }
    }
}

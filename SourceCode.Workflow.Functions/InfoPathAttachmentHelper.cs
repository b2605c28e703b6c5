/*
 * Exposes InfoPath attachment packing to workflow designers as three functions: two read the
 * content or the file name out of a packed attachment, and one builds a packed attachment. Reading
 * delegates to InfoPathAttachmentDecoder and building delegates to InfoPathAttachmentEncoder, so
 * what the encoder writes can be read back by the other two once the Base64 text is turned back
 * into bytes.
 */
using System;
using System.Web;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Framework;

namespace SourceCode.Workflow.Functions
{
    [SourceCode.Framework.Category("SourceCode.Workflow.Functions.Resources", "CategoryInfoPath", typeof(InfoPathAttachmentHelper))]
    [ExcludeFromK2Designer]
    public static class InfoPathAttachmentHelper
    {

        [DisplayName("SourceCode.Workflow.Functions.Resources", "IPGetFileContentFromAttachmentName", typeof(InfoPathAttachmentHelper)),
        Description("SourceCode.Workflow.Functions.Resources", "IPGetFileContentFromAttachmentDescription", typeof(InfoPathAttachmentHelper))]
        [SourceCode.Framework.Design.K2Icon(typeof(InfoPathAttachmentHelper), "Icons.InfoPathGetFileContent.png")]
        public static byte[] GetFileContentFromAttachment(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "IPGetFileContentFromAttachmentBase64StringName", typeof(InfoPathAttachmentHelper)), Description("SourceCode.Workflow.Functions.Resources", "IPGetFileContentFromAttachmentBase64StringDescription", typeof(InfoPathAttachmentHelper))]
            System.Object binary)
        {
            // The binary argument must be the raw packed bytes, as a byte array or a jagged array
            // whose first element is used. A Base64 string is not decoded and yields an empty
            // array.
            return InfoPathAttachmentDecoder.GetAttachmentContent(binary);
        }

        [DisplayName("SourceCode.Workflow.Functions.Resources", "IPGetFilenameFromAttachmentName", typeof(InfoPathAttachmentHelper)),
        Description("SourceCode.Workflow.Functions.Resources", "IPGetFilenameFromAttachmentDescription", typeof(InfoPathAttachmentHelper))]
        [SourceCode.Framework.Design.K2Icon(typeof(InfoPathAttachmentHelper), "Icons.InfoPathGetFilename.png")]
        public static String GetFilenameFromAttachment(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "IPGetFilenameFromAttachmentBase64StringName", typeof(InfoPathAttachmentHelper)), Description("SourceCode.Workflow.Functions.Resources", "IPGetFilenameFromAttachmentBase64StringDescription", typeof(InfoPathAttachmentHelper))]
            System.Object binary)
        {
            // Takes the same input as GetFileContentFromAttachment, and any other type returns an
            // empty string rather than throwing.
            return InfoPathAttachmentDecoder.GetAttachmentFileName(binary);
        }

        [DisplayName("SourceCode.Workflow.Functions.Resources", "IPCreateAttachmentName", typeof(InfoPathAttachmentHelper)),
        Description("SourceCode.Workflow.Functions.Resources", "IPCreateAttachmentDescription", typeof(InfoPathAttachmentHelper))]
        [SourceCode.Framework.Design.K2Icon(typeof(InfoPathAttachmentHelper), "Icons.InfoPathCreateAttachment.png")]
        public static String CreateAttachment(
            [DisplayName("SourceCode.Workflow.Functions.Resources", "IPCreateAttachmentFilenameName", typeof(InfoPathAttachmentHelper)), Description("SourceCode.Workflow.Functions.Resources", "IPCreateAttachmentFilenameDescription", typeof(InfoPathAttachmentHelper))]
            System.String fileName,
            [DisplayName("SourceCode.Workflow.Functions.Resources", "IPCreateAttachmentFileContentName", typeof(InfoPathAttachmentHelper)), Description("SourceCode.Workflow.Functions.Resources", "IPCreateAttachmentFileContentDescription", typeof(InfoPathAttachmentHelper))]
            byte[] fileContent
            )
        {
            // Returns Base64 text rather than bytes, so its result must be converted back to bytes
            // before being passed to the two readers above.
            return InfoPathAttachmentEncoder.AttachmentToBase64String(fileName, fileContent);
        }
    }
}

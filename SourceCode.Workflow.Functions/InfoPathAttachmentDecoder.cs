/*
 * Reads the file name and file bytes back out of a packed InfoPath attachment. Both readers skip a
 * 16-byte fixed header, then read a UInt32 content size and a UInt32 name length in UTF-16
 * characters including a terminator. The name and then the content follow. This matches the layout
 * InfoPathAttachmentEncoder writes.
 */
using System;
using System.Text;
using System.IO;

namespace SourceCode.Workflow.Functions
{
    internal static class InfoPathAttachmentDecoder
    {

        const int SP1Header_Size = 20;
        const int FIXED_HEADER = 16;

        internal static String GetAttachmentFileName(Object theData)
        {
            String retVal = String.Empty;
            // A jagged array is accepted, but only its first attachment is read. Input that is not
            // a byte array returns an empty string.
            byte[][] buffer2 = theData as byte[][];
            if (buffer2 != null && buffer2.Length > 0)
            {
                theData = buffer2[0];
            }
            byte[] data = theData as byte[];
            if (data != null)
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    byte[] buffer = new byte[FIXED_HEADER];
                    buffer = reader.ReadBytes(buffer.Length);
                    reader.ReadUInt32();
                    // The name length counts characters including the terminator, and is doubled
                    // for UTF-16 bytes. For example, "a.txt" is stored as 6, so 12 bytes are read
                    // and the last 2 (the terminator) are dropped when decoding.
                    int count = (((int)reader.ReadUInt32()) * 2);
                    byte[] buffer3 = reader.ReadBytes(count);
                    retVal = Encoding.Unicode.GetString(buffer3, 0, count - 2);
                }
            }
            return retVal;
        }

        internal static byte[] GetAttachmentContent(Object theData)
        {
            byte[] retVal = new byte[0];
            byte[][] buffer2 = theData as byte[][];
            if (buffer2 != null && buffer2.Length > 0)
            {
                theData = buffer2[0];
            }
            byte[] data = theData as byte[];
            if (data != null)
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    byte[] buffer = new byte[FIXED_HEADER];
                    buffer = reader.ReadBytes(buffer.Length);
                    // Content size comes first and the name length second. The name bytes are
                    // skipped so the reader lands on the content.
                    int count = (int)reader.ReadUInt32();
                    int fileNameByteCount = ((int)reader.ReadUInt32()) * 2;
                    reader.ReadBytes(fileNameByteCount);
                    retVal = reader.ReadBytes(count);
                }
            }
            return retVal;
        }


    }

}

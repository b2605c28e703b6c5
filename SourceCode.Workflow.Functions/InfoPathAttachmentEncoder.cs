/*
 * Packs a file name and bytes into the InfoPath attachment layout and returns it as one Base64
 * string.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace SourceCode.Workflow.Functions
{
    internal static class InfoPathAttachmentEncoder
    {
        /// <summary>
        /// The output is a 16-byte fixed header, the content length, the name length in characters
        /// plus one, the UTF-16 name, a 2-byte terminator, then the content, all Base64-encoded.
        /// This is the exact layout InfoPathAttachmentDecoder reads back.
        /// </summary>
        internal static String AttachmentToBase64String(String attachmentFilename, byte[] fileContent)
        {
            MemoryStream dataStream = new MemoryStream(fileContent);
            MemoryStream preAttachmentStream = new MemoryStream();

            using (BinaryReader dataStreamReader = new BinaryReader(dataStream))
            {
                // Only the last path segment is stored, so a directory in the given name is
                // dropped.
                String attachmentFileName = Path.GetFileName(attachmentFilename);
                // The extra character accounts for the 2-byte terminator written after the name.
                uint length = (uint)(attachmentFileName.Length + 1);
                byte[] stringData = System.Text.Encoding.Unicode.GetBytes(attachmentFileName);

                using (BinaryWriter prevAttachmentStreamWriter = new BinaryWriter(preAttachmentStream))
                {
                    prevAttachmentStreamWriter.Write(new byte[] { 0xc7, 0x49, 0x46, 0x41 });
                    prevAttachmentStreamWriter.Write((UInt32)20);
                    prevAttachmentStreamWriter.Write((UInt32)1);
                    prevAttachmentStreamWriter.Write((UInt32)0);
                    prevAttachmentStreamWriter.Write((UInt32)dataStreamReader.BaseStream.Length);
                    prevAttachmentStreamWriter.Write(length);
                    prevAttachmentStreamWriter.Write(stringData);
                    prevAttachmentStreamWriter.Write(new byte[2]);

                    //Copy the file content in chunks of 64K
                    byte[] buffer = new byte[65536];
                    int count = 1;
                    while (count > 0)
                    {
                        count = dataStreamReader.Read(buffer, 0, buffer.Length);
                        // A zero-byte read ends the loop after writing nothing, so content of any
                        // size is copied whole.
                        prevAttachmentStreamWriter.Write(buffer, 0, count);
                    }
                }
            }

            MemoryStream writeMemStream = new MemoryStream();
            
            using (BinaryReader tempBinaryReader = new BinaryReader(new MemoryStream(preAttachmentStream.ToArray())))
            {
                ToBase64Transform tobase64Transform = new ToBase64Transform();

                // ToBase64Transform works on 3-byte input blocks and 4-character output blocks.
                Byte[] tempInputBytes = new Byte[tobase64Transform.InputBlockSize];
                Byte[] tempOutputBytes = new Byte[tobase64Transform.OutputBlockSize];

                int tempByteCount = 1;
                while (tempByteCount > 0)
                {
                    tempByteCount = tempBinaryReader.Read(tempInputBytes, 0, tempInputBytes.Length);

                    // A full block is encoded in place. A short or empty read goes through
                    // TransformFinalBlock, which pads the tail. For example, 136 packed bytes end
                    // in a 1-byte final block, giving 184 characters. A later empty read adds
                    // nothing.
                    if (tempByteCount == tempInputBytes.Length)
                        tobase64Transform.TransformBlock(tempInputBytes, 0, tempByteCount, tempOutputBytes, 0);
                    else
                        tempOutputBytes = tobase64Transform.TransformFinalBlock(tempInputBytes, 0, tempByteCount);

                    writeMemStream.Write(tempOutputBytes, 0, tempOutputBytes.Length);
                }
            }

            writeMemStream.Close();

            // Base64 output is pure ASCII, so ASCII decoding turns the collected bytes back into
            // the text unchanged. ToArray still works after Close on a MemoryStream.
            return Encoding.ASCII.GetString(writeMemStream.ToArray());

        }
    }
}

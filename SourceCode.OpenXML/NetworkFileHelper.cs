/*
 * Reads, writes and lists files on disk or network shares by path. GetFilesReference returns
 * NetworkReferenceItem objects that point at the same paths that LoadFile and SaveAs use.
 */
using System.Collections.Generic;
using System.IO;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Common.Authentication;
using System.Web.Services;

namespace SourceCode.OpenXML
{
    public class NetworkFileHelper
    {
        #region Methods
        /// <summary>
        /// Reads the whole file into one array sized to the file length; FileShare.ReadWrite lets
        /// it open a file that another process holds open for writing.
        /// </summary>
        public static byte[] LoadFile(string location)
        {
            byte[] bytFile = null;
            using (FileStream fsFileStream = new FileStream(location, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                  bytFile = new byte[fsFileStream.Length];
                  fsFileStream.Read(bytFile, 0, (int)fsFileStream.Length);
            }
            return bytFile;
        }

        public static byte[] LoadFile(string networkPath, string filename)
        {
            return LoadFile (Path.Combine(networkPath, filename));
        }

        public static void SaveAs(byte[] sourceBytes, string networkPath, string filename)
        {
            // Creates the file, or overwrites it if it exists.
            System.IO.File.WriteAllBytes(Path.Combine(networkPath, filename), sourceBytes);
        }

        public static List<IReferenceItem> GetFilesReference(string networkPath, string filename)
        {
            // An empty or null filename lists every file directly in the folder, not in
            // subfolders; otherwise one reference is built without checking that the file exists.
            if (string.IsNullOrEmpty(filename))
                return NetworkReferenceItem.Create(networkPath);
            else
                return new List<IReferenceItem>()
                    {
                        new NetworkReferenceItem(networkPath, filename)
                    };
        }
        #endregion
    }
}

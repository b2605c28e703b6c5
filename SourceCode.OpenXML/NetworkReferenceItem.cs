/*
 * Describes a file on disk or a network share by its folder, file name and full path, and lists
 * such references for the files of one folder.
 */
using System.Collections.Generic;
using System.IO;

namespace SourceCode.OpenXML
{
    public class NetworkReferenceItem : ReferenceItemBase
    {
        #region Properties
        
        public string NetworkPath { get; private set; }

        #endregion

        #region Constructors
        public NetworkReferenceItem(string networkPath, string filename)
            : this(networkPath, filename, Path.Combine(networkPath, filename))
        {
        }

        /// <summary>
        /// Splits a full path into folder and file name with Path.GetDirectoryName and
        /// Path.GetFileName, and keeps the path as the location.
        /// </summary>
        public NetworkReferenceItem(string location)
            : this(Path.GetDirectoryName(location), Path.GetFileName(location), location)
        {
        }

        private NetworkReferenceItem(string networkPath, string filename, string location)
            : base(filename, location)
        {
            this.NetworkPath = networkPath;
        }
        #endregion

        /// <summary>
        /// Lists the files directly in networkPath; each path from Directory.GetFiles is kept as
        /// the location, and its last segment becomes the filename.
        /// </summary>
        public static List<IReferenceItem> Create(string networkPath)
        {
            List<IReferenceItem> network = new List<IReferenceItem>();
            string [] refLocations = Directory.GetFiles(networkPath);
            foreach (string location in refLocations)
                network.Add(new NetworkReferenceItem(networkPath, Path.GetFileName(location), location));
            return network;
        }
    }
}

using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;

namespace SourceCode.SharePoint.Common
{
    /// <summary>
    /// The SharePoint objects one operation works on, handed around together. The objects belong
    /// to the caller: disposing this only lets go of them.
    /// </summary>
    public class SPObject : IDisposable
    {
        public SPSite SPSite { get; set; }
        public SPWeb SPWeb { get; set; }
        public SPList SPList { get; set; }
        public SPListItem SPListItem { get; set; }
        public SPWorkflow SPWorkflow { get; set; }

        public void Dispose()
        {
            SPSite = null;
            SPWeb = null;
            SPList = null;
            SPListItem = null;
            SPWorkflow = null;
        }
    }
}

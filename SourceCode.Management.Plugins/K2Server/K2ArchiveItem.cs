/*
 * Defines a leaf tree node with no sub-items that opens the Archive.aspx page; the constructor
 * stores the name and XData itself, and InitializeItem only sets display values, so no server call
 * is made.
 */
using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.K2Server
{
    public class K2ArchiveItem : ManagementItem
    {
        public K2ArchiveItem(string name, Dictionary<string, string> xdata)
            : base(name, xdata)
        {
            Name = name;
            XData = xdata;

        }

        public override void InitializeItem()
        {
            HasSubItems = false;
            Image = "Archive.gif";
            Page = "Archive.aspx";
            HasPage = true;
        }

        public override string PluginName
        {
            get { return Resources.K2Server_PluginName; }
            set
            {
                base.PluginName = value;
            }
        }
    }
}

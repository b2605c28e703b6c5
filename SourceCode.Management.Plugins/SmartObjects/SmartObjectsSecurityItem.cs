using System.Collections.Generic;
using SourceCode.Management.Plugins.Management;

namespace SourceCode.Management.Plugins.SmartObjects
{
    /// <summary>
    /// The attached management object for the SmartObjectsSecurityItem class.
    /// </summary>
    public class SmartObjectsSecurityItem : ManagementItem
    {
        /// <summary>
        /// Creates a new instance of the SmartObjectsSecurityItem class with the specified name and XData.
        /// </summary>
        /// <param name="name">The name of the item.</param>
        /// <param name="xdata">XData from another item.</param>
        public SmartObjectsSecurityItem(string name, Dictionary<string, string> xdata) : base(name, xdata)
        {
            // PluginName is not set here because the override below always returns the resource
            // value.
            Name = name;
            XData = xdata;
        }

        /// <value>The name of the plugin that created this item.</value>
        public override string PluginName
        {
            // The getter ignores anything stored by the setter, so the resource value always wins.
            get { return Resources.SmartObjects_PluginName; }
            set { base.PluginName = value; }
        }

        /// <summary>
        /// Initializes this item.
        /// </summary>
        public override void InitializeItem()
        {
            // Acts only as a grouping node: it has no page and a single system-actions child.
            HasSubItems = true;
            HasPage = false;
            Image = "Logout.gif";
            Page = "";
        }

        /// <summary>
        /// Queries for this item's children.
        /// </summary>
        public override void QueryItem()
        {
            // The child receives the same XData, so it needs HostServerName, HostServerPort and
            // Domain.
            Items.Add(new SmartObjectsSysActionItem(Resources.SmartObjects_SysActions, XData));
        }
    }
}

using System;
using System.Collections.Generic;

namespace SourceCode.Management.Plugins.Management
{
    public class ManagementPlugin : Plugin
    {

        /// <summary>
        /// ManagementPlugin constructor
        /// </summary>
        public ManagementPlugin() { }

        public ManagementPlugin(Dictionary<string, string> xdata)
        {
        }

        /// <summary>
        /// Queries a list of xData objects for a specific ManagementPlugin type.
        /// </summary>
        /// <returns>List of xData objects need to construct a Root ManagementItem</returns>
        public List<string> QueryXDataList()
        {
            List<string> xData = new List<string>();
            xData.Add("HostServerName");
            xData.Add("HostServerPort");
            return xData;
        }

        /// <summary>
        /// Triggers an event that is fired anytime an item is added to the root item
        /// </summary>
        public event EventHandler<ItemAddedEventArgs> AnyItemAdded;

        /// <summary>
        /// Triggers an event that is fired anytime an item is added to the root item
        /// </summary>
        protected internal virtual void OnAnyItemAdded(object sender, ItemAddedEventArgs e)
        {
            // The event is null when there are no subscribers, so the check avoids a null
            // reference.
            if (AnyItemAdded != null)
                AnyItemAdded(sender, e);
        }

        #region PluginName
        private string _pluginName;
        public string PluginName
        {
            get { return _pluginName; }
            set { _pluginName = value; }
        }
        #endregion

        #region Root
        private ManagementItem _root;
        public ManagementItem Root
        {
            get { return _root; }
            set { _root = value; }
        }
        #endregion

        
        #region IsQueryingItem
        private bool _isQueryingItem = false;
        public bool IsQueryingItem
        {
            get { return _isQueryingItem; }
        }
        #endregion

        /// <summary>
        /// Executes ManagementItem QueryItem() method.
        /// </summary>
        /// <param name="item">ManagementItem to query.</param>
        public virtual void OnQueryItem(ManagementItem item)
        {
            try
            {
                // IsQueryingItem stays true only while QueryItem runs and is reset in the finally
                // block even when the query throws.
                this._isQueryingItem = true;
                item.QueryItem();
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this line.
                throw ex;
            }
            finally
            {
                this._isQueryingItem = false;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using SourceCode.EventBus.Common.Enumerators;
using SourceCode.EventBus.Common.ObjectBrowser;

namespace SourceCode.EventBus.Common.Enumerators
{
    /// <summary>What a node of an object browser's tree stands for.</summary>
    public enum ListType
    {
        Folder,
        SmartObject,
        SmartObjectMethod,
        Activity,
        Event,
        Property
    }
}

namespace SourceCode.EventBus.Common.ObjectBrowser
{
    /// <summary>
    /// One level of an object browser's tree: the child nodes (Lists) and the data fields
    /// (Properties) found there.
    /// </summary>
    [Serializable]
    public class TreeData
    {
        public List<ListItem> Lists { get; } = new List<ListItem>();
        public List<PropertyItem> Properties { get; } = new List<PropertyItem>();

        public static int CompareListsByDisplayName(ListItem x, ListItem y)
        {
            return string.Compare(x.DisplayName, y.DisplayName, StringComparison.CurrentCulture);
        }
    }

    /// <summary>A node: ReturnData opens its level, EventIdentifier names the object it stands for.</summary>
    [Serializable]
    public class ListItem
    {
        public string DisplayName { get; set; }
        public string EventIdentifier { get; set; }
        public string ReturnData { get; set; }
        public string ImageClosed { get; set; }
        public string ImageOpen { get; set; }
        public ListType ListType { get; set; }
    }

    /// <summary>A data field an event can map, read by the named data provider.</summary>
    [Serializable]
    public class PropertyItem
    {
        public string ID { get; set; }
        public string DisplayName { get; set; }
        public string Image { get; set; }
        public bool isList { get; set; }
        public string DataType { get; set; }
        public string DataProvider { get; set; }
        public string DataProviderData { get; set; }
    }
}

namespace SourceCode.EventBus.Interfaces
{
    /// <summary>Browses the objects whose events the event bus can listen to.</summary>
    public interface IObjectBrowser
    {
        string ConnectionString { get; set; }
        TreeData GetTree(string data);
        TreeData GetListObject(string ID, string listType);
        TreeData Search(string searchString);
    }
}

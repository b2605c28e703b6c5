using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Categories.Client
{
    /// <summary>
    /// Reads and changes the category tree of the host server. The tree travels as XML:
    /// &lt;categories systemid=".."&gt;&lt;category id parentid name&gt;&lt;data type displayname&gt;value&lt;/data&gt;...
    /// </summary>
    public class CategoryServer : BaseAPI
    {
        public const string ServerName = "SourceCode.Categories.Runtime.CategoryServer";

        public enum categoryType { SmartObject = 1, Process = 2 }

        public enum dataType { SmartObject, SmartObjects, Process, Form, View }

        public CategoryManager GetCategoryManager(categoryType type, bool includeData)
        {
            return GetCategoryManager((int)type, includeData);
        }

        public CategoryManager GetCategoryManager(int rootCategoryId, bool includeData)
        {
            return CategoryManager.Create((string)RemoteSessionCall(ServerName, "GetCategories", rootCategoryId, includeData, null));
        }

        /// <summary>The category tree below the category of that name.</summary>
        public CategoryManager GetCategoryManager(string rootCategoryName, bool includeData)
        {
            return CategoryManager.Create((string)RemoteSessionCall(ServerName, "GetCategories", rootCategoryName, includeData, null));
        }

        public CategoryManager GetCategoryManagerData(int rootCategoryId, bool includeData, dataType type)
        {
            return CategoryManager.Create((string)RemoteSessionCall(ServerName, "GetCategories", rootCategoryId, includeData, type.ToString()));
        }

        public int AddCategory(Category parent, string name)
        {
            return (int)RemoteSessionCall(ServerName, "AddCategory", parent.Id, name);
        }

        public void DeleteCategory(Category category, int parentCategoryId)
        {
            RemoteSessionCall(ServerName, "DeleteCategory", category.Id);
        }

        public void AddCategoryData(Category category, string data, dataType type, string displayName)
        {
            RemoteSessionCall(ServerName, "AddCategoryData", category.Id, data, Normalize(type), displayName);
        }

        public void DeleteCategoryData(CategoryData categoryData)
        {
            RemoteSessionCall(ServerName, "DeleteCategoryData", categoryData.Id);
        }

        internal static string Normalize(dataType type)
        {
            return (type == dataType.SmartObjects ? dataType.SmartObject : type).ToString();
        }
    }

    /// <summary>A category tree read from the server.</summary>
    public class CategoryManager
    {
        public CategoryManager()
        {
            Categories = new CategoryCollection();
        }

        public CategoryCollection Categories { get; private set; }

        /// <summary>Id of the system root category.</summary>
        public int SystemId { get; private set; }

        public Category RootCategory { get; private set; }

        internal static CategoryManager Create(string xml)
        {
            var root = XElement.Parse(xml);
            var manager = new CategoryManager { SystemId = (int?)root.Attribute("systemid") ?? 1 };
            foreach (var c in root.Elements("category"))
            {
                var display = c.Element("metadata")?.Element("display");
                var category = new Category(manager)
                {
                    Id = (int)c.Attribute("id"),
                    ParentCatId = (int?)c.Attribute("parentid") ?? 0,
                    Name = (string)c.Attribute("name"),
                    Metadata = new CategoryMetadata { DisplayName = (string)display?.Element("displayname") ?? (string)c.Attribute("name"), Description = (string)display?.Element("description") }
                };
                foreach (var d in c.Elements("data"))
                {
                    CategoryServer.dataType type;
                    Enum.TryParse((string)d.Attribute("type"), out type);
                    category.DataList.Add(new CategoryData { Id = (int)d.Attribute("id"), CategoryId = category.Id, DataType = type, DisplayName = (string)d.Attribute("displayname"), Data = d.Value });
                }
                manager.Categories.Add(category);
            }
            manager.RootCategory = manager.Categories.GetCategoryById((int?)root.Attribute("rootid") ?? manager.SystemId);
            return manager;
        }
    }

    public class CategoryCollection : List<Category>
    {
        public Category GetCategoryById(int id)
        {
            return this.FirstOrDefault(c => c.Id == id);
        }
    }

    public class CategoryMetadata
    {
        public string DisplayName { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public class Category
    {
        private readonly CategoryManager _manager;

        internal Category(CategoryManager manager)
        {
            _manager = manager;
            DataList = new List<CategoryData>();
        }

        public int Id { get; set; }
        public int ParentCatId { get; set; }
        public string Name { get; set; }
        public CategoryMetadata Metadata { get; set; }
        public List<CategoryData> DataList { get; private set; }

        public Category ParentCategory
        {
            get { return _manager.Categories.GetCategoryById(ParentCatId); }
        }

        public Category[] GetChildCategories()
        {
            return _manager.Categories.Where(c => c.ParentCatId == Id && c.Id != Id).ToArray();
        }

        public override string ToString()
        {
            return Metadata.DisplayName;
        }
    }

    public class CategoryData
    {
        public int Id { get; set; }
        public int CategoryId { get; set; }
        public string Data { get; set; }
        public CategoryServer.dataType DataType { get; set; }
        public string DisplayName { get; set; }
    }
}

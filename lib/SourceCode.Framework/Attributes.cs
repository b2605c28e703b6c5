using System;
using System.Resources;

namespace SourceCode.Framework
{
    /// <summary>
    /// Looks a string up in the resources named by base name in the assembly of a type; the key
    /// itself is given back when the resources or the key are missing.
    /// </summary>
    internal static class ResourceText
    {
        public static string Get(string baseName, string key, Type type)
        {
            if (string.IsNullOrEmpty(baseName) || type == null)
                return key;
            try
            {
                return new ResourceManager(baseName, type.Assembly).GetString(key) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }

    /// <summary>Display name read from the resources of the type's assembly.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        private readonly string _baseName, _resourceName;
        private readonly Type _type;

        public DisplayNameAttribute(string resourceBaseName, string resourceName, Type resourceType)
        {
            _baseName = resourceBaseName;
            _resourceName = resourceName;
            _type = resourceType;
        }

        public override string DisplayName
        {
            get { return ResourceText.Get(_baseName, _resourceName, _type); }
        }
    }

    /// <summary>Description read from the resources of the type's assembly.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private readonly string _baseName, _resourceName;
        private readonly Type _type;

        public DescriptionAttribute(string resourceBaseName, string resourceName, Type resourceType)
        {
            _baseName = resourceBaseName;
            _resourceName = resourceName;
            _type = resourceType;
        }

        public override string Description
        {
            get { return ResourceText.Get(_baseName, _resourceName, _type); }
        }
    }

    /// <summary>Category read from the resources of the type's assembly.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class CategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        private readonly string _baseName;
        private readonly Type _type;

        public CategoryAttribute(string resourceBaseName, string resourceName, Type resourceType)
            : base(resourceName)
        {
            _baseName = resourceBaseName;
            _type = resourceType;
        }

        protected override string GetLocalizedString(string value)
        {
            return ResourceText.Get(_baseName, value, _type);
        }
    }
}

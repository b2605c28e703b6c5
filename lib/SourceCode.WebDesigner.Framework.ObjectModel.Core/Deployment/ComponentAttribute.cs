using System;

namespace SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment
{
    /// <summary>Where a component stands in a designer package.</summary>
    public enum ComponentLevel
    {
        Item = 0,
        Package = 1
    }

    /// <summary>When a component is loaded with its package.</summary>
    public enum ComponentLocation
    {
        Inline = 0,
        OnDemand = 1
    }

    /// <summary>What kind of thing a component describes.</summary>
    public enum ComponentType
    {
        Definition = 0,
        Action = 1
    }

    /// <summary>Group a component is listed under.</summary>
    public enum Category
    {
        None = 0,
        Common = 1
    }

    /// <summary>
    /// Marks a class of the designer's object model that <see cref="ComponentController"/> may build
    /// from JSON through its (controller, parent, json) constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ComponentAttribute : Attribute
    {
        public ComponentAttribute() { }
        public ComponentAttribute(int version) { Version = version; }
        public ComponentAttribute(ComponentLevel level) { Level = level; }
        public ComponentAttribute(ComponentLocation location) { Location = location; }
        public ComponentAttribute(ComponentType type) { Type = type; }
        public ComponentAttribute(Category category) { Category = category; }

        public int Version { get; }
        public ComponentLevel Level { get; }
        public ComponentLocation Location { get; }
        public ComponentType Type { get; }
        public Category Category { get; }
    }
}

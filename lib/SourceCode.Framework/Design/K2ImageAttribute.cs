using System;

namespace SourceCode.Framework.Design
{
    /// <summary>
    /// Names the type of the image (an icon control or a bitmap resource's type) that the
    /// designer shows for the class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class K2ImageAttribute : Attribute
    {
        public K2ImageAttribute(Type imageType)
        {
            ImageType = imageType;
        }

        public Type ImageType { get; private set; }
    }
}

namespace SourceCode.Framework.Design
{
    /// <summary>Names of the clipboard and drag and drop formats of the designer.</summary>
    public static class ClipBoardFormats
    {
        /// <summary>A persistable object saved by PersistableObject.CloneToStream.</summary>
        public const string CF_PersistableObjectFormat = "CF_PERSISTABLEOBJECTFORMAT";
    }
}

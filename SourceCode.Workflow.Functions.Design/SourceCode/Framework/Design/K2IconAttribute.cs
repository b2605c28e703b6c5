/*
 * Extends the toolbox bitmap attribute with an ImageName that records the file or resource name
 * passed in; the type-only constructor leaves ImageName null.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Design;

namespace SourceCode.Framework.Design
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class K2IconAttribute : ToolboxBitmapAttribute
    {
        public K2IconAttribute(string imageFile) : base(imageFile)
        {
            ImageName = imageFile;
        }

        public K2IconAttribute(Type t) : base(t)
        {
        }

        public K2IconAttribute(Type t, string name) : base(t, name)
        {
            ImageName = name;
        }

        public string ImageName { get; set; }
    }
}

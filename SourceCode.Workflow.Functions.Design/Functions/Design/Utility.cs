using System;
using System.Collections.Generic;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using SourceCode.Framework.Design;
using System.Drawing.Design;

namespace SourceCode.Workflow.Functions.Design
{
    public class Utility
    {
        /// <summary>
        /// Get all built in functions assemblies.
        /// </summary>
        /// <returns>Array of filenames to functions assemblies</returns>
        public static string[] GetAssemblies()
        {
            // Function libraries are found only as *.dll files in the "Functions" subfolder of the
            // configuration folder; the search does not include subdirectories.
            string functionsFolder = global::SourceCode.Configuration.ConfigurationManager.ConfigurationFolder;
            if (!String.IsNullOrEmpty(functionsFolder) && Directory.Exists(Path.Combine(functionsFolder, "Functions")))
            {
                return Directory.GetFiles(Path.Combine(functionsFolder, "Functions"), "*.dll");
            }
            else
            {
                return new string[0]; //empty array
            }
        }

        /// <summary>
        /// Gets the name from the type or method info of the object.
        /// </summary>
        /// <param name="obj">The object to lookup the name from</param>
        /// <returns>The name, 'No name' if the could be found.</returns>
        public static string GetName(object obj)
        {
            object[] attributes = null;
            string defaultName = "No name";
            if (obj is MethodInfo)
            {
                attributes = ((MethodInfo)obj).GetCustomAttributes(false);
                defaultName = ((MethodInfo)obj).Name;
            }
            else if (obj is ParameterInfo)
            {
                attributes = ((ParameterInfo)obj).GetCustomAttributes(false);
                defaultName = ((ParameterInfo)obj).Name;
            }
            // If obj is neither a MethodInfo nor a ParameterInfo, "No name" is returned.
            if (attributes != null)
            {
                try
                {
                    foreach (object attribute in attributes)
                    {
                        if (attribute is global::SourceCode.Framework.DisplayNameAttribute)
                        {
                            return ((global::SourceCode.Framework.DisplayNameAttribute)attribute).DisplayName;
                        }
                    }
                }
                catch { }
            }
            return defaultName;
        }

        /// <summary>
        /// Gets the description from attribute list
        /// </summary>
        /// <param name="attributes">List of attributes to look in for the description</param>
        /// <returns>The description, 'No description' if it could not be found</returns>
        public static string GetDescription(object[] attributes)
        {
            // A null attributes array throws inside the try, and the default text is returned.
            try
            {
                foreach (object attribute in attributes)
                {
                    if (attribute is global::SourceCode.Framework.DescriptionAttribute)
                    {
                        return ((global::SourceCode.Framework.DescriptionAttribute)attribute).Description;
                    }
                }
            }
            catch { }
            return "No description";
        }

        /// <summary>
        /// Gets the category from attribute list
        /// </summary>
        /// <param name="attributes">List of attributes to look through</param>
        /// <returns>The category if found, otherwise empty string</returns>
        public static string GetCategory(object[] attributes)
        {
            try
            {
                foreach (object attribute in attributes)
                {
                    if (attribute is global::SourceCode.Framework.CategoryAttribute)
                    {
                        return ((global::SourceCode.Framework.CategoryAttribute)attribute).Category;
                    }
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Gets the image for the type from attribute, returns null if there is no image
        /// </summary>
        /// <param name="type">The type to look up</param>
        /// <param name="attributes">Attributes to look in to find the icon</param>
        /// <returns>The icon, null if it could not be found</returns>
        public static Bitmap GetImage(Type type, object[] attributes)
        {
            try
            {
                foreach (object attribute in attributes)
                {
                    if(attribute is K2IconAttribute)
                    {
                        Image image = ((K2IconAttribute)attribute).GetImage(type);

                        // The image is copied through a PNG stream into a new Bitmap, so the
                        // returned bitmap does not depend on the attribute's image. If anything
                        // fails, null is returned.
                        MemoryStream stream = new MemoryStream();
                        image.Save(stream, ImageFormat.Png);

                        Bitmap bitmap;
                        using (Bitmap streamBitmap = new Bitmap(stream))
                        {
                            bitmap = new Bitmap(streamBitmap);
                        }
                        stream.Close();
                        stream.Dispose();

                        return bitmap;
                    }
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Checks if a parameter is optional or not.
        /// </summary>
        /// <param name="parameter">The parameter to check</param>
        /// <returns>True if parameter is optional, false otherwise.</returns>
        public static bool IsOptionalParameter(ParameterInfo parameter)
        {
            // The inherit flag is passed as true, but ParameterInfo.GetCustomAttributes ignores
            // it.
            foreach (object customAttributeObj in parameter.GetCustomAttributes(true))
            {
                if (customAttributeObj is OptionalAttribute) 
                {
                    return true;
                }
            }
            return false;
        }
    }
}

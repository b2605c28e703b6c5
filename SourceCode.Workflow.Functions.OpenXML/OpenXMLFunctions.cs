/*
 * Returns the text of a named content control in a Word document, read either from a file location
 * or from base64 content passed in as a string or a one-element array. Both public methods hand
 * the document to WordDocumentHelper, call GetContentControl and throw instead of returning a null
 * or empty result. For supplied content, GetFileContentFromObject first reduces the input to a
 * single string, which must then be base64 before it is decoded into bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.OpenXML;
using SourceCode.Workflow.Functions.OpenXML.Properties;

namespace SourceCode.Workflow.Functions.OpenXML
{
    using SourceCode.Workflow.Functions.Design;
    using SourceCode.Framework;
    using SourceCode.Framework.Design;

    /// <summary>
    /// Functions to get details or values from a Word with a Content Control
    /// </summary>
    [ExcludeFromK2Designer]
    [Category("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "CategoryExcelServices", typeof(OpenXMLFunctions))]
    public class OpenXMLFunctions
    {
        /// <summary>
        /// Gets the content from the word content control that is inside the Word Document by using the location of it
        /// </summary>
        /// <param name="location">String for location of the Word Document i.e. C:MyFolder/MyWord.docx</param>
        /// <param name="contentControlName">Name of the Content Control</param>
        [DisplayName("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "GetWordContentName", typeof(OpenXMLFunctions))]
        [Description("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "GetWordContentDescription", typeof(OpenXMLFunctions))]
        [K2Icon(typeof(OpenXMLFunctions), "Icons.xml_Event16.png")]
        public static string GetWordContent(
            [DisplayName("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramLocationName", typeof(OpenXMLFunctions))]
            [Description("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramLocationDescription", typeof(OpenXMLFunctions))]
            string location,
            [DisplayName("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramContentControlNameName", typeof(OpenXMLFunctions))]
            [Description("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramContentControlNameDescription", typeof(OpenXMLFunctions))]
            string contentControlName)
        {
            var wordDocumentHelper = new WordDocumentHelper(location);

            string retValue = wordDocumentHelper.GetContentControl(contentControlName);

            // A null or empty result is treated as a failure, so callers never receive an empty
            // string. The same message covers both a missing control and an empty document.
            if (!string.IsNullOrEmpty(retValue))
            {
                return retValue;
            }
            else
            {
                throw new Exception(Resources.ExceptionTagNameEmptyOrDocumentEmpty);
            }
        }

        /// <summary>
        /// Gets the content from the word content control that is inside the Word Document by using the document contents
        /// </summary>
        /// <param name="fileContent">XML/base64string document contents</param>
        /// <param name="contentControlName">Name of the Content Control</param>
        [DisplayName("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "GetWordContentFromFileName", typeof(OpenXMLFunctions))]
        [Description("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "GetWordContentFromFileDescription", typeof(OpenXMLFunctions))]
        [K2Icon(typeof(OpenXMLFunctions), "Icons.xml_Event16.png")]
        public static string GetWordContentFromFile(
            [DisplayName("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramFileContent", typeof(OpenXMLFunctions))]
            [Description("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramFileContentDescription", typeof(OpenXMLFunctions))]
            object fileContent,
            [DisplayName("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramContentControlNameName", typeof(OpenXMLFunctions))]
            [Description("SourceCode.Workflow.Functions.OpenXML.Properties.Resources", "paramContentControlNameDescription", typeof(OpenXMLFunctions))]
            string contentControlName)
        {
            // This check must come before GetFileContentFromObject, which calls GetType on its
            // argument and would otherwise fail with a NullReferenceException.
            if (fileContent == null)
            {
                throw new ArgumentNullException(Resources.ExceptionNoFilePassed);
            }

            // The result is a string taken either from a string argument or from the only element
            // of an array; every other shape throws inside the helper.
            var fileContentAsString = GetFileContentFromObject(fileContent);

            if (string.IsNullOrEmpty(fileContentAsString))
            {
                throw new Exception(Resources.ExceptionFileContentEmpty);
            }

            // Content that is not base64 skips this block and reaches the throw at the end. Raw
            // XML text is therefore rejected even though it is a string.
            if (WordDocumentHelper.IsBase64String(fileContentAsString))
            {
                // The decoded bytes go to the byte-array constructor of the helper, so no file
                // path is involved on this route.
                var base64DecodedContent = System.Convert.FromBase64String(fileContentAsString);

                var wordFromBase64 = new WordDocumentHelper(base64DecodedContent);
                var retText = wordFromBase64.GetContentControl(contentControlName);

                // An empty or missing control value is rejected here just as in GetWordContent,
                // but with a message that names only the control.
                if (!string.IsNullOrEmpty(retText))
                {
                    return retText;
                }
                else
                {
                    throw new Exception(Resources.ExceptionTagNameEmpty);
                }
            }

            throw new Exception(Resources.ExceptionFileNotBase64String);
        }

        /// <summary>Gets the file content from an object.</summary>
        /// <param name="fileContent">Content of the file.</param>
        /// <returns>A string containing the document xml.</returns>
        private static string GetFileContentFromObject(object fileContent)
        {
            string fileContentAsString;
            // Arrays are tested before strings. Array covariance lets a string[] or object[] pass
            // the cast below, while an array of value types such as byte[] throws
            // InvalidCastException at the cast.
            if (fileContent.GetType().IsArray)
            {
                var fileContentsArray = (IEnumerable<object>)fileContent;
                // Count enumerates the array. For example, new[] { "a", "b" } throws here, while
                // an empty array has a count of 0 and falls through to the null test.
                if (fileContentsArray.Count() > 1)
                {
                    throw new Exception(Resources.ExceptionMultipleFilesAdded);
                }
                else if (fileContentsArray.FirstOrDefault() == null)
                {
                    throw new Exception(Resources.ExceptionNoFilePassed);
                }
                else
                {
                    // A single string element comes back unchanged; any other element contributes
                    // whatever its ToString returns.
                    fileContentAsString = fileContentsArray.First().ToString();
                }
            }
            else if (fileContent is string)
            {
                fileContentAsString = fileContent.ToString();
            }
            else
            {
                // Any value that is neither an array nor a string, such as a boxed int, ends here.
                throw new Exception(Resources.ExceptionIncorrectFileContentFormat);
            }
            return fileContentAsString;
        }
    }
}

/*
 * Carries one content control found in a Word document: its tag name, its properties element and
 * the Text elements inside it.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;

namespace SourceCode.OpenXML
{
    public class ContentControlItem
    {
        #region Properties
        public string TagName { get; set; }
        public SdtProperties StdProperties { get; set; }
        public IEnumerable<Text> Content { get; set; }
        #endregion

        #region Constructor
        public ContentControlItem()
        {
            
        }
        #endregion
    }
}

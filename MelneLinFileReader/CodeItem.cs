/*
 * Exposes a code item's text, metadata, type number and property template as read-only values, and
 * maps the type number to one of the static template sets held on Application.
 */
namespace MelneLinFileReader
{
    public partial class CodeItem
    {
        private int m_FileVersion;
        private string m_Code;
        private uint m_CodeItemType;
        private string m_MetaData;
        private PropertyTemplate m_PropertyTemplate = new PropertyTemplate();

        /// <summary>
        /// Maps m_CodeItemType 0 through 8 to one static Application template set each; any other
        /// value, such as 9, falls through the switch and returns null.
        /// </summary>
        private PropertyTemplates GetPropertyTemplates()
        {
            switch (this.m_CodeItemType)
            {
                case 0:
                    return Application.m_EventCodeItem;

                case 1:
                    return Application.m_PrecRule;

                case 2:
                    return Application.m_StartRule;

                case 3:
                    return Application.m_DestRule;

                case 4:
                    return Application.m_SucRule;

                case 5:
                    return Application.m_LineRule;

                case 6:
                    return Application.m_Exception;

                case 7:
                    return Application.m_EscRule;

                case 8:
                    return Application.m_EscAction;
            }
            return null;
        }

        public string Code
        {
            get
            {
                return this.m_Code;
            }
        }

        public int CodeItemType
        {
            get
            {
                // The stored uint is cast to int, so in the default unchecked context a value
                // above int.MaxValue, such as 4294967295, comes back as -1.
                return (int)this.m_CodeItemType;
            }
        }

        public string MetaData
        {
            get
            {
                return this.m_MetaData;
            }
        }

        public PropertyTemplate PropertyTemplate
        {
            get
            {
                return this.m_PropertyTemplate;
            }
        }
    }
}

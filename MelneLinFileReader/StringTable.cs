/*
 * String table made of StringTableEntry values; ExportServer owns one. StringTable builds its own
 * property template in its constructor.
 */
using System;

namespace MelneLinFileReader
{
    public partial class StringTableEntry : Super
    {
        private String m_Value;

        public String Value { get { return m_Value; } }
    }

    public partial class StringTable : SuperCollection<StringTableEntry>
    {
        PropertyTemplate m_PropertyTemplate;

        public StringTable()
        {
            m_PropertyTemplate = new PropertyTemplate();
        }

        public PropertyTemplate PropertyTemplate
        { get { return m_PropertyTemplate; } }
    }
}

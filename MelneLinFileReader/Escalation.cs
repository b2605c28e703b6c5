/*
 * Holds one escalation as read-only state: one code item for the rule and one for the action, plus
 * description, metadata and the template pair, each returned by a getter with no setter shown.
 */
namespace MelneLinFileReader
{
    using System;

    /// <summary>
    /// Escalation with a rule deciding when it fires and an action run when it does.
    /// </summary>
    public partial class Escalation : Super
    {
        private string m_Description;
        /// <summary>
        /// CodeItem maps kinds 7 and 8 to Application.m_EscRule and m_EscAction, the lists matching
        /// these two slots by name.
        /// </summary>
        private CodeItem m_Rule;
        private CodeItem m_Action;
        private string m_MetaData;
        private Template m_Template;
        private PropertyTemplate m_PropertyTemplate;

        public string Description
        {
            get
            {
                return this.m_Description;
            }
        }

        public CodeItem Rule
        {
            get
            {
                return this.m_Rule;
            }
        }

        public CodeItem Action
        {
            get
            {
                return this.m_Action;
            }
        }

        public string MetaData
        {
            get
            {
                return this.m_MetaData;
            }
        }

        public Template Template
        {
            get
            {
                return this.m_Template;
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

/*
 * Loads templates from the child elements of an XML node and finds one by type name for
 * Template.GetDefinition.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    internal class Templates : SuperCollection<Template>
    {
        public Templates()
        {
        }

        /// <summary>
        /// Skips non-element children; each Template is added before it reads its attributes, so an
        /// entry remains even if its LoadXML throws. The finally block disposes the enumerator as a
        /// foreach would.
        /// </summary>
        internal void LoadXML(XmlNode node)
        {
            IEnumerator enumerator = node.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlNode current = (XmlNode)enumerator.Current;
                    // Comments and other non-element nodes hold no template.
                    if (current.NodeType != XmlNodeType.Element) continue;
                    Template item = new Template();
                    this.Add(item);
                    item.LoadXML(current);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Compares Type ignoring case and returns the first match; otherwise it returns the first
        /// template, or null only when the collection is empty.
        /// </summary>
        internal Template FindType(string type)
        {
            foreach (Template current in this)
            {
                if (string.Compare(current.m_Type, type, true) == 0)
                {
                    return current;
                }
            }
            using (IEnumerator<Template> enumerator = this.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    return enumerator.Current;
                }
            }
            return null;
        }
    }
}

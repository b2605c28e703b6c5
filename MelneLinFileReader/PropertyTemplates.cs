/*
 * Loads property templates from the child elements of an XML node and looks one up by its type
 * name.
 */
namespace MelneLinFileReader
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    internal class PropertyTemplates : SuperCollection<PropertyTemplate>
    {
        public PropertyTemplates()
        {
        }

        /// <summary>
        /// Each template is added before its attributes are read, so if LoadXML throws on a child,
        /// that partly filled entry stays in the collection. The finally block disposes the
        /// enumerator as a foreach would.
        /// </summary>
        internal void LoadXML(XmlNode node)
        {
            IEnumerator enumerator = node.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlNode current = (XmlNode) enumerator.Current;
                    // Comments and other non-element nodes hold no template.
                    if (current.NodeType != XmlNodeType.Element) continue;
                    PropertyTemplate item = new PropertyTemplate();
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
        /// Matches Type ignoring case and returns the first hit; with no hit it returns the first
        /// template, and null only when the set is empty. For entries "Text" and "Date", "date"
        /// gives "Date" and "Time" gives "Text".
        /// </summary>
        internal PropertyTemplate FindType(string type)
        {
            foreach (PropertyTemplate current in this)
            {
                if (string.Compare(current.m_Type, type, true) == 0)
                {
                    return current;
                }
            }
            using (IEnumerator<PropertyTemplate> enumerator = this.GetEnumerator())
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

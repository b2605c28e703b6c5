using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using SourceCode.Workflow.ItemReferences.Base.Properties;

namespace SourceCode.Workflow.ItemReferences.Base
{
    /// <summary>
    /// Utilities.
    /// </summary>
    public static class Utilities
    {
        #region Consts

        /// <summary>
        /// Xml element "itemReference".
        /// </summary>
        public const string Xml_ItemReferenceElement = "itemReference"; // item reference

        /// <summary>
        /// Xml element "settings".
        /// </summary>
        public const string Xml_ItemReferenceSettingsElement = "settings"; // item reference settings

        /// <summary>
        /// Xml element "items".
        /// </summary>
        public const string Xml_ItemReferenceItemsElement = "items"; // item reference items

        /// <summary>
        /// Xml element "item".
        /// </summary>
        public const string Xml_ItemReferenceItemElement = "item"; // item reference item

        /// <summary>
        /// Xml attribute "name".
        /// </summary>
        public const string Xml_ItemReferenceNameAttribute = "name"; // item reference name

        /// <summary>
        /// Xml attribute "displayName".
        /// </summary>
        public const string Xml_ItemReferenceDisplayNameAttribute = "displayName"; // item reference displayName

        /// <summary>
        /// Xml attribute "primary".
        /// </summary>
        public const string Xml_ItemReferencePrimaryAttribute = "primary"; // primary

        /// <summary>
        /// Xml attribute "type".
        /// </summary>
        public const string Xml_ItemReferenceTypeAttribute = "type"; // item reference type

        /// <summary>
        /// Xml attribute "tag".
        /// </summary>
        public const string Xml_ItemReferenceTagAttribute = "tag"; // item reference tag

        /// <summary>
        /// Xml attribute "startMode".
        /// </summary>
        public const string Xml_ItemReferenceStartModeAttribute = "startMode"; // item reference startMode

        /// <summary>
        /// Xml attribute "primaryReference".
        /// </summary>
        public const string Xml_ItemReferencePrimaryReferenceAttribute = "primaryReference"; // item reference primaryReference

        /// <summary>
        /// Xml element "itemReferences".
        /// </summary>
        public const string Xml_ItemReferencesElement = "itemReferences";

        /// <summary>
        /// Xml element "definition".
        /// </summary>
        public const string Xml_ItemReferenceDefinitionElement = "definition";

        /// <summary>
        /// Xml attribute "lastId".
        /// </summary>
        public const string Xml_ItemReferencesLastIDAttribute = "lastId";

        /// <summary>
        /// Xml attribute "id".
        /// </summary>
        public const string Xml_ItemReferencesItemIDAttribute = "id";
        #endregion

        #region Create

        /// <summary>
        /// Create an item reference with only a put on a string containing the xml of current item references.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="displayName">Item reference displayName.</param>
        /// <param name="type">Item reference type.</param>
        /// <param name="settingsXml">Item reference settings xml.</param>
        /// <param name="itemsXml">Item reference items xml.</param>
        /// <returns>Xml of added item reference.</returns>
        public static string CreateItemReference(string itemReferencesXml, string name, string displayName, string type, string settingsXml = "", string itemsXml = "")
        {
            return CreateReference(itemReferencesXml, name, displayName, type, false, settingsXml, itemsXml);            
        }

        /// <summary>
        /// Create an item reference with only a put on a string containing the xml of current item references.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="displayName">Item reference displayName.</param>
        /// <param name="type">Item reference type.</param>
        /// <param name="primary">Indicated if item references is primary.</param>
        /// <param name="settingsXml">Item reference settings xml.</param>
        /// <param name="itemsXml">Item reference items xml.</param>
        /// <returns>Xml of added item reference.</returns>
        public static string CreateItemReference(string itemReferencesXml, string name, string displayName, string type, bool primary, string settingsXml = "", string itemsXml = "")
        {
            return CreateReference(itemReferencesXml, name, displayName, type, primary, settingsXml, itemsXml);            
        }

        /// <summary>
        /// Create an item reference with only a put on a string containing the xml of current item references.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="displayName">Item reference displayName.</param>
        /// <param name="type">Item reference type.</param>
        /// <param name="startMode">Item reference startMode.</param>
        /// <param name="primaryReference">Item reference primaryReference.</param>
        /// <param name="primary">Indicated if item references is primary.</param>
        /// <param name="settingsXml">Item reference settings xml.</param>
        /// <param name="itemsXml">Item reference items xml.</param>
        /// <returns>Xml of added item reference.</returns>
        public static string CreateItemReference(string itemReferencesXml, string name, string displayName, string type, string startMode, string primaryReference, bool primary, string settingsXml = "", string itemsXml = "")
        {
            return CreateReference(itemReferencesXml, name, displayName, type, primary, settingsXml, itemsXml, startMode, primaryReference);
        }

        /// <summary>
        /// This is the single path behind all CreateItemReference overloads. Empty startMode and
        /// primaryReference are the defaults when an overload does not supply them.
        /// </summary>
        internal static string CreateReference(string itemReferencesXml, string name, string displayName, string type, bool primary, string settingsXml = "", string itemsXml = "", string startMode = "", string primaryReference = "")
        {
            string result = string.Empty;

            XDocument xdoc = null;

            // An empty or null input starts a fresh document with an empty itemReferences root.
            // The new reference becomes its first child.
            if (string.IsNullOrEmpty(itemReferencesXml))
            {
                xdoc = CreateDefaultItemReferencesXml();
            }
            else
            {
                // For a non-empty input, validation either passes or throws. xdoc is therefore
                // always set before it is used below.
                if (ValidateItemReferenceSchema(itemReferencesXml))
                {
                    xdoc = XDocument.Parse(CheckItemReferenceAttributes(itemReferencesXml));
                }
            }

            // Names must be unique. The search uses // so a match at any depth counts as a
            // duplicate, and the duplicate is reported through DuplicateItemReferenceException.
            if (xdoc.Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name)) != null)
            {
                throw new DuplicateItemReferenceException(string.Format(Resources.IR_Already_Exist, name));
            }

            var ir = new ItemReference(name, displayName, type, settingsXml, itemsXml, primary, startMode, primaryReference);

            // The new reference is appended as the last child of the root, after any that already
            // exist.
            xdoc.Root.Add(ir.GetXml());

            result = xdoc.ToString();

            return result;
        }

        /// <summary>
        /// This normalises every child of the root before a new reference is added. A missing
        /// primary attribute becomes "false". Each items element gets a lastId, and every item gets
        /// an id.
        /// </summary>
        private static string CheckItemReferenceAttributes(string itemReferenceXml)
        {
            if(string.IsNullOrEmpty(itemReferenceXml))
            {
                throw new Exception(Resources.IR_Not_Found);
            }

            XElement root = XElement.Parse(itemReferenceXml);

            if (root != null && root.Elements().Count() > 0)
            {
                foreach (XElement xItemReference in root.Elements())
                {
                    if (xItemReference.Attribute(Xml_ItemReferencePrimaryAttribute) == null)
                        xItemReference.Add(new XAttribute(Xml_ItemReferencePrimaryAttribute, "false"));

                    XElement xItem = xItemReference.Element(Xml_ItemReferenceItemsElement);
                    if (xItem != null)
                    {
                        // Ids continue from the stored lastId, or from 0 when it is absent. An
                        // item that already has an id resets the counter to that id, so later
                        // unnumbered items follow it. For example, lastId 0 and items [none, 5,
                        // none] get ids 1, 5, 6, and lastId becomes 6. A non-numeric lastId or id
                        // throws a FormatException from Convert.ToInt32.
                        int lastId = 0;

                        if (xItem.Attribute(Xml_ItemReferencesLastIDAttribute) == null)
                            xItem.Add(new XAttribute(Xml_ItemReferencesLastIDAttribute, lastId.ToString()));
                        else
                            lastId = Convert.ToInt32(xItem.Attribute(Xml_ItemReferencesLastIDAttribute).Value);

                        foreach (XElement _item in xItem.Elements())
                        {
                            if (_item.Attribute(Xml_ItemReferencesItemIDAttribute) != null)
                                lastId = Convert.ToInt32(_item.Attribute(Xml_ItemReferencesItemIDAttribute).Value);
                            else
                            {
                                ++lastId;
                                _item.Add(new XAttribute(Xml_ItemReferencesItemIDAttribute, lastId.ToString()));
                            }
                        }
                        // The attribute is guaranteed to exist at this point, because it was added
                        // above when missing. The final counter is written back so the next added
                        // item can continue from it.
                        xItem.Attribute(Xml_ItemReferencesLastIDAttribute).Value = lastId.ToString();
                    }
                }
            }

            return root.ToString();
        }

        /// <summary>
        /// This only ever returns true; any violation throws instead. Callers that test the result
        /// therefore never see false. The root must be either itemReferences or a single
        /// itemReference. Under itemReferences, name, displayName and type only need to be present
        /// and may be empty. A lone itemReference must have a non-empty name and type.
        /// </summary>
        private static bool ValidateItemReferenceSchema(string itemReferenceXml)
        {
            if (string.IsNullOrEmpty(itemReferenceXml))
            {
                throw new Exception(Resources.IR_Not_Found);
            }

            XElement root = XElement.Parse(itemReferenceXml);

            if(!root.Name.LocalName.Equals(Xml_ItemReferencesElement) && !root.Name.LocalName.Equals(Xml_ItemReferenceElement))
            {
                throw new Exception(Resources.Invalid_IR_Xml);
            }


            if (root != null && root.Elements().Count() > 0)
            {
                if (root.Name.LocalName.Equals(Xml_ItemReferencesElement))
                {
                    foreach (XElement xItemReference in root.Elements())
                    {
                        if (xItemReference.Attribute(Xml_ItemReferenceNameAttribute) == null)
                        {
                            throw new Exception(string.Format(Resources.IR_Missing_Attribute,
                                                              Xml_ItemReferenceNameAttribute));
                        }

                        if (xItemReference.Attribute(Xml_ItemReferenceDisplayNameAttribute) == null)
                        {
                            throw new Exception(string.Format(Resources.IR_Missing_Attribute,
                                                              Xml_ItemReferenceDisplayNameAttribute));
                        }

                        if (xItemReference.Attribute(Xml_ItemReferenceTypeAttribute) == null)
                        {
                            throw new Exception(string.Format(Resources.IR_Missing_Attribute, Xml_ItemReferenceTypeAttribute));
                        }
                    }
                }

                if (root.Name.LocalName.Equals(Xml_ItemReferenceElement))
                {
                    if (root.Attribute(Xml_ItemReferenceNameAttribute) == null || string.IsNullOrEmpty(root.Attribute(Xml_ItemReferenceNameAttribute).Value))
                    {
                        throw new Exception(string.Format(Resources.IR_Missing_Attribute,
                                                              Xml_ItemReferenceNameAttribute));
                    }

                    if (root.Attribute(Xml_ItemReferenceDisplayNameAttribute) == null)
                    {
                        throw new Exception(string.Format(Resources.IR_Missing_Attribute,
                                                          Xml_ItemReferenceDisplayNameAttribute));
                    }

                    if (root.Attribute(Xml_ItemReferenceTypeAttribute) == null || string.IsNullOrEmpty(root.Attribute(Xml_ItemReferenceTypeAttribute).Value))
                    {
                        throw new Exception(string.Format(Resources.IR_Missing_Attribute, Xml_ItemReferenceTypeAttribute));
                    }
                }
                
            }

            return true;
        }

        /// <summary>
        /// Create a default item references xml.
        /// </summary>
        /// <returns>Item references xml.</returns>
        private static XDocument CreateDefaultItemReferencesXml()
        {
            // The XDeclaration is kept on the XDocument. XDocument.ToString omits it, so the text
            // returned to callers has no declaration.
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XElement(Xml_ItemReferencesElement));
        }
        #endregion

        #region Read

        /// <summary>
        /// Check if a given item reference exists inside an xml string of item references.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Indicates if an item reference exists.</returns>
        public static bool ItemReferenceExists(string itemReferencesXml, string name)
        {
            bool exists = false;

            // An empty or null input means no references exist. The result is false rather than an
            // exception.
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                // The // search matches a reference with this name at any depth, as
                // CreateReference does.
                exists = (XDocument.Parse(itemReferencesXml).Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name)) != null);
            }

            return exists;
        }

        /// <summary>
        /// Get an item reference from an xml string containing item references.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Item reference.</returns>
        public static ItemReference GetItemReference(string itemReferencesXml, string name)
        {           
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                // The lookup runs first and schema validation second. When the name is absent,
                // null is returned even for a malformed document. When the name is present, a
                // schema violation anywhere in the document throws instead of returning null.
                XElement xir = XDocument.Parse(itemReferencesXml).Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name));

                if (xir != null)
                    if (ValidateItemReferenceSchema(itemReferencesXml)) return new ItemReference(xir);
                    else
                    {
                        return null;
                    }
            }
            return null;
        }

        /// <summary>
        /// Returns all item references of an item references xml.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <returns>All item references.</returns>
        public static ItemReference[] GetAllItemReferences(string itemReferencesXml)
        {
            // Every child element of the root becomes an ItemReference. There is no type filter
            // and no schema check, and an empty or null input yields an empty array.
            var irs = new List<ItemReference>();
            
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {

                foreach (XElement irElement in XDocument.Parse(itemReferencesXml).Root.Elements())
                {
                    irs.Add(new ItemReference(irElement));
                }
            }

            return irs.ToArray();
        }

        /// <summary>
        /// Get all item references of a given type.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="type">Item references type.</param>
        /// <returns>Xml of matching item references.</returns>
        public static ItemReference[] GetItemReferences(string itemReferencesXml, string type = "")
        {
            var irlist = new List<ItemReference>();
            
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                XDocument xdoc = XDocument.Parse(itemReferencesXml);

                string xpath = string.Empty;

                // An empty type selects every itemReference at any depth. Otherwise only those
                // whose type attribute equals the given value are selected.
                if (!string.IsNullOrEmpty(type))
                {
                    xpath = "//itemReference" + XPathAttributeQuery(Xml_ItemReferenceTypeAttribute, type);
                }
                else
                {
                    xpath = "//itemReference";
                }

                foreach (XElement irElement in xdoc.Root.XPathSelectElements(xpath))
                {
                    irlist.Add(new ItemReference(irElement));                    
                }                            
            }

            return irlist.ToArray();
        }
        #endregion

        #region Update

        /// <summary>
        /// Update an item reference in an item references xml.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="itemReference">Item reference to update.</param>
        /// <returns>Updated item reference xml.</returns>
        public static string UpdateItemReference(string itemReferencesXml, ItemReference itemReference)
        {
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                XDocument xdoc = XDocument.Parse(itemReferencesXml);

                // The null check runs only after the document has been parsed. A non-empty but
                // malformed document therefore throws a parse error first.
                if (itemReference == null)
                {
                    throw new ArgumentNullException(Resources.IR_Does_Not_Exist);
                }

                // The named reference must already exist in the document. It is removed and the
                // new XML is appended, so the updated reference moves to the end of the root's
                // children.
                xdoc.Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, itemReference.Name)).Remove();

                xdoc.Root.Add(itemReference.GetXml());
                
                return xdoc.ToString();
            }
            else
            {
                // This message is built from itemReference.Name, so the method reads itemReference
                // even when the document text is empty.
                throw new Exception(String.Format(Resources.IR_Not_Found, itemReference.Name));
            }
        }

        /// <summary>
        /// Update the settings of an item reference (XML String).
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="settings">Item reference settings.</param>
        /// <returns>Xml of updated item reference.</returns>
        public static string UpdateSettings(string itemReferencesXml, string name, Settings settings)
        {
            // The Settings object is serialised and sent through the string overload, so both
            // overloads share one code path.
            return UpdateSettings(itemReferencesXml, name, settings.GetXml());
        }

        /// <summary>
        /// Update the settings of an item reference (XML String).
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="settingsXml">Item reference settings xml.</param>
        /// <returns>Xml of updated item reference.</returns>
        public static string UpdateSettings(string itemReferencesXml, string name, string settingsXml)
        {
            // Both an empty document and an unknown name throw IR_Not_Found with the given name.
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                XDocument xdoc = XDocument.Parse(itemReferencesXml);

                XElement xdocIr = xdoc.Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name));

                if (xdocIr != null)
                {
                    // Settings are replaced by rebuilding the whole reference from its element and
                    // re-serialising it. The rebuilt element is appended at the end, which changes
                    // the order of references in the output.
                    ItemReference ir = new ItemReference(xdocIr);

                    ir.Settings = new Settings(settingsXml);

                    xdocIr.Remove();
                    xdoc.Root.Add(ir.GetXml());
                }
                else
                {
                    throw new Exception(String.Format(Resources.IR_Not_Found, name));
                }

                return xdoc.ToString();
            }
            else
            {
                throw new Exception(String.Format(Resources.IR_Not_Found, name));
            }
        }
        #endregion

        #region Mapping
        /// <summary>
        /// Generate a IR Xml string based on a source Item reference Xml and a target IR Xml, along with a dictionary of mappings between the two.
        /// </summary>
        /// <param name="sourceXml">Source IR Xml</param>
        /// <param name="targetXml">Target IR Xml</param>
        /// <param name="mappings">Dictionary where each key is the name of an item reference in the source Xml and each value is an item reference in the target xml.</param>
        /// <returns>Target Mapped Xml</returns>
        public static string MapItemReferences(string sourceXml, string targetXml, IEnumerable<KeyValuePair<string, string>> mappings)
        {
            if (mappings == null)
            {
                throw new ArgumentNullException("mappings");
            }

            if (string.IsNullOrEmpty(sourceXml))
            {
                throw new ArgumentNullException("sourceXml");
            }

            if (string.IsNullOrEmpty(targetXml))
            {
                throw new ArgumentNullException("targetXml");
            }

            XDocument outputXmlDoc = XDocument.Parse(targetXml);

            // Elements() is evaluated lazily, so each mapping re-scans the current children. Every
            // child in both documents must carry a name attribute for these lookups to work.
            var sourceXElements = XDocument.Parse(sourceXml).Root.Elements();

            var targetXElements = outputXmlDoc.Root.Elements();

            // Mappings are applied in order. If two mappings name the same target, the later one's
            // items replace the earlier ones.
            foreach (var mapping in mappings)
            {

                var sourceElement = sourceXElements.Where(x => x.Attribute(Xml_ItemReferenceNameAttribute).Value == mapping.Key).FirstOrDefault();
                var targetElement = targetXElements.Where(x => x.Attribute(Xml_ItemReferenceNameAttribute).Value == mapping.Value).FirstOrDefault();

                if (sourceElement == null)
                {
                    throw new Exception(string.Format(Resources.IR_Not_Found, mapping.Key));
                }

                if (targetElement == null)
                {
                    throw new Exception(string.Format(Resources.IR_Not_Found, mapping.Value));
                }

                XElement _targetItem = targetElement.XPathSelectElement(Xml_ItemReferenceItemsElement);

                XElement _sourceItem = sourceElement.XPathSelectElement(Xml_ItemReferenceItemsElement);

                // The items element is replaced only when both sides have one. A reference without
                // items on either side is left as it was in the target.
                if (_targetItem != null && _sourceItem != null)
                {
                    // The source element already has a parent. LINQ to XML therefore inserts a
                    // copy, and the source document is left unchanged.
                    _targetItem.ReplaceWith(_sourceItem);
                }
            }

            // Only the target text is returned. Target references that no mapping names pass
            // through untouched.
            string result = outputXmlDoc.ToString();

            return result;
        }
        #endregion

        #region Settings

        /// <summary>
        /// Get the settings of an item reference (object).
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Item reference settings.</returns>
        public static Settings GetSettings(string itemReferencesXml, string name)
        {
            // Settings come from GetItemReference, so the same validation applies here. A missing
            // name throws here instead of returning null.
            ItemReference ir = GetItemReference(itemReferencesXml, name);

            if (ir != null)
            {
                return ir.Settings;
            }

            throw new Exception(string.Format(Resources.IR_Does_Not_Exist, name));
        }
        #endregion

        #region Items

        /// <summary>
        /// Get the items of an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Array of item reference item.</returns>
        public static ItemReferenceItem[] GetItems(string itemReferencesXml, string name)
        {
            ItemReference ir = GetItemReference(itemReferencesXml, name);

            if (ir != null)
            {
                // This returns a copy of the item list as an array. Changing the array does not
                // change the reference.
                return ir.Items.ToArray();
            }
            else
            {
                throw new Exception(String.Format(Resources.IR_Not_Found, name));
            }
        }

        /// <summary>
        /// Get the Items contained within an itemReference items node
        /// </summary>
        /// <param name="itemsXml"></param>
        /// <returns></returns>
        public static ItemReferenceItem[] GetItems(string itemsXml)
        {
            var items = new List<ItemReferenceItem>();

            // An empty or null input yields an empty array. Otherwise each child of the parsed
            // root becomes one item, in document order.
            if (!string.IsNullOrEmpty(itemsXml))
            {
                XElement root = XElement.Parse(itemsXml);

                foreach (XElement itemXml in root.Elements())
                {
                    ItemReferenceItem item = new ItemReferenceItem(itemXml);

                    items.Add(item);
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// Update the item of an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="itemsXml">New elements xml.</param>
        /// <returns>Item references new xml.</returns>
        public static string UpdateItems(string itemReferencesXml, string name, string itemsXml)
        {
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                ItemReference ir = GetItemReference(itemReferencesXml, name);

                if (ir != null)
                {
                    List<ItemReferenceItem> newItems = new List<ItemReferenceItem>();

                    // itemsXml must be non-empty well-formed XML. Each child of its root becomes
                    // an item tied to the reference that was found. The items' wrapper element
                    // name is not checked.
                    XElement root = XElement.Parse(itemsXml);

                    foreach (XElement itemXml in root.Elements())
                    {
                        newItems.Add(new ItemReferenceItem(itemXml, ir));
                    }

                    // The returned XML is whatever ItemReference.UpdateItems produces for the new
                    // list.
                    return ir.UpdateItems(newItems);
                }
                else
                {
                    throw new Exception(string.Format(Resources.IR_Not_Found, name));
                }
            }
            else
            {
                throw new Exception(string.Format(Resources.IR_Not_Found, name));
            }
        }

        /// <summary>
        /// Update the items of an item reference.
        /// </summary>
        /// <param name="itemReference">Item reference.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="newItems">New elements xml.</param>
        /// <returns>Item references new xml.</returns>
        public static string UpdateItems(ItemReference itemReference, string name, List<ItemReferenceItem> newItems)
        {
            // This delegates to the reference object without parsing any XML. name is used only to
            // build the error message.
            if (itemReference != null)
            {
                return itemReference.UpdateItems(newItems);
            }
            else
            {
                throw new Exception(string.Format(Resources.IR_Not_Found, name));
            }
        }
        #endregion

        # region Number of items

        /// <summary>
        /// Get the number of items of an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Item reference number of items.</returns>
        public static int GetItemCount(string itemReferencesXml, string name)
        {
            // An empty document and an unknown name both throw. Only a found reference returns a
            // count.
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                XElement root = XDocument.Parse(itemReferencesXml).Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name));

                if (root != null)
                {
                    // A reference without an items element has zero items, not an error. Only
                    // children named item are counted.
                    if (root.Element(Xml_ItemReferenceItemsElement) == null)
                    {
                        return 0;
                    }

                    return root.Element(Xml_ItemReferenceItemsElement).Elements(Xml_ItemReferenceItemElement).Count();
                }
                else
                {
                    throw new Exception(string.Format(Resources.IR_Not_Found, name));
                }
            }
            else
            {
                throw new Exception(string.Format(Resources.IR_Not_Found, name));
            }
        }
        #endregion

        # region Clear items

        /// <summary>
        /// Clear items of an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Xml of item references.</returns>
        public static string ClearItems(string itemReferencesXml, string name)
        {
            // The whole document is returned with only the named reference's items emptied.
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                XDocument xdoc = XDocument.Parse(itemReferencesXml);

                XElement ir = xdoc.Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name));

                if (ir != null)
                {
                    // The items element itself is kept, including its attributes such as lastId.
                    // Only its children are removed.
                    if (ir.Element(Xml_ItemReferenceItemsElement) != null)
                    {
                        //Remove all items nodes
                        ir.Element(Xml_ItemReferenceItemsElement).RemoveNodes();
                    }

                    return xdoc.ToString();
                }
                else
                {
                    throw new Exception(string.Format(Resources.IR_Not_Found, name));
                }
            }
            else
            {
                throw new Exception(string.Format(Resources.IR_Not_Found, name));
            }
        }
        #endregion

        # region Add item

        /// <summary>
        /// Add an item to an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="item">Item to add.</param>
        /// <returns>Xml of item references.</returns>
        public static string AddItem(string itemReferencesXml, string name, ItemReferenceItem item)
        {
            return AddItem(itemReferencesXml, name, item.Elements);
        }

        /// <summary>
        /// Add an item wiith compatible elements to an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <param name="itemElements">Elements of the item to add.</param>
        /// <returns>Xml of item references.</returns>
        public static string AddItem(string itemReferencesXml, string name, XElement[] itemElements)
        {
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                // Going through GetItemReference runs schema validation on the whole document
                // before the item is added.
                ItemReference ir = GetItemReference(itemReferencesXml, name);

                if (ir != null)
                {
                    ir.AddItem(itemElements);

                    // The text is parsed a second time because ir is detached from any document.
                    // Its serialised form then replaces the original element. This lookup needs
                    // the root to be itemReferences and every child to have a name.
                    XDocument xdoc = XDocument.Parse(itemReferencesXml);

                    // ReplaceWith keeps the reference in its original position, unlike the update
                    // methods, which append at the end.
                    xdoc.Element(Xml_ItemReferencesElement).Elements().Where(x => x.Attribute(Xml_ItemReferenceNameAttribute).Value == name).First().ReplaceWith(ir.GetXml());

                    return xdoc.ToString();
                }
                else
                {
                    throw new Exception(string.Format(Resources.IR_Not_Found, name));
                }
            }
            else
            {
                throw new Exception(string.Format(Resources.IR_Not_Found, name));
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Remove an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Item references updated xml.</returns>
        public static string DeleteItemReference(string itemReferencesXml, string name)
        {
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                XDocument xdoc = XDocument.Parse(itemReferencesXml);
                
                XElement xir = xdoc.Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name));
                // Deleting a name that is not present is not an error. The document comes back
                // unchanged.
                if(xir != null)
                {
                    xir.Remove();
                }
                return xdoc.ToString();
            }
            else
            {
                // Only an empty or null input throws, never an unknown name.
                throw new Exception(string.Format(Resources.IR_Not_Found, name));
            }
        }

        #endregion

        #region Definition
        /// <summary>
        /// Set the definition of an item reference.
        /// </summary>
        /// <param name="itemReferencesXml">Item references xml.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Updated item reference xml.</returns>
        public static string SetDefinition(string itemReferencesXml, string name, string definition)
        {
            if (!string.IsNullOrEmpty(itemReferencesXml))
            {
                XDocument xdoc = XDocument.Parse(itemReferencesXml);

                XElement xdocIr = xdoc.Root.XPathSelectElement("//itemReference" + XPathAttributeQuery(Xml_ItemReferenceNameAttribute, name));

                if (xdocIr != null)
                {
                    // The definition is changed on a rebuilt object and re-serialised. The
                    // reference is then appended at the end of the root.
                    ItemReference ir = new ItemReference(xdocIr);

                    ir.Definition = definition;

                    xdocIr.Remove();
                    xdoc.Root.Add(ir.GetXml());
                }
                else
                {
                    throw new Exception(String.Format(Resources.IR_Not_Found, name));
                }

                return xdoc.ToString();
            }
            else
            {
                throw new Exception(String.Format(Resources.IR_Not_Found, name));
            }
        }

        /// <summary>
        /// Get the definition of an item reference.
        /// </summary>
        /// <param name="itemReference">Item reference.</param>
        /// <param name="name">Item reference name.</param>
        /// <returns>Item reference definition.</returns>
        public static string GetDefinition(ItemReference itemReference, string name)
        {
            // This reads from an object already loaded. No XML is parsed, and name is used only in
            // the error message.
            if (itemReference != null)
            {
                return itemReference.Definition;
            }
            else
            {
                throw new Exception(String.Format(Resources.IR_Not_Found, name));
            }
        }
        #endregion

        #region XPath Query Builder/Helpers

        /// <summary>
        /// Helper method to create a XPath compatible
        /// attribute query string.
        /// </summary>
        /// <param name="attributeName">Name of attribute</param>
        /// <param name="attributeValue">Attribute value</param>
        /// <returns>XPath compatible query</returns>
        private static string XPathAttributeQuery(string attributeName, string attributeValue)
        {
            // Every name or type lookup goes through here, so values are embedded as XPath
            // literals and never pasted raw. Quotes inside a value therefore cannot break the
            // expression.
            return string.Format("[@{0} = {1}]", attributeName, BuildXPathLiteral(attributeValue));
        }

        /// <summary>
        /// Builds an XPath string literal for a value, using concat() when it holds both kinds of quotes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string BuildXPathLiteral(string value)
        {
            // A null or empty value throws here. A lookup by an empty name or type therefore
            // throws rather than matching an empty attribute.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(Resources.ex_EmptyParamter);
            }
            // if the value contains only single or double quotes, construct
            // an XPath literal
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }

            // if the value contains both single and double quotes, construct an
            // expression that concatenates all non-double-quote substrings with
            // the quotes, e.g.:
            //
            //    concat("foo", '"', "bar")
            var substrings = new List<string>();
            // Splitting on the double quote gives the pieces between quotes. A double-quote
            // literal is pushed after each piece, which yields one more than the value holds.
            // Empty pieces from leading, trailing or doubled quotes are skipped, so no "" literal
            // is emitted. For example, a"b'c splits into a and b'c, and ends as
            // concat("a",'"',"b'c").
            var parts = value.Split(new char[]{'"'});
            for (int index = 0; index < parts.Length; index++)
            {
                if (!string.IsNullOrEmpty(parts[index]))
                {
                    substrings.Add("\"" + parts[index] + "\"");
                }
                substrings.Add("'\"'");
            }
            // remove last entry as it has one double quote too many
            substrings.RemoveAt(substrings.Count - 1);
            return "concat(" + string.Join(",", substrings.ToArray()) + ")";
        }
        #endregion
    }
}

using System;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.EnvironmentSettings;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
    /// <summary>
    /// Each property returns the list of value-source types a wizard input may accept. A fresh
    /// array is built on every read, so a caller that changes the returned array never affects
    /// later callers or other inputs.
    /// </summary>
    public static class FieldFilters
    {
        /// <summary>
        /// Gets the category server field.
        /// </summary>
        /// <value>The category server field.</value>
        public static Type[] CategoryServer
        {
            get
            {
                // Only a category server setting is accepted here, not literal values or data
                // fields.
                return new Type[] { typeof(CategoryServerField) };
            }
        }

        /// <summary>
        /// Gets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public static Type[] Comments
        {
            get
            {
                // Comments accept the broad set: literal values, XML, data fields, miscellaneous
                // fields, SmartObject, workflow context and complex type references. LocalFile,
                // LocalFolder, Other and the SharePoint content type, filename, folder and list
                // inputs return the same seven types, each in its own array, so changing one list
                // leaves the others as they are.
                return new Type[] {typeof(ValueTypePart),
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(MiscellaneousField),
                                   typeof(SmartObjectFieldPart),
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the content field.
        /// </summary>
        /// <value>The content field.</value>
        public static Type[] ContentField
        {
            get
            {
                // Content can come only from an XML field, so literal values and data fields are
                // refused.
                return new Type[] { typeof(XmlFieldPart) };
            }
        }

        /// <summary>
        /// Gets the data field parts.
        /// </summary>
        /// <value>The data field parts.</value>
        public static Type[] DataFieldParts
        {
            get
            {
                return new Type[] { typeof(DataFieldPart) };
            }
        }

        /// <summary>
        /// Gets the empty.
        /// </summary>
        /// <value>The empty.</value>
        public static Type[] Empty
        {
            get
            {
                // An empty array means the input accepts no value source at all. It is never null,
                // so callers can iterate it without a check.
                return new Type[] { };
            }
        }

        /// <summary>
        /// Gets the data and XML field parts.
        /// </summary>
        /// <value>The data and XML field parts.</value>
        public static Type[] DataAndXMLFieldParts
        {
            get
            {
                return new Type[] { typeof(DataFieldPart), typeof(XmlFieldPart) };
            }
        }

        /// <summary>
        /// Gets the SO and data and XML field parts.
        /// </summary>
        /// <value>The SO and data and XML field parts.</value>
        public static Type[] SOAndDataAndXMLFieldParts
        {
            get
            {
                // Unlike SOAndXMLFieldParts, this list also admits plain data fields.
                // ValueTypePart is absent from both, so a typed-in literal is not offered.
                return new Type[] { typeof(DataFieldPart), typeof(XmlFieldPart), typeof(SmartObjectFieldPart),
                    typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the SO and XML field parts.
        /// </summary>
        /// <value>The SO and XML field parts.</value>
        public static Type[] SOAndXMLFieldParts
        {
            get
            {
                return new Type[] { typeof(XmlFieldPart), typeof(SmartObjectFieldPart),
                    typeof(ComplexTypeReferenceFieldPart) };
            }
        }


        /// <summary>
        /// Gets the local file.
        /// </summary>
        /// <value>The local file.</value>
        public static Type[] LocalFile
        {
            get
            {
                return new Type[] {typeof(ValueTypePart),
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(MiscellaneousField),
                                   typeof(SmartObjectFieldPart),
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the local folder.
        /// </summary>
        /// <value>The local folder.</value>
        public static Type[] LocalFolder
        {
            get
            {
                return new Type[] {typeof(ValueTypePart),
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(MiscellaneousField),
                                   typeof(SmartObjectFieldPart),
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the mail server.
        /// </summary>
        /// <value>The mail server.</value>
        public static Type[] MailServer
        {
            get
            {
                // The mail server list swaps MiscellaneousField for SMTPField and leaves out
                // workflow context fields, so only mail server settings join the general sources.
                return new Type[] { typeof(ValueTypePart),
                                    typeof(XmlFieldPart), 
                                    typeof(DataFieldPart),
                                    typeof(SMTPField),
                                    typeof(ComplexTypeReferenceFieldPart), 
                                    typeof(SmartObjectFieldPart)};
            }
        }

        /// <summary>
        /// Gets the other.
        /// </summary>
        /// <value>The other.</value>
        public static Type[] Other
        {
            get
            {
                return new Type[] { typeof(ValueTypePart),
                                    typeof(XmlFieldPart),
                                    typeof(DataFieldPart),
                                    typeof(MiscellaneousField),
                                    typeof(SmartObjectFieldPart),
                                    typeof(WorkflowContextFieldPart),
                                    typeof(ComplexTypeReferenceFieldPart)
                };
            }
        }

        /// <summary>
        /// Gets the share point content type.
        /// </summary>
        /// <value>The share point content type.</value>
        public static Type[] SharePointContentType
        {
            get
            {
                return new Type[] { typeof(ValueTypePart),
                                    typeof(XmlFieldPart), 
                                    typeof(DataFieldPart),
                                    typeof(MiscellaneousField),
                                    typeof(SmartObjectFieldPart), 
                                    typeof(WorkflowContextFieldPart),
                                    typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the share point filename.
        /// </summary>
        /// <value>The share point filename.</value>
        public static Type[] SharePointFilename
        {
            get
            {
                return new Type[] {typeof(ValueTypePart), 
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(MiscellaneousField),
                                   typeof(SmartObjectFieldPart), 
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the share point folder.
        /// </summary>
        /// <value>The share point folder.</value>
        public static Type[] SharePointFolder
        {
            get
            {
                return new Type[] {typeof(ValueTypePart), 
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(MiscellaneousField),
                                   typeof(SmartObjectFieldPart), 
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the share point list.
        /// </summary>
        /// <value>The share point list.</value>
        public static Type[] SharePointList
        {
            get
            {
                return new Type[] {typeof(ValueTypePart),
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(MiscellaneousField),
                                   typeof(SmartObjectFieldPart), 
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the share point list item.
        /// </summary>
        /// <value>The share point list item.</value>
        public static Type[] SharePointListItem
        {
            get
            {
                // The list item input is the general set minus MiscellaneousField. It has six
                // entries, where the other SharePoint inputs have seven.
                return new Type[] {typeof(ValueTypePart),
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(SmartObjectFieldPart), 
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the share point records center.
        /// </summary>
        /// <value>The share point records center.</value>
        public static Type[] SharePointRecordsCenter
        {
            get
            {
                // The records center input adds its own settings field to the general sources but
                // does not accept MiscellaneousField.
                return new Type[] {typeof(ValueTypePart),
                                   typeof(XmlFieldPart), 
                                   typeof(DataFieldPart),
                                   typeof(SharePointRecordsCenterField), 
                                   typeof(SmartObjectFieldPart), 
                                   typeof(WorkflowContextFieldPart),
                                   typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the share point site.
        /// </summary>
        /// <value>The share point site.</value>
        public static Type[] SharePointSite
        {
            get
            {
                // The site input is the only list here that accepts both a SharePoint URL setting
                // and MiscellaneousField, making eight types.
                return new Type[] { typeof(ValueTypePart),
                                    typeof(XmlFieldPart), 
                                    typeof(DataFieldPart),
                                    typeof(SharePointURL),
                                    typeof(MiscellaneousField),
                                    typeof(SmartObjectFieldPart), 
                                    typeof(WorkflowContextFieldPart),
                                    typeof(ComplexTypeReferenceFieldPart) };
            }
        }

        /// <summary>
        /// Gets the value type parts.
        /// </summary>
        /// <value>The value type parts.</value>
        public static Type[] ValueTypeParts
        {
            get
            {
                return new Type[] { typeof(ValueTypePart) };
            }
        }

        /// <summary>
        /// Gets the workflow server.
        /// </summary>
        /// <value>The workflow server.</value>
        public static Type[] WorkflowServer
        {
            get
            {
                // The workflow server, service and management server lists each pair one
                // server-specific settings field with literals, XML, data and SmartObject fields.
                // Workflow context and complex type references are not accepted.
                return new Type[] { typeof(ValueTypePart),
                                    typeof(XmlFieldPart), 
                                    typeof(DataFieldPart),
                                    typeof(WorkflowServerField),
                                    typeof(SmartObjectFieldPart) };
            }
        }

        /// <summary>
        /// Gets the workflow service.
        /// </summary>
        /// <value>The workflow service.</value>
        public static Type[] WorkflowService
        {
            get
            {
                return new Type[] { typeof(ValueTypePart),
                                    typeof(XmlFieldPart), 
                                    typeof(DataFieldPart),
                                    typeof(WorkflowServiceField),
                                    typeof(SmartObjectFieldPart) };
            }
        }

        /// <summary>
        /// Gets the workflow management server.
        /// </summary>
        /// <value>The workflow management server.</value>
        public static Type[] WorkflowManagementServer
        {
            get
            {
                return new Type[] { typeof(ValueTypePart),
                                    typeof(XmlFieldPart), 
                                    typeof(DataFieldPart),
                                    typeof(WorkflowManagementServerField),
                                    typeof(SmartObjectFieldPart) };
            }
        }

        /// <summary>
        /// Gets the xml field parts.
        /// </summary>
        /// <value>The xml field parts.</value>
        public static Type[] XmlFieldParts
        {
            get
            {
                return new Type[] { typeof(XmlFieldPart) };
            }
        }

    }
}

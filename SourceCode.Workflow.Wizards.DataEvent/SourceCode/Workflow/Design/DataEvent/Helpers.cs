using System;
using System.Globalization;
using System.Windows.Forms;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Design.DataEvent
{
    internal class Helpers
    {
        /// <summary>
        /// Same as ResolveTypeSupportingObject, but object becomes string, so callers always get a
        /// concrete type.
        /// </summary>
        public static Type ResolveType(SolriVo field)
        {
            Type dtype = ResolveTypeSupportingObject(field);
            if (dtype == typeof(object))
            {
                dtype = typeof(string);
            }

            return dtype;
        }

        /// <summary>
        /// Collapses a field to one usable type. A null field gives string, an untyped part gives
        /// object, arrays give their element type except byte[], and Uri becomes string. For
        /// example string[] gives string, while byte[] stays byte[].
        /// </summary>
        public static Type ResolveTypeSupportingObject(SolriVo field)
        {
            Type dtype;
            // Simplify is called twice, once for the null test and once for the value.
            if (Simplify(field) == null)
            {
                dtype = typeof(string);
            }
            else
            {
                dtype = Simplify(field).ValueType;
            }
            if (dtype == null)
            {
                dtype = typeof(object);
            }
            if (dtype.IsArray && dtype != typeof(byte[]))
            {
                dtype = dtype.GetElementType();
            }
            if (dtype == typeof(Uri))
            {
                dtype = typeof(string);
            }

            return dtype;
        }

        /// <summary>
        /// Gets whether the specified field part is a list of fields or not.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="simplify">Whether the field is simplified first.</param>
        public static bool IsFieldPartList(SolriVoPart field, bool simplify)
        {
            if (simplify)
            {
                return IsFieldPartList(Simplify(field));
            }
            else
            {
                return IsFieldPartList(field);
            }
        }

        /// <summary>
        /// Gets whether the specified field part is a list of fields or not.
        /// </summary>
        public static bool IsFieldPartList(SolriVoPart field)
        {
            if (field == null)
            {
                return false;
            };

            // byte[] is treated as binary data, not a list, unless the part itself is marked as a
            // list.
            if (field.ValueType != null && field.ValueType.IsArray)
            {
                if (field.ValueType != typeof(byte[]) || field.IsList)
                {
                    return true;
                }
            }

            return field.IsList;
        }

        /// <summary>
        /// Decides whether a transfer converts and which flattener it uses, from whether the source
        /// and destination are lists.
        /// </summary>
        public static void GetTransferBehaviour(SolriVoPart simpleSource, SolriVoPart destination, out bool convert, out bool useResolverFlattener, out bool useCustomerFlattener)
        {
            bool destinationIsList = Helpers.IsFieldPartList(destination);
            if (Helpers.IsFieldPartList(simpleSource))
            {
                // The source is a XmlFieldList (writes on / writes off)
                // List > List ... Normal setting
                if (destinationIsList)
                {
                    useResolverFlattener = false;
                    useCustomerFlattener = false;
                    convert = false;
                }
                    // List > Single value ... Resolver flattener
                else
                {
                    useResolverFlattener = true;
                    useCustomerFlattener = false;
                    convert = true;
                }
            }
            else
            {
                // The source is a single XmlField (writes on / write off)
                // Single > List ... Customer flattener
                if (destinationIsList)
                {
                    useResolverFlattener = false;
                    useCustomerFlattener = true;
                    convert = true;
                }
                    // Single > Single ... Customer flattener
                else
                {
                    useResolverFlattener = false;
                    useCustomerFlattener = true;
                    convert = true;
                }
            }

            // A byte[] destination never uses the customer flattener, and equal value types never
            // convert. For example, string to string on single values gives convert false and
            // customer flattener true.
            useCustomerFlattener = useCustomerFlattener && !(destination.ValueType == typeof(byte[]));
            convert = convert && !(simpleSource.ValueType == destination.ValueType);
        }

        /// <summary>
        /// Simplifies the specified field such that the least amount of nested fields are traversed.
        /// i.e. if a field contains another field as the only fieldpart, skip that simply the smallest field possible for the specified field.
        /// </summary>
        /// <param name="fieldPart"></param>
        /// <returns>Could either be a fieldpart, or another field.</returns>
        public static SolriVoPart Simplify(SolriVoPart fieldPart)
        {
            if (fieldPart is SolriVo)
            {
                SolriVo field = (SolriVo)fieldPart;

                while (field.Parts.Count > 0)
                {
                    if (field.Parts.Count == 1)
                    {
                        if (field.Parts[0] is SolriVo)
                        {
                            field = (SolriVo)field.Parts[0];
                        }
                        else
                        {
                            return field.Parts[0];
                        }
                    }
                    else
                    {
                        return field;
                    }
                }

                return field;
            }

            return fieldPart;
        }

        /// <summary>
        /// Checks if the Xml References Inside of the Specified Field is valid for the Specified Event
        /// </summary>
        public static bool SolriVoContainsValidXmlReferences(SolriVo field, Authoring.Event evt)
        {
            // Only XML parts are checked, and only for PROCESS or ACTIVITY scope
            // (case-insensitive); any other scope counts as valid.
            foreach (SolriVoPart part in field.Parts)
            {
                if (part is XmlFieldPart)
                {
                    XmlFieldPart xmlFieldPart = (XmlFieldPart)part;
                    if (xmlFieldPart.Scope.ToUpper(CultureInfo.CurrentCulture) == "PROCESS")
                    {
                        if (!evt.Activity.Process.XmlFields.Contains(xmlFieldPart.XmlFieldName))
                        {
                            return false;
                        }
                    }
                    else if (xmlFieldPart.Scope.ToUpper(CultureInfo.CurrentCulture) == "ACTIVITY")
                    {
                        if (!evt.Activity.XmlFields.Contains(xmlFieldPart.XmlFieldName))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// This provides a small wizard that can be used to go through a collection of wizard pages related to the current wizard.
        /// </summary>
        public static DialogResult RunMiniWizard(IWizardHostService host, string title, SourceCode.Workflow.Authoring.Event targetEvent, params IWizardPage[] wizardPageCollection)
        {
            // With no pages nothing is shown and the result is Cancel.
            if (wizardPageCollection == null || wizardPageCollection.Length == 0)
            {
                return DialogResult.Cancel;
            }

            IModalWindow modalWindow = host.ShowModalWindow(wizardPageCollection, new System.Drawing.Size(560, 380), false);
            // The result stays Cancel unless OK or Finish is clicked while the window is open.
            DialogResult result = DialogResult.Cancel;
            EventHandler<ModalWindowButtonClickEventArgs> ok = (sender, e) => { result = DialogResult.OK; };
            EventHandler<ModalWindowButtonClickEventArgs> cancel = (sender, e) => { result = DialogResult.Cancel; };

            modalWindow.SetTitle(title);
            modalWindow.OKClicked += ok;
            modalWindow.FinishClicked += ok;
            modalWindow.CancelClicked += cancel;
            modalWindow.ShowObjectBrowser(targetEvent.Activity.Process, targetEvent.Activity.Process);
            modalWindow.EnabledUndoTransaction(targetEvent.Activity.Process);
            modalWindow.EnableStandardWizardBehaviour();
            // The window is modal, so the handlers are detached only after it closes, once the
            // result is final.
            modalWindow.Show();
            modalWindow.OKClicked -= ok;
            modalWindow.FinishClicked -= ok;
            modalWindow.CancelClicked -= cancel;

            return result;
        }
    }

}

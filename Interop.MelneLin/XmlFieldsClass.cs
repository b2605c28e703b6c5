/*
 * Presents the XML fields of either a process or an activity as a COM collection. A constructor
 * stores the parent's authoring object and sets IsProcessXmlFields. Every member branches on that
 * flag to pick the process's or the activity's XmlFields list. Add, Item and Remove keep
 * _objectCache in step with that list, so that each authoring XmlField has at most one
 * XmlFieldClass wrapper per collection object, and Item returns the same wrapper on repeated
 * calls.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    /// <summary>
    /// XmlFields
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4CB104AB-4B5A-4fd1-9AF1-4E5BCE4B9D66")]
    [DefaultMember("Item")]
    public class XmlFieldsClass : XmlFields, IXmlFields
    {
        /// <summary>
        /// Selects process or activity in every member; only the matching authoring object is set.
        /// </summary>
        bool IsProcessXmlFields;
        SourceCode.Workflow.Authoring.Process _authoringProcess;
        SourceCode.Workflow.Authoring.Activity _authoringActivity;
        Application _application;
        /// <summary>
        /// The ProcessClass or ActivityClass passed to the constructor, returned by Parent; it is
        /// null after the default constructor.
        /// </summary>
        object _parent;
        PropertyTemplateClass _propertyTemplate;

        /// <summary>
        /// Maps each authoring XmlField to its XmlFieldClass wrapper, keyed by the authoring
        /// object's own equality and hash.
        /// </summary>
        Hashtable _objectCache = new Hashtable();

        /// <summary>
        /// XmlFieldsClass default Constructor
        /// </summary>
        /// <remarks>For example this constructor is called when this class is used in a scripting environment, i.e. VBScript/JScript</remarks>
        public XmlFieldsClass()
        {
        }

        /// <summary>
        /// Takes the authoring process and Application from the ProcessClass; the activity
        /// constructor below does the same from an ActivityClass.
        /// </summary>
        internal XmlFieldsClass(ProcessClass process)
        {
            this._authoringProcess = process.AuthoringProcess;
            this._application = process.Application;
            this._parent = process;
            this.IsProcessXmlFields = true;
        }

        internal XmlFieldsClass(ActivityClass activity)
        {
            this._authoringActivity = activity.AuthoringActivity;
            this._application = activity.Application;
            this._parent = activity;
            this.IsProcessXmlFields = false;
        }

        /// <summary>
        /// Add a new XmlField with the specified Name
        /// </summary>
        /// <param name="Name"></param>
        public virtual XmlField Add(string Name)
        {
            // The new authoring field is added to the parent's list and then cached, so a later
            // Item call for the same field returns this very wrapper.
            SourceCode.Workflow.Authoring.XmlField authoringXmlField = new SourceCode.Workflow.Authoring.XmlField(Name);

            if (this.IsProcessXmlFields)
            {
                this._authoringProcess.XmlFields.Add(authoringXmlField);
            }
            else
            {
                this._authoringActivity.XmlFields.Add(authoringXmlField);
            }

            XmlFieldClass xmlField = new XmlFieldClass(authoringXmlField);
            this._objectCache[authoringXmlField] = xmlField;

            return xmlField;
        }

        /// <summary>
        /// Returns XmlField for the specified Index
        /// </summary>
        public virtual XmlField Item(object Index)
        {
            SourceCode.Workflow.Authoring.XmlField authoringXmlField = null;

            if (this.IsProcessXmlFields)
            {
                // A string index looks the field up by name. Anything else is cast to int, so an
                // index that is not a boxed int throws InvalidCastException.
                if (Index is string)
                {
                    authoringXmlField = this._authoringProcess.XmlFields[(string)Index];
                }
                else
                {
                    authoringXmlField = this._authoringProcess.XmlFields[(int)Index];
                }
            }
            else
            {
                if (Index is string)
                {
                    authoringXmlField = this._authoringActivity.XmlFields[(string)Index];
                }
                else
                {
                    authoringXmlField = this._authoringActivity.XmlFields[(int)Index];
                }
            }

            // A lookup that gives null returns null without touching the cache.
            if (authoringXmlField == null)
                return null;

            // A wrapper is created only the first time a field is seen; for example, calling
            // Item("a") twice returns the same object both times.
            if (!this._objectCache.ContainsKey(authoringXmlField))
            {
                this._objectCache[authoringXmlField] = new XmlFieldClass(authoringXmlField);
            }

            return (XmlFieldClass)this._objectCache[authoringXmlField];
        }


        /// <summary>
        /// Remove the XmlField with the specified Index
        /// </summary>
        /// <param name="Index"></param>
        public virtual void Remove(object Index)
        {
            SourceCode.Workflow.Authoring.XmlField authoringXmlField = null;

            if (this.IsProcessXmlFields)
            {
                if (Index is string)
                {
                    authoringXmlField = this._authoringProcess.XmlFields[(string)Index];
                }
                else
                {
                    authoringXmlField = this._authoringProcess.XmlFields[(int)Index];
                }
            }
            else
            {
                if (Index is string)
                {
                    authoringXmlField = this._authoringActivity.XmlFields[(string)Index];
                }
                else
                {
                    authoringXmlField = this._authoringActivity.XmlFields[(int)Index];
                }
            }

            if (authoringXmlField != null)
            {
                // The wrapper is dropped from the cache before the field leaves the parent's list,
                // so the cache holds no entry for a removed field.
                this._objectCache.Remove(authoringXmlField);

                if (this.IsProcessXmlFields)
                {
                    this._authoringProcess.XmlFields.Remove(authoringXmlField);
                }
                else
                {
                    this._authoringActivity.XmlFields.Remove(authoringXmlField);
                }
            }
        }

        /// <summary>
        /// Set or Retrieve the number of XmlFields in this XmlFields collection
        /// </summary>
        public virtual int Count
        {
            get
            {
                // Counts the parent's list directly, so fields added to it outside this wrapper
                // are included; the setter ignores its value.
                if (this.IsProcessXmlFields)
                {
                    return this._authoringProcess.XmlFields.Count;
                }

                return this._authoringActivity.XmlFields.Count;
            }
            set
            {
            }
        }

        /// <summary>
        /// Set or Retrieve the Hosting Object
        /// </summary>
        public virtual object Parent
        {
            get { return this._parent; }
            set { }
        }

        /// <summary>
        /// Set or Retrieve the PropertyTemplate of the XmlFields
        /// </summary>
        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                // Built once, and only when the parent is an InteropProcess or InteropActivity.
                // Otherwise null is returned and the check runs again on the next read.
                if (this._propertyTemplate == null)
                {
                    if (this.IsProcessXmlFields)
                    {
                        if (this._authoringProcess != null && this._authoringProcess is InteropProcess)
                        {
                            this._propertyTemplate = new PropertyTemplateClass((this._authoringProcess as InteropProcess).XmlFieldsPropertyTemplate);
                        }
                    }
                    else if (this._authoringActivity != null && this._authoringActivity is InteropActivity)
                    {
                        this._propertyTemplate = new PropertyTemplateClass((this._authoringActivity as InteropActivity).XmlFieldsPropertyTemplate);
                    }
                }

                return this._propertyTemplate;
            }
            set { }
        }
    }
}

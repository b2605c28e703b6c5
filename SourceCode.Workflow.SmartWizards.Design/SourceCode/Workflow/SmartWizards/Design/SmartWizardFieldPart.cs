/*
 * Defines a field part carrying a MethodFilter, which it turns into an XML string as its runtime
 * data. GetFilterRuntimeData writes a Filter element with one Op or Value entry per filter item.
 * Each Value's left and right fields go through GetFieldRuntimeData, which builds a Field element
 * from each part's own runtime data. The filter is saved under the Filter property only when set
 * and is read back when present. Clone hands the copy this part's filter through its Filter
 * setter.
 */
#region imports

using System;
using System.Text;
using System.Xml;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework.Serialization;
using SourceCode.Framework;
using SourceCode.Workflow.Design.Filters;

#endregion



namespace SourceCode.Workflow.SmartWizards.Design
{
    public class SmartWizardFieldPart : SolriVoPart
    {
        #region SmartFormFieldPart Implementation

        #region Private Members

        /// <summary>
        /// Null until it is set through Filter or read in OnLoad.
        /// </summary>
        private MethodFilter _filter;

        #endregion

        #region Constructors

        public SmartWizardFieldPart()
            : base()
        {
        }

        #endregion

        #region Public Properties

        public MethodFilter Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                // Goes through OnNotifyPropertyChanged; OnLoad instead writes _filter directly.
                OnNotifyPropertyChanged<MethodFilter>("Filter", ref _filter, value);
            }
        }

        #endregion

        #region SolriVoPart Implementation
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override string Description
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The runtime data is the Filter XML string built by GetFilterRuntimeData.
        /// </summary>
        public override string OnGetGetRuntimeData()
        {
            //serialize the filter
            return GetFilterRuntimeData(_filter);
        }

        protected override string ResolverId
        {
            get { return "D9A575D9-3296-4209-B238-C79A8429A02E"; }
        }


        #endregion
        #endregion

        #region Overridden Members
        #region IRuntimeDataProvider Methods
        #region SmartFormFieldPart Implementation
        private string GetFilterRuntimeData(MethodFilter filter)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            try
            {
                // Auto conformance lets the writer emit a fragment straight into the
                // StringBuilder, and the using block completes all output before sb is read.
                xmlSettings.ConformanceLevel = ConformanceLevel.Auto;

                using (XmlWriter writer = XmlWriter.Create(sb, xmlSettings))
                {
                    writer.WriteStartElement("Filter");
                    writer.WriteStartElement("Items");

                    // A part with no filter set writes an empty Items element.
                    if (filter != null)
                    foreach (MethodFilterItem item in filter.Items)
                    {
                        // Items that are neither FilterOperatorItem nor FilterValue produce no
                        // output, and the order of the remaining items is kept.
                        if (item is FilterOperatorItem)
                        {
                            FilterOperatorItem operat = (FilterOperatorItem)item;
                            writer.WriteStartElement("Op");
                            writer.WriteElementString("Operator", operat.Operator.ToString());
                            writer.WriteElementString("Level", operat.Level.ToString());
                            writer.WriteEndElement();//Op
                        }
                        else if (item is FilterValue)
                        {
                            FilterValue value = (FilterValue)item;
                            writer.WriteStartElement("Value");
                            // Left and Right hold the nested Field XML as text, so
                            // WriteElementString escapes it; for example, <Field> is written as
                            // &lt;Field&gt; rather than as child elements.
                            writer.WriteElementString("Left", GetFieldRuntimeData(value.Left));
                            writer.WriteElementString("Operation", value.Operation.ToString());
                            writer.WriteElementString("Right", GetFieldRuntimeData(value.Right));
                            writer.WriteElementString("Level", value.Level.ToString());
                            writer.WriteEndElement();//Value
                        }
                    }

                    writer.WriteEndElement();//Items
                    writer.WriteEndElement();//Filter
                    writer.Flush();
                }

                return sb.ToString();
            }
            finally
            {

                sb = null;
                xmlSettings = null;
            }


        }

        /// <summary>
        /// Writes a Group element with Start and End and closes it. Any child groups follow it as a
        /// sibling Groups element, with one recursive call per child. For a group with two children
        /// the output is &lt;Group/&gt; followed by &lt;Groups&gt; holding two Group elements.
        /// </summary>
        private void WriteGroups(XmlWriter writer, SourceCode.Workflow.Design.SmartFormat.Filters.GroupData group)
        {
            writer.WriteStartElement("Group");
            writer.WriteElementString("Start", group.Start.ToString());
            writer.WriteElementString("End", group.End.ToString());

            writer.WriteEndElement();
            if (group.Groups.Count > 0)
            {
                writer.WriteStartElement("Groups");
                foreach (SourceCode.Workflow.Design.SmartFormat.Filters.GroupData g in group.Groups)
                {
                    WriteGroups(writer, g);
                }
                writer.WriteEndElement();
            }
        }

        private string GetFieldRuntimeData(Authoring.SolriVo field)
        {
            // A null field yields an empty string, so the Left or Right element is written empty.
            if (field == null) return string.Empty;

            StringBuilder sb = new StringBuilder();
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            try
            {
                xmlSettings.ConformanceLevel = ConformanceLevel.Auto;

                using (XmlWriter writer = XmlWriter.Create(sb, xmlSettings))
                {
                    writer.WriteStartElement("Field");
                    foreach (SolriVoPart fpart in field.Parts)
                    {
                        // One PartData element per part, in part order. A part that does not
                        // implement IRuntimeDataProvider makes the cast throw
                        // InvalidCastException.
                        writer.WriteElementString("PartData", ((SourceCode.Framework.Data.IRuntimeDataProvider)fpart).GetGetRuntimeData());
                    }
                    writer.WriteEndElement();
                    writer.Flush();
                }

                return sb.ToString();
            }
            finally
            {

                sb = null;
                xmlSettings = null;
            }
        }
        #endregion

        #endregion

        #region PersistableObject Implementation

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // With no filter set nothing is written, and OnLoad then leaves _filter null.
            if (_filter != null)
                content.SetProperty("Filter", _filter);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            // The stored object is cast to MethodFilter, so an object of another type throws
            // InvalidCastException here.
            if (content.HasProperty("Filter"))
                _filter = (MethodFilter)content.GetPropertyAsPersistableObject("Filter");
        }

        public override T Clone<T>()
        {
            SmartWizardFieldPart newPart = base.Clone<SmartWizardFieldPart>();
            newPart.Filter = this._filter;
            return newPart as T;
        }

        #endregion
        #endregion

    }
}

/*
 * Event item that holds the ordered step collection of a reference event. It saves the collection
 * under the "Steps" key, deep-copies it on Clone, and at build time turns it into an XML
 * configuration string. PrepareConfigurationForBuild has each step write itself into one shared
 * XmlGenerationContext, so instance names from all steps share one numbering. The resulting count
 * is recorded in a trailing meta element.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using System.Xml.Serialization;
using SourceCode.Workflow.ReferenceEvent.Properties;
using System.Xml;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class ReferenceEventItem : EventItem
    {
        private ReferenceEventStepCollection _steps;
        /// <summary>
        /// Created on first read and assigned through the setter, so the change is announced. The
        /// new collection gets this item as its parent.
        /// </summary>
        public ReferenceEventStepCollection Steps
        {
            get
            {
                if (_steps == null)
                    Steps = new ReferenceEventStepCollection(this);
                return _steps;
            }
            set
            {
                OnNotifyPropertyChanged("Steps", ref _steps, value);
            }
        }

        public ReferenceEventItem()
        {
            Extender = new WindowsWorkflowExtender();            
        }

        /// <summary>
        /// Each step is added as its own clone, so the copy shares no step objects with the
        /// original.
        /// </summary>
        public override T Clone<T>()
        {
            var result = base.Clone<ReferenceEventItem>();
            if(_steps != null && _steps.Count > 0)
            {
                foreach (ReferenceEventStep item in _steps)
                    result.Steps.Add(item.Clone<ReferenceEventStep>());
            }
            return result as T;
        }

        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            // Checking _steps instead of Steps avoids creating an empty collection just to save
            // it. An empty collection writes no key.
            if (_steps != null && _steps.Count > 0)
                content.SetListProperty("Steps", Steps);

            base.OnSave(content);
        }

        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            if (content.HasProperty("Steps"))
                content.GetListProperty("Steps", Steps);

            base.OnLoad(content);
        }

        protected override void PrepareCodeFiles()
        {
            base.PrepareCodeFiles();

            // Code files are loaded from disk only when a process is attached and no code files
            // exist yet, so existing ones are not replaced or added twice.
            if (Extender.Process != null && Extender.CodeFiles.Count == 0)
            {
                foreach (var file in new CodeFileResolver(Extender, "Design.ReferenceEventItem2\\EventItem").GetCodeFilesFromDisk())
                {
                    Extender.CodeFiles.Add(file);
                }
            }
        }

        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();

            var ctx = new XmlGenerationContext();
            // This root element is never closed explicitly; WriteEndDocument closes it along with
            // any other element left open.
            ctx.Writer.WriteStartElement("ref", "steps", ReferenceEvent.NamespaceUri);
            foreach (ReferenceEventStep item in Steps)
                item.Write(ctx);

            // Written after all steps, so the count covers every instance name that any step
            // registered through GetInstance.
            ctx.Writer.WriteStartElement("meta", ReferenceEvent.NamespaceUri);
            ctx.Writer.WriteAttributeString("instanceCount", XmlConvert.ToString(ctx.InstanceCount));
            ctx.Writer.WriteEndElement();

            ctx.Writer.WriteEndDocument();
            Extender.Configuration["Steps"] = ConfigSettingFactory.CreateField(ctx.Result);
        }

        protected override void Dispose(bool disposing)
        {
            if (_steps != null)
            {
                _steps.Dispose();
                _steps = null;
            }

            base.Dispose(disposing);
        }
    }
}

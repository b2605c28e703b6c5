/*
 * Event item that builds the deploy-process code. It loads its code files from disk once and,
 * before a build, copies values from the process's settings wizard definition into the extender
 * configuration. Each override runs its base step first and then adds to what that step prepared,
 * and References supplies the assemblies listed in Common.
 */
using System;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    [Serializable]
    public class DeployProcessEventItem : EventItem
    {
        public DeployProcessEventItem()
            : base()
        {
            this.Extender = new CodeExtender();
        }

        protected override void PrepareCodeFiles()
        {
            base.PrepareCodeFiles();
            if (null != this.Extender.Process)
            {
                // Files are loaded only into an empty list, so calling this a second time does not
                // add the disk files again.
                if (0 == this.Extender.CodeFiles.Count)
                {
                    // The path names where the resolver looks for this event item's code files.
                    CodeFileResolver resolver = new CodeFileResolver(this.Extender, "ProcessApproval.DeployProcess\\EventItem");
                    foreach (CodeFile item in resolver.GetCodeFilesFromDisk())
                    {
                        this.Extender.CodeFiles.Add(item);
                    }
                }
            }
        }

        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();
            // Without an owning event there is no process to read settings from, so the
            // configuration stays as the base step left it.
            if (null != base.Event)
            {
                ProcessSettingsPropertyWizardDefinition settings = Common.GetSettings(base.Event);
                if (null != settings)
                {
                    string xmlFieldName = null;
                    // Only the first part of the comments field is read, and a part that is not an
                    // XmlFieldPart leaves the field name unset.
                    if (null != settings.ProcessComments && 0 < settings.ProcessComments.Parts.Count)
                    {
                        XmlFieldPart xmlFieldPart = settings.ProcessComments.Parts[0] as XmlFieldPart;
                        if (null != xmlFieldPart)
                        {
                            xmlFieldName = xmlFieldPart.XmlFieldName;
                        }
                    }
                    // The field name is wrapped in a new SolriVo, so the key is written even when
                    // no XmlFieldPart was found and the name is null.
                    this.Extender.Configuration[Common.PropertyProcessComments] = new SolriVo(new ValueTypePart(xmlFieldName));
                    this.Extender.Configuration[Common.PropertyProcessID] = settings.ProcessID;
                    this.Extender.Configuration[Common.PropertyProcessSettings] = settings.ProcessSettings;
                    this.Extender.Configuration[Common.PropertyProcessType] = settings.ProcessType;

                    // The connection string comes from DesignHelper at build time and is not
                    // stored in the settings definition.
                    this.Extender.Configuration[Common.PropertyHostServerConnectionString] = new SolriVo(new ValueTypePart(DesignHelper.GetSmartObjectServerConnectionString()));
                }
            }                     
        }

        protected override string[] References
        {
            get
            {
                return Common.GetReferences();
            }
        }
    }
}

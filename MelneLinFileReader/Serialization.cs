namespace MelneLinFileReader
{
    using System;

    // The file sections of each class, read in the order written below. A file names the files of
    // its parts (solution: projects; project: code modules and processes) relative to its folder;
    // a part whose file cannot be read stays in the list with IsLoaded false.

    public partial class Super
    {
        /// <summary>
        /// Every item starts with its file version, identifier and name.
        /// </summary>
        internal virtual unsafe void SerializeAr(CK2Archive* ar)
        {
            m_FileVersion = ar->ReadInt();
            m_ID = ar->ReadInt();
            m_Name = ar->ReadString();
        }
    }

    public partial class SuperCollection<T>
    {
        /// <summary>
        /// File version, next free identifier, item count, then the items.
        /// </summary>
        internal virtual unsafe void SerializeAr(CK2Archive* ar)
        {
            m_FileVersion = ar->ReadInt();
            m_NewID = ar->ReadInt();
            for (int count = ar->ReadInt(); count > 0; count--)
                Add(ReadItem(ar));
        }

        internal virtual unsafe T ReadItem(CK2Archive* ar)
        {
            T item = Activator.CreateInstance<T>();
            ((Super)(object)item).SerializeAr(ar);
            return item;
        }
    }

    public partial class Solution
    {
        /// <summary>
        /// Null when the file cannot be read as a solution.
        /// </summary>
        public static unsafe Solution LoadFromFile(String FileName)
        {
            Solution solution = new Solution();
            solution.m_FileName = FileName;
            m_CurrentSolution = solution;
            try
            {
                return CK2Archive.Load(FileName, "Solution", solution.SerializeAr) ? solution : null;
            }
            finally
            {
                m_CurrentSolution = null;
            }
        }

        private unsafe void SerializeAr(CK2Archive* ar)
        {
            m_FileVersion = ar->ReadInt();
            m_Name = ar->ReadString();
            m_Projects.SerializeAr(ar);
        }
    }

    public partial class Projects
    {
        internal override unsafe Project ReadItem(CK2Archive* ar)
        {
            Project project = new Project();
            project.LoadFile(ar->ReadFileName(Solution.m_CurrentSolution.m_FileName));
            return project;
        }
    }

    public partial class Project
    {
        internal unsafe Boolean LoadFile(String FileName)
        {
            m_FileName = FileName;
            m_CurrentProject = this;
            try
            {
                m_Loaded = CK2Archive.Load(FileName, "Project", SerializeAr);
            }
            finally
            {
                m_CurrentProject = null;
            }
            return m_Loaded;
        }

        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Description = ar->ReadString();
            m_Language = ar->ReadInt();
            m_Template = Template.Read(ar, Application.m_TProject);
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_Project);
            (m_WorkingHours = new WorkingHours()).SerializeAr(ar);
            (m_References = new References()).SerializeAr(ar);
            (m_ExportServers = new ExportServers()).SerializeAr(ar);
            (m_Imports = new Imports()).SerializeAr(ar);
            (m_DestinationQueues = new DestinationQueues()).SerializeAr(ar);
            (m_CodeModules = new CodeModules()).SerializeAr(ar);
            (m_ProcessFolder = new ProcessFolder()).SerializeAr(ar);
        }
    }

    public partial class ProcessFolder
    {
        public ProcessFolder()
        {
            m_Processes = new Processes();
            m_ProcessFolders = new ProcessFolders();
        }
    }

    public partial class Processes
    {
        internal override unsafe Process ReadItem(CK2Archive* ar)
        {
            Process process = new Process();
            process.LoadFile(ar->ReadFileName(Project.m_CurrentProject.m_FileName));
            return process;
        }
    }

    public partial class CodeModules
    {
        internal override unsafe CodeModule ReadItem(CK2Archive* ar)
        {
            CodeModule module = new CodeModule();
            module.LoadFile(ar->ReadFileName(Project.m_CurrentProject.m_FileName));
            return module;
        }
    }

    public partial class CodeModule
    {
        internal unsafe bool LoadFile(string FileName)
        {
            m_FileName = FileName;
            m_Loaded = CK2Archive.Load(FileName, "CodeModule", SerializeAr);
            return m_Loaded;
        }

        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Description = ar->ReadString();
            m_Code = ar->ReadString();
            m_Template = Template.Read(ar, Application.m_TCodeModule);
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_CodeModule);
        }
    }

    public partial class Process
    {
        /// <summary>
        /// A process read while its project loads belongs to that project.
        /// </summary>
        internal unsafe Boolean LoadFile(String FileName)
        {
            m_FileName = FileName;
            m_Project = Project.m_CurrentProject;
            m_CurrentProcess = this;
            try
            {
                m_Loaded = CK2Archive.Load(FileName, "Process", SerializeAr);
            }
            finally
            {
                m_CurrentProcess = null;
            }
            return m_Loaded;
        }

        /// <summary>
        /// Activities come before lines, which name their ends by activity identifier.
        /// </summary>
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Description = ar->ReadString();
            m_MetaData = ar->ReadString();
            m_BusinessOwner = ar->ReadString();
            m_TechnicalOwner = ar->ReadString();
            m_ExpectedDuration = ar->ReadInt();
            m_Priority = ar->ReadInt();
            m_Template = Template.Read(ar, Application.m_TProcess);
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_Process);
            (m_WorkingHours = new WorkingHours()).SerializeAr(ar);
            (m_Exception = new CodeItem()).SerializeAr(ar);
            (m_DataFields = new DataFields()).SerializeAr(ar);
            (m_ObjectFields = new ObjectFields()).SerializeAr(ar);
            (m_XmlFields = new XmlFields()).SerializeAr(ar);
            (m_Activities = new Activities()).SerializeAr(ar);
            (m_Lines = new Lines()).SerializeAr(ar);
            (m_Notes = new Notes()).SerializeAr(ar);
        }
    }

    public partial class Activity
    {
        /// <summary>
        /// The activity being read, owner of the events read after it.
        /// </summary>
        internal static Activity m_CurrentActivity;

        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Process = Process.m_CurrentProcess;
            m_CurrentActivity = this;
            m_Type = ar->ReadInt();
            m_IsStart = ar->ReadBool();
            m_Description = ar->ReadString();
            m_MetaData = ar->ReadString();
            m_Slots = ar->ReadInt();
            m_Transaction = ar->ReadBool();
            m_ExpectedDuration = ar->ReadInt();
            m_Priority = ar->ReadInt();
            m_Top = ar->ReadInt();
            m_Left = ar->ReadInt();
            m_Width = ar->ReadInt();
            m_Height = ar->ReadInt();
            m_Color = ar->ReadColor();
            m_Icon = ar->ReadIcon();
            m_Template = Template.Read(ar, Application.m_TActivity);
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_Activity);
            (m_PrecRule = new CodeItem()).SerializeAr(ar);
            (m_StartRule = new CodeItem()).SerializeAr(ar);
            (m_DestRule = new CodeItem()).SerializeAr(ar);
            (m_SucRule = new CodeItem()).SerializeAr(ar);
            (m_Exception = new CodeItem()).SerializeAr(ar);
            (m_WorkingHours = new WorkingHours()).SerializeAr(ar);
            (m_DataFields = new DataFields()).SerializeAr(ar);
            (m_ObjectFields = new ObjectFields()).SerializeAr(ar);
            (m_XmlFields = new XmlFields()).SerializeAr(ar);
            (m_Events = new Events()).SerializeAr(ar);
            (m_Escalations = new Escalations()).SerializeAr(ar);
            (m_Notes = new Notes()).SerializeAr(ar);
            m_StartLines = new Lines();
            m_FinishLines = new Lines();
        }

        /// <summary>
        /// A line leaving this activity is one of its start lines; one arriving, a finish line.
        /// </summary>
        internal void LinkLine(Line line, bool start)
        {
            (start ? m_StartLines : m_FinishLines).Add(line);
        }
    }

    public partial class Event
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Activity = Activity.m_CurrentActivity;
            m_Type = ar->ReadInt();
            m_Description = ar->ReadString();
            m_MetaData = ar->ReadString();
            m_ExpectedDuration = ar->ReadInt();
            m_Priority = ar->ReadInt();
            m_Transaction = ar->ReadBool();
            m_Icon = ar->ReadIcon();
            m_Template = Template.Read(ar, Application.m_TEvent);
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_Event);
            (m_CodeItem = new CodeItem()).SerializeAr(ar);
            (m_Exception = new CodeItem()).SerializeAr(ar);
            (m_Notes = new Notes()).SerializeAr(ar);
        }
    }

    public partial class Escalation
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Description = ar->ReadString();
            m_MetaData = ar->ReadString();
            m_Template = Template.Read(ar, Application.m_TEscalation);
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_Escalation);
            (m_Rule = new CodeItem()).SerializeAr(ar);
            (m_Action = new CodeItem()).SerializeAr(ar);
        }
    }

    public partial class Line
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Process = Process.m_CurrentProcess;
            m_Type = ar->ReadInt();
            m_Description = ar->ReadString();
            m_MetaData = ar->ReadString();
            m_StartActivity = m_Process.Activities.FindActivity(ar->ReadInt());
            m_FinishActivity = m_Process.Activities.FindActivity(ar->ReadInt());
            m_StartX = ar->ReadInt();
            m_StartY = ar->ReadInt();
            m_MiddleX = ar->ReadInt();
            m_MiddleY = ar->ReadInt();
            m_FinishX = ar->ReadInt();
            m_FinishY = ar->ReadInt();
            m_bMiddlePinned = ar->ReadBool();
            m_Color = ar->ReadColor();
            m_Label = new Label();
            m_Label.m_FileVersion = ar->ReadInt();
            m_Label.m_Name = ar->ReadString();
            m_Label.m_Start = ar->ReadBool();
            m_Label.m_StartOr = ar->ReadInt();
            m_Label.m_FinishOr = ar->ReadInt();
            m_Label.m_bPos = ar->ReadBool();
            m_Label.m_OffsetX = ar->ReadInt();
            m_Label.m_OffsetY = ar->ReadInt();
            m_Label.m_Top = ar->ReadInt();
            m_Label.m_Left = ar->ReadInt();
            m_Template = Template.Read(ar, Application.m_TLine);
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_Line);
            (m_LineRule = new CodeItem()).SerializeAr(ar);
            (m_Exception = new CodeItem()).SerializeAr(ar);
            (m_Notes = new Notes()).SerializeAr(ar);
            if (m_StartActivity != null)
                m_StartActivity.LinkLine(this, true);
            if (m_FinishActivity != null)
                m_FinishActivity.LinkLine(this, false);
        }
    }

    public partial class CodeItem
    {
        /// <summary>
        /// The kind read here picks the template list the property template is completed from.
        /// </summary>
        internal unsafe void SerializeAr(CK2Archive* ar)
        {
            m_FileVersion = ar->ReadInt();
            m_CodeItemType = (uint)ar->ReadInt();
            m_Code = ar->ReadString();
            m_MetaData = ar->ReadString();
            m_PropertyTemplate.SerializeAr(ar, GetPropertyTemplates());
        }
    }

    public partial class DataField
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Type = ar->ReadInt();
            // The value is written in the form of its type (1 boolean ... 8 binary); an unknown
            // type has no value.
            switch (m_Type)
            {
                case 1:
                    m_Value = ar->ReadBool();
                    break;
                case 2:
                    m_Value = DateTime.FromOADate(ar->ReadDouble());
                    break;
                case 3:
                    // Currency: a count of ten-thousandths.
                    m_Value = ar->ReadLong() / 10000m;
                    break;
                case 4:
                    m_Value = ar->ReadDouble();
                    break;
                case 5:
                    m_Value = ar->ReadInt();
                    break;
                case 6:
                    m_Value = ar->ReadLong();
                    break;
                case 7:
                    m_Value = ar->ReadString();
                    break;
                case 8:
                    m_Value = ar->ReadBytes();
                    break;
            }
            m_MetaData = ar->ReadString();
            m_Hidden = ar->ReadBool();
            m_Audit = ar->ReadBool();
            m_OnDemand = ar->ReadBool();
        }
    }

    public partial class DataFields
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_DataFields);
        }
    }

    internal partial class ObjectFields
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_ObjectFields);
        }
    }

    public partial class XmlField
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Schema = ar->ReadString();
            m_Xsl = ar->ReadString();
            m_MetaData = ar->ReadString();
            m_Hidden = ar->ReadBool();
            m_Audit = ar->ReadBool();
            m_OnDemand = ar->ReadBool();
        }
    }

    public partial class XmlFields
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_XmlFields);
        }
    }

    public partial class Notes
    {
        internal unsafe void SerializeAr(CK2Archive* ar)
        {
            m_FileVersion = ar->ReadInt();
            m_Text = ar->ReadString();
            m_RTF = ar->ReadString();
            m_Top = ar->ReadInt();
            m_Left = ar->ReadInt();
            m_Width = ar->ReadInt();
            m_Height = ar->ReadInt();
        }
    }

    public partial class WorkingHours
    {
        internal unsafe void SerializeAr(CK2Archive* ar)
        {
            m_FileVersion = ar->ReadInt();
            m_UseParentWorkDays = ar->ReadBool();
            m_WeekDays.SerializeAr(ar);
            m_ExceptionDays.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_WorkingHours);
        }
    }

    public partial class WeekDay
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Day = ar->ReadInt();
            m_FromHour = ar->ReadInt();
            m_FromMinute = ar->ReadInt();
            m_ToHour = ar->ReadInt();
            m_ToMinute = ar->ReadInt();
            m_Working = ar->ReadBool();
            m_MetaData = ar->ReadString();
        }
    }

    public partial class ExceptionDay
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Month = ar->ReadInt();
            m_Day = ar->ReadInt();
            m_FromHour = ar->ReadInt();
            m_FromMinute = ar->ReadInt();
            m_ToHour = ar->ReadInt();
            m_ToMinute = ar->ReadInt();
            m_Working = ar->ReadBool();
            m_MetaData = ar->ReadString();
        }
    }

    public partial class Reference
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_GlobalAssemblyCache = ar->ReadBool();
            m_FullName = ar->ReadString();
        }
    }

    public partial class References
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_References);
        }
    }

    public partial class ExportServer
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Server = ar->ReadString();
            m_ConnectionString = ar->ReadString();
            m_WindowsAuthentication = ar->ReadBool();
            (m_StringTable = new StringTable()).SerializeAr(ar);
        }
    }

    public partial class ExportServers
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_ExportServers);
        }
    }

    public partial class StringTableEntry
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Value = ar->ReadString();
        }
    }

    public partial class StringTable
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_StringTable);
        }
    }

    public partial class Imports
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_PropertyTemplate.SerializeAr(ar, Application.m_Imports);
        }
    }

    public partial class DestinationQueue
    {
        internal override unsafe void SerializeAr(CK2Archive* ar)
        {
            base.SerializeAr(ar);
            m_Data = ar->ReadString();
            m_PropertyTemplate = PropertyTemplate.Read(ar, Application.m_DestinationQueue);
        }
    }

    public partial class Template
    {
        /// <summary>
        /// The file keeps the template's type and data; the rest comes from the configured
        /// template of that type.
        /// </summary>
        internal static unsafe Template Read(CK2Archive* ar, Templates definitions)
        {
            Template template = new Template();
            template.m_Type = ar->ReadString();
            template.m_Data = ar->ReadString();
            template.GetDefinition(definitions);
            return template;
        }
    }

    public partial class PropertyTemplate
    {
        internal static unsafe PropertyTemplate Read(CK2Archive* ar, PropertyTemplates definitions)
        {
            PropertyTemplate template = new PropertyTemplate();
            template.SerializeAr(ar, definitions);
            return template;
        }

        /// <summary>
        /// The file keeps the type and data; name and assembly come from the configured property
        /// template of that type.
        /// </summary>
        internal unsafe void SerializeAr(CK2Archive* ar, PropertyTemplates definitions)
        {
            m_Type = ar->ReadString();
            m_Data = ar->ReadString();
            GetDefinition(definitions);
        }
    }
}

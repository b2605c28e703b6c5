using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SourceCode.Configuration;
using SourceCode.Framework;

namespace SourceCode.Workflow.Authoring
{
    /// <summary>
    /// The settings an event item hands to its runtime extender, by key, in the order the keys
    /// were first set. Each value is a field whose runtime data the extender resolves when the
    /// event runs.
    /// </summary>
    public class ExtenderConfiguration : IEnumerable<KeyValuePair<string, SolriVo>>
    {
        private readonly PersistableObjectDictionary<SolriVo> _items;

        internal ExtenderConfiguration(PersistableObject parent)
        {
            _items = new PersistableObjectDictionary<SolriVo>(parent);
        }

        internal PersistableObjectDictionary<SolriVo> Items
        {
            get { return _items; }
        }

        /// <summary>The field of the key, or null.</summary>
        public SolriVo this[string key]
        {
            get { return _items[key]; }
            set { _items[key] = value; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public ICollection<string> Keys
        {
            get { return _items.Keys; }
        }

        public bool ContainsKey(string key)
        {
            return _items.ContainsKey(key);
        }

        public void Remove(string key)
        {
            _items.Remove(key);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<KeyValuePair<string, SolriVo>> GetEnumerator()
        {
            foreach (PersistableObjectDictionaryEntry entry in _items)
                yield return new KeyValuePair<string, SolriVo>(entry.Key, (SolriVo)entry.Value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The runtime part of an event item: the configuration it is given at run time.
    /// </summary>
    public class Extender : PersistableContainerObject
    {
        private readonly ExtenderConfiguration _configuration;

        public Extender()
        {
            _configuration = new ExtenderConfiguration(this);
        }

        public ExtenderConfiguration Configuration
        {
            get { return _configuration; }
        }

        /// <summary>The process the extender's event item belongs to, or null.</summary>
        public Process Process
        {
            get
            {
                for (PersistableObject c = Container; c != null; c = c.Container)
                    if (c is Process)
                        return (Process)c;
                return null;
            }
        }

        /// <summary>
        /// The configuration as the runtime reads it:
        /// &lt;Configuration&gt;&lt;Item Key="..."&gt;resolver XML of the field&lt;/Item&gt;...&lt;/Configuration&gt;.
        /// </summary>
        public string GetConfigurationXml()
        {
            XElement root = new XElement("Configuration");
            foreach (KeyValuePair<string, SolriVo> entry in _configuration)
                root.Add(new XElement("Item", new XAttribute("Key", entry.Key), entry.Value == null ? string.Empty : entry.Value.GetGetRuntimeData()));
            return root.ToString(SaveOptions.DisableFormatting);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_configuration.Count > 0)
                content.SetListProperty("Configuration", _configuration.Items);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            content.GetListProperty("Configuration", _configuration.Items);
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            Extender extender = clone as Extender;
            if (extender != null)
                foreach (KeyValuePair<string, SolriVo> entry in _configuration)
                    extender._configuration[entry.Key] = entry.Value == null ? null : entry.Value.Clone<SolriVo>();
            return clone;
        }
    }

    /// <summary>An extender that runs code files compiled with the process.</summary>
    public class CodeExtender : Extender
    {
        private readonly PersistableObjectList<CodeFile> _codeFiles;
        private SupportedLanguages _language;
        private bool _isWindowOpen;

        /// <summary>The language of the code files.</summary>
        public SupportedLanguages Language
        {
            get { return _language; }
            set { OnNotifyPropertyChanged("Language", ref _language, value); }
        }

        /// <summary>The file the code window shows: the first code file, or null.</summary>
        public CodeFile PrimaryCodeFile
        {
            get { return _codeFiles.Count > 0 ? _codeFiles[0] : null; }
        }

        /// <summary>Whether the code window of the extender is open.</summary>
        public bool IsWindowOpen
        {
            get { return _isWindowOpen; }
        }

        /// <summary>Opens the code window on the primary code file.</summary>
        public void OpenWindow()
        {
            _isWindowOpen = true;
        }

        /// <summary>Keeps what the code window shows: marks the extender changed so the process is saved with it.</summary>
        public void SaveWindow()
        {
            if (_isWindowOpen)
                SetModified();
        }

        /// <summary>Closes the code window, keeping its code first when asked to.</summary>
        public void CloseWindow(bool save)
        {
            if (save)
                SaveWindow();
            _isWindowOpen = false;
        }

        public CodeExtender()
        {
            _codeFiles = new PersistableObjectList<CodeFile>(this);
        }

        public PersistableObjectList<CodeFile> CodeFiles
        {
            get { return _codeFiles; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_codeFiles.Count > 0)
                content.SetListProperty("CodeFiles", _codeFiles);
            content.SetProperty("Language", _language);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            content.GetListProperty("CodeFiles", _codeFiles);
            if (content.HasProperty("Language"))
                _language = (SupportedLanguages)content.GetPropertyAsEnum("Language", typeof(SupportedLanguages));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            CodeExtender extender = clone as CodeExtender;
            if (extender != null)
            {
                extender._language = _language;
                foreach (CodeFile file in _codeFiles)
                    extender._codeFiles.Add(file.Clone<CodeFile>());
            }
            return clone;
        }
    }

    /// <summary>A code extender whose code runs as a Windows Workflow.</summary>
    public class WindowsWorkflowExtender : CodeExtender
    {
    }

    /// <summary>A source file of an extender: the template file it came from and its text.</summary>
    public class CodeFile : PersistableObject
    {
        private string _originalFileName;
        private string _content;
        private CodeFileTemplate _template;

        /// <summary>The template the content was made from, with the code put into it.</summary>
        public CodeFileTemplate Template
        {
            get { return _template; }
            set { OnNotifyPropertyChanged("Template", ref _template, value); }
        }

        public string OriginalFileName
        {
            get { return _originalFileName; }
            set { OnNotifyPropertyChanged("OriginalFileName", ref _originalFileName, value); }
        }

        public string Content
        {
            get { return _content; }
            set { OnNotifyPropertyChanged("Content", ref _content, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_originalFileName != null)
                content.SetProperty("OriginalFileName", _originalFileName);
            if (_content != null)
                content.SetProperty("Content", _content);
            if (_template != null)
            {
                content.SetProperty("Template", _template.Template);
                content.SetProperty("TemplateCode", _template.Code);
            }
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("OriginalFileName"))
                _originalFileName = content.GetPropertyAsString("OriginalFileName");
            if (content.HasProperty("Content"))
                _content = content.GetPropertyAsString("Content");
            if (content.HasProperty("Template"))
                _template = new CodeFileTemplate(content.GetPropertyAsString("Template"), content.GetPropertyAsString("TemplateCode"));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            CodeFile file = clone as CodeFile;
            if (file != null)
            {
                file._originalFileName = _originalFileName;
                file._content = _content;
                file._template = _template;
            }
            return clone;
        }
    }

    /// <summary>
    /// Reads the code templates of an event item from the Templates folder of the configuration
    /// folder. A template name "Folder\Prefix" gives the files of Templates/Folder whose name
    /// starts with "Prefix."; a name without a file part gives all files of the folder.
    /// </summary>
    public class CodeFileResolver : IDisposable
    {
        public const string TemplatesFolderName = "Templates";

        private readonly Extender _extender;
        private readonly string _template;

        public CodeFileResolver(Extender extender, string template)
        {
            _extender = extender;
            _template = template;
        }

        public Extender Extender
        {
            get { return _extender; }
        }

        public CodeFile[] GetCodeFilesFromDisk()
        {
            string root = Path.Combine(ConfigurationManager.ConfigurationFolder, TemplatesFolderName);
            string path = Path.Combine(root, _template.Replace('\\', Path.DirectorySeparatorChar));
            IEnumerable<string> files;
            if (Directory.Exists(path))
                files = Directory.GetFiles(path);
            else if (Directory.Exists(Path.GetDirectoryName(path)))
                files = Directory.GetFiles(Path.GetDirectoryName(path), Path.GetFileName(path) + ".*");
            else
                files = Enumerable.Empty<string>();

            return files.OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => new CodeFile { OriginalFileName = Path.GetFileName(f), Content = File.ReadAllText(f) })
                .ToArray();
        }

        public void Dispose()
        {
        }
    }
}

/*
 * Command-line tool that registers, deregisters and lists custom form control types on a forms
 * server, and can clear the server's control type cache. Main takes the command from the first
 * argument and reads -key:value options from every argument. It builds a connection string, then
 * hands off to one handler. All handlers share one FormsManager, created lazily on first use; it
 * needs _connectionstring set first, and Main's finally block closes and disposes it. Registration
 * loads an assembly and finds its ControlTypeDefinition attributes. For each one it reads an
 * embedded XML definition, fills a ControlTypeInfo, merges hashed file contents with those already
 * on the server, then creates or saves the type. Log and Error write to the console and also
 * append to a log file named from CurrentAssembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using SourceCode.Forms.Controls.Web.SDK.Attributes;
using SourceCode.Forms.Management;
using SourceCode.Hosting.Client.BaseAPI;
using FileInfo = SourceCode.Forms.Management.FileInfo;

namespace SourceCode.Forms.Controls.Web.SDK.Installer
{
    /// <summary>
    /// Control Type Utility Class
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Compared exactly, case included, with the PublicKeyToken part of the registered
        /// assembly's full name; a match marks the runtime implementation as a system control.
        /// </summary>
        private const string PUBLIC_TOKEN = "16a2c5aaaa1b130d";
        /// <summary>
        /// Exit codes returned by Main: 1 when usage help was shown, 0 on success, -1 on any
        /// failure or exception.
        /// </summary>
        private const int S_HELP = 1;
        private const int S_OK = 0;
        private const int S_FAILED = -1;
        /// <summary>
        /// Holds either the CONNSTR option or a string built from host and port; Main rewrites it
        /// from a SCConnectionStringBuilder before any command runs, and it is also passed on for
        /// package deployment.
        /// </summary>
        internal static string _connectionstring = null;
        /// <summary>
        /// Backing field for FormsManager; it stays null until the property is first read, so a
        /// command that never touches the server opens no connection.
        /// </summary>
        private static FormsManager _formsManager = null;
        /// <summary>
        /// Lazily connects on first access and reuses that instance afterwards; reading it before
        /// Main has set _connectionstring throws, and every later use shares the same connection.
        /// </summary>
        internal static FormsManager FormsManager
        {
            get
            {
                if (_formsManager == null)
                {
                    if (string.IsNullOrEmpty(_connectionstring))
                    {
                        throw new Exception("Connection string not set");
                    }
                    // The host is logged before the constructor runs, so a failed connection still
                    // shows which server was tried.
                    Program.Log("Connecting to {0}...", new SCConnectionStringBuilder(_connectionstring).Host);
                    _formsManager = new FormsManager(_connectionstring);
                }
                return _formsManager;
            }
        }
        /// <summary>
        /// Selects the log file that Log and Error append to, with dots replaced by underscores:
        /// "My.Controls" writes to controlutil_My_Controls.log.
        /// </summary>
        internal static string CurrentAssembly { get; set; }

        //Default Constructor
        public Program()
        {
        }

        /// <summary>
        /// Main Entry Point
        /// </summary>
        /// <param name="args"></param>
        public static int Main(string[] args)
        {
            // Defaults used only when no CONNSTR option is given; HOST and PORT override them.
            string hostname = "localhost";
            uint port = 5555;
            string assemblyFilePath = null;
            string supportAssemblyPaths = null;
            string controlTypeName = null;
            string replaceWithControlTypeName = null;
            string assemblyFilePaths = null;

            try
            {
                // An empty name makes the banner and parse messages go to controlutil_.log until a
                // handler sets an assembly name.
                CurrentAssembly = string.Empty;
                Program.Log("SourceCode SmartForms SDK Command-Line Utility");
                Program.Log();

                // With no arguments there is no command to dispatch, so the general usage text is
                // shown and exit code 1 is returned.
                if (args.Length == 0)
                {
                    Help("usage");
                    return S_HELP;
                }

                // Every argument, the command included, is scanned for options. Arguments that
                // don't start with '/' or '-', or that have no ':' after the first character, are
                // ignored.
                foreach (string arg in args)
                {
                    if ((arg[0] == '/') || (arg[0] == '-'))
                    {
                        // Splitting at the first colon keeps later colons in the value:
                        // "-assembly:C:\x.dll" gives key "assembly" and value "C:\x.dll".
                        int splitPos = arg.IndexOf(':');
                        if (splitPos > 0)
                        {
                            string key = arg.Substring(1, splitPos - 1);
                            string value = arg.Substring(splitPos + 1);
                            // A value that begins with a double quote has both its first and last
                            // character dropped, so "\"C:\a b.dll\"" becomes C:\a b.dll.
                            if (!string.IsNullOrEmpty(value) && value[0] == '\"')
                                value = value.Substring(1, value.Length - 2);

                            // Keys are matched case-insensitively, and unknown keys are silently
                            // ignored.
                            switch (key.ToUpperInvariant())
                            {
                                case "HOST":
                                    hostname = value;
                                    break;
                                case "PORT":
                                    {
                                        // A non-numeric port throws here; the outer catch reports
                                        // it and returns -1.
                                        port = uint.Parse(value);
                                        break;
                                    }
                                case "ASSEMBLY":
                                    assemblyFilePath = value;
                                    break;
                                case "ASSEMBLYLIST":
                                    assemblyFilePaths = value;
                                    break;
                                case "SUPPORT-ASSEMBLIES":
                                    supportAssemblyPaths = value;
                                    break;
                                case "CONTROL":
                                    controlTypeName = value;
                                    break;
                                case "REPLACEWITH":
                                    replaceWithControlTypeName = value;
                                    break;
                                case "CONNSTR":
                                    _connectionstring = value;
                                    break;
                            }
                        }
                    }
                }

                // An explicit CONNSTR wins over HOST and PORT; otherwise an integrated,
                // primary-login connection is built from hostname and port.
                SCConnectionStringBuilder connstr;
                if (string.IsNullOrEmpty(_connectionstring))
                {
                    connstr = new SCConnectionStringBuilder();
                    connstr.Host = hostname;
                    connstr.Port = port;
                    connstr.Integrated = true;
                    connstr.IsPrimaryLogin = true;
                }
                else
                {
                    connstr = new SCConnectionStringBuilder(_connectionstring);
                }
                // force-set connection string to be based on the builder.
                _connectionstring = connstr.ConnectionString;

                bool success = false;
                // The command must be the first argument, as in "register -assembly:x.dll"; if the
                // first argument is an option, the default branch reports an unknown command.
                switch (args[0].ToUpperInvariant())
                {
                    case "LIST":
                        {
                            success = ListControlTypes();
                            break;
                        }
                    case "REGISTER":
                        {
                            // Registration needs either a single assembly path or a list file;
                            // when both are given, the list file is used and -assembly is ignored.
                            if (string.IsNullOrEmpty(assemblyFilePath) && string.IsNullOrEmpty(assemblyFilePaths))
                            {
                                Error(null, "-assembly:{assemblyfilepath} not specified OR -assemblyList:{filepath} not specified");
                                Help("register");
                                return S_HELP;
                            }
                            else
                            {
                                List<string> assemblyPathList = new List<string>();
                                if (!string.IsNullOrEmpty(assemblyFilePaths))
                                {
                                    if (File.Exists(assemblyFilePaths))
                                    {
                                        // The list file holds one assembly path per line. Empty
                                        // lines are skipped, but lines are not trimmed, so a line
                                        // of spaces is kept as a path.
                                        string[] fileArray = File.ReadAllLines(assemblyFilePaths);
                                        foreach (string s in fileArray)
                                        {
                                            if (string.IsNullOrEmpty(s))
                                                continue;

                                            assemblyPathList.Add(s);
                                        }
                                    }
                                    else
                                    {
                                        Error(null, "The assembly file list path not found: {0} ", assemblyFilePaths);
                                        return S_FAILED;
                                    }

                                    // A list file that exists but holds only blank lines is
                                    // treated as a failure, not as nothing to do.
                                    if (assemblyPathList.Count <= 0)
                                    {
                                        Error(null, "Assembly file list is empty");
                                        return S_FAILED;
                                    }
                                }
                                else
                                {
                                    assemblyPathList.Add(assemblyFilePath);
                                }

                                List<string> supportAssemblyPathList = new List<string>();
                                if (!string.IsNullOrEmpty(supportAssemblyPaths))
                                {
                                    // Support assemblies are comma-separated and not trimmed, so
                                    // "a.dll, b.dll" yields a second path that starts with a
                                    // space.
                                    string[] fileArray = supportAssemblyPaths.Split(',');
                                    if (fileArray.Length > 0)
                                    {
                                        supportAssemblyPathList.AddRange(fileArray);
                                    }
                                }

                                // Assemblies are registered in list order, and the first failure
                                // ends the run with -1; assemblies registered before it stay
                                // registered.
                                foreach (var assemblyPathItem in assemblyPathList)
                                {
                                    if (!(success = RegisterControlTypes(assemblyPathItem, supportAssemblyPathList)))
                                    {
                                        return S_FAILED;
                                    }
                                }

                                break;
                            }
                        }
                    case "DEREGISTER":
                    {
                        // A control type name takes priority over an assembly; when both are
                        // given, only the named control type is deregistered.
                        if (!string.IsNullOrEmpty(controlTypeName) || !string.IsNullOrEmpty(assemblyFilePath))
                        {
                            if (!string.IsNullOrEmpty(controlTypeName))
                            {
                                if (!(success = DeregisterControlType(controlTypeName, replaceWithControlTypeName)))
                                {
                                    return S_FAILED;
                                }
                            }
                            else
                            {
                                if (!(success = DeregisterControlTypes(assemblyFilePath, replaceWithControlTypeName)))
                                {
                                    return S_FAILED;
                                }
                            }
                        }
                        else
                        {
                            Error(null, "Must either -control or -assembly");
                            Error(null, "-control:{controltypename} not specified");
                            Error(null, "-assembly:{assemblyName} not specified");
                            Help("deregister");
                            return S_HELP;
                        }

                        break;
                    }
                    case "CLEARCONTROLCACHE":
                        {
                            // Any exception from the server call is caught inside
                            // ClearControlCache, so this path returns -1 rather than reaching the
                            // outer catch.
                            if (!(success = ClearControlCache()))
                            {
                                return S_FAILED;
                            }
                            break;
                        }
                        default:
                        {
                            Error(null, "Unknown command");
                            Help("usage");
                            return S_HELP;
                        }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from argument parsing, connecting, or argument checks in the handlers
                // end up here and give exit code -1.
                Error(ex, "Program Error: {0}", ex.Message);
                return S_FAILED;
            }
            finally
            {
                // Runs on every return path, early help and failure returns included, and only if
                // FormsManager was ever read, since otherwise the field is still null.
                if (_formsManager != null)
                {
                    if (_formsManager.Connection != null)
                    {
                        _formsManager.Connection.Close();
                    }
                    _formsManager.Dispose();
                }
            }

            // Clearing the name sends the completion lines to controlutil_.log, not to the last
            // assembly's log.
            CurrentAssembly = string.Empty;
            Program.Log();
            Program.Log("Completed.");
            return S_OK;
        }

        /// <summary>
        /// Returns false instead of throwing, so Main can map a failed cache clear to exit code -1.
        /// </summary>
        private static bool ClearControlCache()
        {
            bool result = true;
            try
            {
                FormsManager.ClearControlTypeCache();
            }
            catch (Exception ex)
            {
                Error(ex, "ClearControlCache Failed: {0}", ex.Message);
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Registers or updates every control type defined in one assembly. Support assemblies are
        /// uploaded as files alongside it. Returns false if any file is missing, if any definition
        /// resource is missing, or on any exception. A Resources element without DefaultNamespace
        /// aborts the remaining definitions.
        /// </summary>
        internal static bool RegisterControlTypes(string assemblyPath, List<string> supportAssemblyPaths)
        {
            // Argument checks run outside the try, so these exceptions go to Main's catch rather
            // than being logged as a registration failure.
            if (string.IsNullOrEmpty(assemblyPath))
            {
                throw new ArgumentException("Argument cannot be null or empty", "assemblyPath");
            }
            if (supportAssemblyPaths == null)
            {
                throw new ArgumentNullException("supportAssemblyPaths");
            }

            try
            {
                // From here on, messages go to a log file named after this assembly.
                CurrentAssembly = Path.GetFileNameWithoutExtension(assemblyPath);

                // Support paths come first and the registered assembly last; this order carries
                // through GetFiles into mergedFiles and so into each file's Order.
                List<string> assemblyPathList = new List<string>();
                assemblyPathList.AddRange(supportAssemblyPaths);
                assemblyPathList.Add(assemblyPath);
                bool allFilesExist = true;
                // Every path is checked before returning, so all missing files are reported in one
                // run; the list is rewritten with full paths for GetFiles.
                for (int i = 0; i < assemblyPathList.Count; i++)
                {
                    string path = Path.GetFullPath(assemblyPathList[i]);
                    if (!File.Exists(path))
                    {
                        Error(null, "File not found: {0}", assemblyPathList[i]);
                        allFilesExist = false;
                    }
                    assemblyPathList[i] = path;
                }
                if (!allFilesExist)
                {
                    return false;
                }

                assemblyPath = Path.GetFullPath(assemblyPath);
                Program.Log("Loading assembly: {0}", assemblyPath);
                // LoadFrom loads the assembly so its attributes and embedded resources can be
                // read; the file bytes are read separately by GetFiles for upload.
                Assembly assembly = Assembly.LoadFrom(assemblyPath);

                FileInfoCollection files = GetFiles(assemblyPathList);

                Program.Log("Searching assembly for control type definitions...");
                List<ControlTypeDefinitionAttribute> attributeCollection = GetControlTypeDefinitionAttributes(assembly);
                Program.Log("Found {0} control type definitions", attributeCollection.Count);

                bool isError = false;
                // Server control types and their shared file store are fetched once, before the
                // loop, and used for every definition in this assembly.
                var serverControlTypeExplorer = FormsManager.GetControlTypes();

                foreach (ControlTypeDefinitionAttribute controlTypeAttribute in attributeCollection)
                {
                    Program.Log("\tControlType: {0}", controlTypeAttribute.ImplemenationType);
                    Program.Log("\tDefinitionResource: {0}", controlTypeAttribute.DefinitionResource);

                    XmlDocument doc = new XmlDocument();

                    // A missing resource marks the whole call as failed but doesn't stop the loop,
                    // so the other definitions are still registered.
                    using (Stream stream = assembly.GetManifestResourceStream(controlTypeAttribute.DefinitionResource))
                    {
                        if (stream == null)
                        {
                            Error(null, "DefinitionResource, {0}, not found. Make sure embedded resource path is correct in compiled assembly", controlTypeAttribute.DefinitionResource);
                            isError = true;
                            continue;
                        }

                        doc.Load(stream);
                    }

                    XmlElement el = doc.DocumentElement;

                    // Install package resources, if there are resources in the file and the element pair we install it.
                    if (el.SelectSingleNode("Resources") is XmlElement xelResources)
                    {
                        // Only Resource elements whose TargetPath equals the bracketed package
                        // value are passed to PackageDeployHelper; other Resource entries are not
                        // deployed by this method.
                        Program.Log("\tResources found, will be intalled on server");
                        XmlAttribute defNs = xelResources.Attributes["DefaultNamespace"];
                        if (defNs == null || string.IsNullOrEmpty(defNs.Value))
                        {
                            // Returning here skips every remaining definition in this assembly,
                            // unlike a missing resource, which only skips one.
                            Error(null, "'DefaultNamespace' attribute was not found or was empty.  Resources can't be deployed.");
                            return false;
                        }

                        var packageResources = xelResources.SelectNodes("Resource[@TargetPath='[K2Package]']");
                        if (packageResources.Count > 0)
                        {
                            PackageDeployHelper pdh = new PackageDeployHelper();
                            pdh.CheckAndDeployPackages(assembly, defNs.Value, packageResources, _connectionstring);
                        }
                    }
                    else
                        Program.Log("\tNo Resources found");

                    // Name is the key used to match a server control type; a definition without it
                    // is skipped and does not count as an error.
                    string name = GetInnerXml(el, "Name");
                    if (string.IsNullOrEmpty(name))
                    {
                        Program.Log("\tNo 'Name' element found, skipping.");
                        continue;
                    }
                    string displayName = GetInnerXml(el, "DisplayName");
                    // The fallback applies only when FullName is absent (null); an empty FullName
                    // element gives an empty string and keeps it.
                    string fullName = GetInnerXml(el, "FullName") ?? controlTypeAttribute.ImplemenationType.FullName;
                    string category = GetInnerXml(el, "Category");
                    string group = GetInnerXml(el, "Group");
                    // Properties keeps its own wrapping element through GetOuterXml, while Styles
                    // and the other values keep only their inner content.
                    string properties = GetOuterXml(el, "Properties");
                    string styles = GetInnerXml(el, "Styles");
                    string analyzerFullName = GetInnerXml(el, "AnalyzerFullName");

                    List<string> dataTypes = GetInnerXmlList(el, "DataTypes/DataType");
                    List<string> events = GetInnerXmlList(el, "Events/Event");
                    string defaultEventName = GetInnerXml(el, "DefaultEventName");
                    string flags = GetInnerXml(el, "Flags");

                    string execMethod = GetInnerXml(el, "ExecuteMethod");
                    string getValueMethod = GetInnerXml(el, "GetValueMethod");
                    string getDefaultValueMethod = GetInnerXml(el, "GetDefaultValueMethod");
                    string setValueMethod = GetInnerXml(el, "SetValueMethod");
                    string setItemsMethod = GetInnerXml(el, "SetItemsMethod");
                    string settingItemsMethod = GetInnerXml(el, "SettingItemsMethod");
                    string getItemsMethod = GetInnerXml(el, "GetItemsMethod");
                    string getPropertyMethod = GetInnerXml(el, "GetPropertyMethod");
                    string setPropertyMethod = GetInnerXml(el, "SetPropertyMethod");
                    string setRulesMethod = GetInnerXml(el, "SetRulesMethod");
                    string validationMethod = GetInnerXml(el, "ValidationMethod");
                    string loadStateMethod = GetInnerXml(el, "LoadStateMethod");
                    string saveStateMethod = GetInnerXml(el, "SaveStateMethod");

                    bool isSystemControl = false;
                    foreach (var param in assembly.FullName.Split(','))
                    {
                        if (param.ToUpper().Contains("PUBLICKEYTOKEN"))
                        {
                            var pTokenVal = param.Split('=');
                            if (pTokenVal.Length == 2 && pTokenVal[1] == PUBLIC_TOKEN)
                            {
                                Program.Log("Public key found, registering control as system.");
                                isSystemControl = true;
                                break;
                            }
                        }
                    }

                    XmlNodeList methods = el.SelectNodes("Methods/Method");

                    ControlTypeInfo serverControlType = null;
                    var serverControlTypeExists = false;
                    // Names are compared case-insensitively, and the loop does not stop at a
                    // match, so if several server types match, the last one is used.
                    foreach (ControlTypeInfo c in serverControlTypeExplorer.ControlTypes)
                    {
                        if (c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                        {
                            serverControlTypeExists = true;
                            serverControlType = c;
                        }
                    }

                    // With no match, a new ControlTypeInfo is filled in and later passed to
                    // CreateControlType instead of SaveControlType.
                    if (serverControlType == null)
                    {
                        serverControlType = new ControlTypeInfo();
                    }

                    XmlNode id = el.SelectSingleNode("ID");

                    if (id != null)
                    {
                        Guid controlTypeGid;
                        // The GUID is written through a non-public property by reflection; an ID
                        // that doesn't parse as a GUID is ignored without any message.
                        if (Guid.TryParse(id.InnerText, out controlTypeGid))
                        {
                            Program.Log("Registering control with Guid: '" + controlTypeGid + "'");
                            SetInternalProperty(serverControlType, "Guid", controlTypeGid);
                        }
                    }
                    else
                    {
                        // A logged message only; when the ID element is missing, no GUID is
                        // assigned here.
                        Program.Log("Control registered with a new Guid");
                    }

                    serverControlType.Name = name;
                    serverControlType.DisplayName = displayName;
                    // Category is required in practice: a missing element passes null to
                    // Enum.Parse, which throws, and the outer catch then fails the whole call.
                    serverControlType.Category = (ControlTypeCategory)Enum.Parse(typeof(ControlTypeCategory), category, true);
                    serverControlType.Group = group;
                    if (!String.IsNullOrEmpty(flags))
                    {
                        // IsDefined is case-sensitive and accepts only one member name, so a
                        // combined value such as "A, B" or a differently cased name leaves the
                        // existing flags unchanged.
                        if (Enum.IsDefined(typeof(ControlTypeFlags), flags))
                        {
                            serverControlType.Flags = (ControlTypeFlags)Enum.Parse(typeof(ControlTypeFlags), flags, true);
                        }
                    }

                    // Data types, methods and events are cleared and rebuilt, so anything removed
                    // from the XML is removed on the server as well.
                    serverControlType.DataTypes.Clear();
                    foreach (string dataType in dataTypes)
                    {
                        serverControlType.DataTypes.Add((ControlDataType)Enum.Parse(typeof(ControlDataType), dataType, true));
                    }

                    // AnalyzerFullName and DefaultEvent are only set when present, so an existing
                    // server value survives when the XML leaves them out.
                    if (!string.IsNullOrEmpty(analyzerFullName))
                    {
                        serverControlType.AnalyzerFullName = analyzerFullName;
                    }

                    serverControlType.Methods.Clear();
                    foreach (XmlElement method in methods)
                    {
                        ControlTypeMethod m = new ControlTypeMethod();
                        m.Name = GetInnerXml(method, "Name");
                        m.DisplayName = GetInnerXml(method, "DisplayName");
                        m.Description = GetInnerXml(method, "Description");
                        // ResultType is an attribute, selected by the "@" path; it defaults to
                        // "None" and, without the ignore-case flag, must match the enum member's
                        // case exactly.
                        m.ReturnType = (MethodReturnType)Enum.Parse(typeof(MethodReturnType), GetInnerXml(method, "@ResultType") ?? "None");

                        XmlNodeList prams = method.SelectNodes("Parameters/Parameter");
                        if (prams != null)
                        {
                            foreach (XmlElement prm in prams)
                            {
                                ControlTypeMethodParameter p = new ControlTypeMethodParameter();
                                p.Name = GetInnerXml(prm, "Name");
                                p.DisplayName = GetInnerXml(prm, "DisplayName");
                                p.Description = GetInnerXml(prm, "Description");
                                // A missing IsRequired element gives null, which Convert.ToBoolean
                                // turns into false; any text other than true or false throws.
                                p.IsRequired = Convert.ToBoolean(GetInnerXml(prm, "IsRequired"));
                                // A missing DataType attribute defaults to "Text"; as with
                                // ResultType, the match is case-sensitive.
                                p.DataType = (ParameterDataType)Enum.Parse(typeof(ParameterDataType), GetInnerXml(prm, "@DataType") ?? "Text");
                                m.Parameters.Add(p);
                            }
                        }

                        serverControlType.Methods.Add(m);
                    }

                    serverControlType.Events.Clear();
                    foreach (string evt in events)
                    {
                        serverControlType.Events.Add(evt);
                    }

                    if (!string.IsNullOrEmpty(defaultEventName))
                    {
                        serverControlType.DefaultEvent = defaultEventName;
                    }

                    // Design time methods
                    serverControlType.GetValueMethod = getValueMethod;
                    // Unlike AnalyzerFullName, these method names are assigned even when null, so
                    // leaving one out of the XML clears any value already on the server.
                    serverControlType.GetDefaultValueMethod = getDefaultValueMethod;
                    serverControlType.SetValueMethod = setValueMethod;
                    serverControlType.SetItemsMethod = setItemsMethod;
                    serverControlType.SettingItemsMethod = settingItemsMethod;
                    serverControlType.GetItemsMethod = getItemsMethod;
                    serverControlType.ExecuteMethod = execMethod;
                    serverControlType.SetRulesMethod = setRulesMethod;
                    serverControlType.GetPropertyMethod = getPropertyMethod;
                    serverControlType.SetPropertyMethod = setPropertyMethod;
                    serverControlType.ValidationMethod = validationMethod;
                    serverControlType.Properties = properties;
                    serverControlType.Styles = styles;

                    // Runtime methods
                    serverControlType.LoadStateMethod = loadStateMethod;
                    // Runtime state hooks follow the same rule: an absent element clears the
                    // stored method name.
                    serverControlType.SaveStateMethod = saveStateMethod;

                    // A new control type starts with an empty server file set, so every uploaded
                    // file is treated as new in MergeFiles.
                    FileInfoCollection existingFiles = new FileInfoCollection();
                    ControlTypeImplementation runtimeImplementation = null;
                    if (serverControlTypeExists)
                    {
                        // Each control type keeps one implementation per platform; only the one
                        // for the connected platform is updated by this run.
                        existingFiles = serverControlTypeExplorer.Files;
                        foreach (ControlTypeImplementation implementation in serverControlType.Implementations)
                        {
                            if (implementation.Platform == FormsManager.Platform)
                            {
                                runtimeImplementation = implementation;
                                break;
                            }
                        }
                    }

                    if (runtimeImplementation == null)
                    {
                        runtimeImplementation = GetNewImplemenation(fullName);
                        serverControlType.Implementations.Add(runtimeImplementation);
                    }
                    else
                    {
                        // the control exists so we need to compare the full names to determin if the type changes after the non platform specific portion is merged.
                        if (string.Compare(runtimeImplementation.FullName, fullName, StringComparison.InvariantCultureIgnoreCase) != 0)
                        {
                            // The names are compared ignoring case, so a change in case alone
                            // leaves the stored full name as it is.
                            runtimeImplementation.FullName = fullName;
                        }
                    }

                    #region SYSTEM

                    //Checking For SYSTEM Control
                    if (isSystemControl)
                    {
                        // The flag is set in both directions, so a control once registered as
                        // system loses that flag when re-registered from an assembly with a
                        // different token.
                        runtimeImplementation.IsSystem = true;
                    }
                    else
                    {
                        runtimeImplementation.IsSystem = false;
                    }

                    #endregion

                    //merges the assembly based files with those on the server
                    FileInfoCollection mergedFiles = MergeFiles(serverControlType, existingFiles, files);
                    //LoadAssemblyFromByte
                    foreach (FileInfo fileInfo in mergedFiles)
                    {
                        // Each merged file's bytes are loaded into the current AppDomain, so
                        // assemblies that refer to one another can be found by the handler below.
                        Assembly.Load(fileInfo.Data);
                    }

                    // Matches a resolution request by full display name or by simple name against
                    // the assemblies already loaded. A new handler is added for each definition
                    // processed.
                    AppDomain.CurrentDomain.AssemblyResolve += (sender, resolveArgs) =>
                    {
                        foreach (Assembly loadedAssembly in AppDomain.CurrentDomain.GetAssemblies())
                        {
                            if (loadedAssembly.FullName.Equals(resolveArgs.Name) || loadedAssembly.GetName().Name.Equals(resolveArgs.Name))
                            {
                                return loadedAssembly;
                            }
                        }
                        return null;
                    };

                    // Builds the file list for the current platform's implementation from
                    // mergedFiles, keyed by content hash.
                    ControlTypeFileCollection usedFiles = new ControlTypeFileCollection();
                    for (int i = 0; i < mergedFiles.Count; i++)
                    {
                        FileInfo fileInfo = mergedFiles[i];

                        ControlTypeFile ctf = null;
                        // see if the file already exists in the runtime implementation
                        if (runtimeImplementation.Files.Contains(fileInfo.Hash))
                        {
                            // if this implementation is for the current platform, just use it
                            ctf = runtimeImplementation.Files[fileInfo.Hash];
                        }
                        else
                        {
                            // search other implementations to make sure we don't add a file that is not used by this implementation but is used by others.
                            bool? skip = false;
                            // A file not yet used by this implementation is skipped if another
                            // platform's implementation already uses it. That keeps the other
                            // platforms' files in mergedFiles without the current platform
                            // claiming them.
                            foreach (ControlTypeImplementation implementation in serverControlType.Implementations)
                            {
                                if (!(implementation.Platform == FormsManager.Platform))
                                {
                                    if (implementation.Files.Contains(fileInfo.Hash))
                                    {
                                        skip = true;
                                    }
                                }
                                if (skip == true)
                                    break;
                            }

                            if (!skip.Value)
                            {
                                ctf = new ControlTypeFile();
                            }
                        }
                        // Order is the 1-based position in mergedFiles, so skipped entries leave
                        // gaps. If the merged list is support A, other-platform C, main B and C is
                        // skipped, A gets order 1 and B gets order 3.
                        if (ctf != null)
                        {
                            ctf.Hash = fileInfo.Hash;
                            ctf.Order = i + 1;
                            usedFiles.Add(ctf);
                        }
                    }

                    //update the usedFiles
                    runtimeImplementation.Files = usedFiles;

                    // Both calls receive mergedFiles, which include the other platforms' files, so
                    // those files still come with the update.
                    if (serverControlTypeExists)
                    {
                        Program.Log("Control exists, updating definition");
                        FormsManager.SaveControlType(serverControlType, mergedFiles);
                    }
                    else
                    {
                        Program.Log("Registering new control...");
                        FormsManager.CreateControlType(serverControlType, mergedFiles);
                    }


                }
                // True only if every definition was found; a skipped definition without a Name
                // still counts as success.
                return !isError;
            }
            catch (Exception ex)
            {
                Error(ex, "RegisterControlTypes Failed: {0}", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Deletes one control type by name, passing replaceWith (which may be null) to
        /// DeleteControlType. A name not registered on the server is logged and still returns true;
        /// a failed delete is logged twice, by the inner and the outer catch, and returns false.
        /// </summary>
        internal static bool DeregisterControlType(string controlTypeName, string replaceWith)
        {
            if (string.IsNullOrEmpty(controlTypeName))
            {
                throw new ArgumentException("Argument cannot be null or empty", "controlTypeName");
            }

            try
            {
                var controlTypes = FormsManager.GetControlTypes();

                bool isCtRegistered = false;
                foreach (ControlTypeInfo controlType in controlTypes.ControlTypes)
                {
                    // Checked first so an unknown name is reported as not registered, without
                    // calling DeleteControlType.
                    if (controlType.Name.Equals(controlTypeName, StringComparison.OrdinalIgnoreCase))
                    {
                        isCtRegistered = true;
                        break;
                    }
                }

                if (isCtRegistered)
                {
                    Program.Log("Deregisting ControlType '{0}'...", controlTypeName);
                    try
                    {
                        FormsManager.DeleteControlType(controlTypeName, replaceWith);
                        Program.Log("Deregistered ControlType: {0}", controlTypeName);
                    }
                    catch
                    {
                        Error(null, "FAILED to deregister ControlType: {0}", controlTypeName);
                        throw;
                    }
                }
                else
                {
                    Program.Log("ControlType '{0}' is not registered", controlTypeName);
                }

                return true;
            }
            catch (Exception ex)
            {
                Error(ex, "DeregisterControlType Failed: {0}", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Deletes every server control type whose full name names this assembly, after stripping
        /// any path and extension from the argument, so "bin\My.Controls.dll" becomes
        /// "My.Controls". The first failed delete stops the rest and returns false.
        /// </summary>
        internal static bool DeregisterControlTypes(string assemblyName, string replaceWith)
        {
            if (string.IsNullOrEmpty(assemblyName))
            {
                throw new ArgumentException("Argument cannot be null or empty", "assemblyName");
            }

            try
            {
                assemblyName = Path.GetFileNameWithoutExtension(assemblyName);
                CurrentAssembly = assemblyName;

                var controlTypes = FormsManager.GetControlTypes();
                foreach (var controlType in controlTypes.ControlTypes)
              {
                    string[] fullName = controlType.FullName.Split(',');
                    if (fullName.Length > 1)
                    {
                        if (fullName[1].Trim().Equals(assemblyName, StringComparison.OrdinalIgnoreCase))
                        {
                            Program.Log("Deregisting ControlType '{0}'...", controlType.Name);
                            try
                            {
                                FormsManager.DeleteControlType(controlType.Name, replaceWith);
                                Program.Log("Deregistered ControlType: {0}", controlType.Name);
                            }
                            catch
                            {
                                Error(null, "FAILED to deregister ControlType: {0}", controlType.Name);
                                throw;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Error(ex, "DeregisterControlType Failed: {0}", ex.Message);
            }
            return false;
        }



        /// <summary>
        /// Prints one line per control type as Name:Category=FullName, for example
        /// "Button:Standard=Ns.Button, Lib". Any server exception reaches Main's catch.
        /// </summary>
        private static bool ListControlTypes()
        {
            foreach (ControlTypeInfo ct in FormsManager.GetControlTypes().ControlTypes)
            {
                Program.Log("{0}:{2}={1}", ct.Name, ct.FullName, ct.Category);
            }
            return true;
        }

        /// <summary>
        /// Topic matching ignores case, and a null topic falls back to the general usage text; the
        /// optional-parameter section is printed after every topic.
        /// </summary>
        private static void Help(string topic)
        {
            Program.Log();
            Program.Log("Usage:");
            switch ((topic ?? "").ToUpperInvariant())
            {
                case "REGISTER":
                    {
                        Program.Log("controlutil register -assembly:{assemblyfilepath} [-support-assemblies:{assemblyfilepath,assemblyfilepath...}]");
                        break;
                    }
                case "DEREGISTER":
                    {
                        Program.Log("controlutil deregister -control:{controltypename} [-replaceWith:{controlName}]");
                        Program.Log("controlutil deregister -assembly:{assemblyname} [-replaceWith:{controlName}]");
                        break;
                    }
                default:
                    {
                        Program.Log("controlutil {command} {command parameters}");
                        Program.Log();
                        Program.Log("Commands:");
                        Program.Log("    register     Registers a new or updates an existing ControlType(s)");
                        Program.Log("    deregister   Deregisters a ControlType(s)");
                        Program.Log("    list         Lists the registered ControlTypes");
                        break;
                    }
            }
            Program.Log();
            Program.Log("Optional Parameters:");
            Program.Log("    host     The K2 HostServer name to use (default: localhost)");
            Program.Log("    port     The K2 HostServer port to use (default: 5555)");
            Program.Log();
            Program.Log("-help            Displays general help");
            Program.Log("command -help    Displays help for a specific command");

        }

        /// <summary>
        /// Concatenates the inner XML of every node the XPath selects, attributes included when the
        /// path uses "@". It returns null when nothing matches and an empty string for an empty
        /// element; callers rely on that difference for fallbacks.
        /// </summary>
        private static string GetInnerXml(XmlElement element, string path)
        {
            var xNodeList = element.SelectNodes(path);

            if (xNodeList != null && xNodeList.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (XmlNode node in element.SelectNodes(path))
                {
                    sb.Append(node.InnerXml);
                }
                return sb.ToString();
            }

            return null;
        }
        /// <summary>
        /// One entry per matching node, in document order; no match gives an empty list, never
        /// null.
        /// </summary>
        private static List<string> GetInnerXmlList(XmlElement element, string path)
        {
            List<string> result = new List<string>();
            var nodes = element.SelectNodes(path);
            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    result.Add(node.InnerXml);
                }
            }
            return result;
        }
        /// <summary>
        /// Same null-when-absent rule as GetInnerXml, but each node's own tags are kept in the
        /// result.
        /// </summary>
        private static string GetOuterXml(XmlElement element, string path)
        {
            var nodes = element.SelectNodes(path);

            if (nodes != null && nodes.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (XmlNode node in nodes)
                {
                    sb.Append(node.OuterXml);
                }
                return sb.ToString();
            }

            return null;
        }

        /// <summary>
        /// Get a new runtime implementation
        /// </summary>
        private static ControlTypeImplementation GetNewImplemenation(string controlFullName)
        {
            // Reading FormsManager.Platform here needs the server connection, so this is only
            // valid after the connection string is set.
            return new ControlTypeImplementation
            {
                FullName = controlFullName,
                Platform = FormsManager.Platform
            };
        }

        /// <summary>
        /// Gathers definitions from two places. Assembly-level attributes count only if they name
        /// an implementation type. Type-level attributes have their implementation type overwritten
        /// with the type they decorate. GetTypes can throw ReflectionTypeLoadException, whose
        /// loader messages Error prints one by one.
        /// </summary>
        private static List<ControlTypeDefinitionAttribute> GetControlTypeDefinitionAttributes(Assembly assembly)
        {
            List<ControlTypeDefinitionAttribute> controlTypeDefinitionAttributes = new List<ControlTypeDefinitionAttribute>();

            object[] attributes = assembly.GetCustomAttributes(typeof(ControlTypeDefinitionAttribute), false);

            foreach (ControlTypeDefinitionAttribute attribute in attributes)
            {
                if (attribute.ImplemenationType == null)
                {
                    Program.Log("Ignoring assembly level ControlTypeDefinition attribute without ImplementationType definined.");
                }
                else
                {
                    controlTypeDefinitionAttributes.Add(attribute);
                }
            }

            Type[] types = assembly.GetTypes();

            if (types.Length > 0)
            {
                foreach (Type type in types)
                {
                    var attrs = type.GetCustomAttributes(typeof(ControlTypeDefinitionAttribute), false);
                    foreach (ControlTypeDefinitionAttribute attr in attrs)
                    {
                        attr.ImplemenationType = type;
                        controlTypeDefinitionAttributes.Add(attr);
                    }
                }
            }

            return controlTypeDefinitionAttributes;
        }

        /// <summary>
        /// Files are added in the same order as the input paths; GetFile throws for any path that
        /// doesn't exist.
        /// </summary>
        private static FileInfoCollection GetFiles(IEnumerable<string> filePaths)
        {
            FileInfoCollection files = new FileInfoCollection();

            foreach (string filePath in filePaths)
            {
                FileInfo file = GetFile(filePath);
                files.Add(file);
            }

            return files;
        }
        /// <summary>
        /// For C:\bin\My.Controls.dll this gives Name "My.Controls", Extension "dll" without the
        /// dot, the full file bytes, and their hash.
        /// </summary>
        private static FileInfo GetFile(string filePath)
        {
            filePath = Path.GetFullPath(filePath);
            if (!File.Exists(filePath))
            {
                throw new Exception(string.Format("File not found: '{0}': ", filePath));
            }

            FileInfo file = new FileInfo();


            file.Name = Path.GetFileNameWithoutExtension(filePath);

            if (Path.HasExtension(filePath))
            {
                string ext = Path.GetExtension(filePath);
                file.Extension = string.IsNullOrEmpty(ext) ? null : ext.Replace(".", string.Empty);
            }

            byte[] data = File.ReadAllBytes(filePath);
            file.Data = data;
            file.Hash = GetFileHash(data);

            return file;
        }
        /// <summary>
        /// Returns the MD5 digest as 32 upper-case hex characters. This string is the key used to
        /// match local files against server files and implementation file lists.
        /// </summary>
        private static string GetFileHash(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hashData = md5.ComputeHash(data);

                StringBuilder sb = new StringBuilder(hashData.Length * 2);
                foreach (byte b in hashData)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Starts from the new files in their order, reusing the server's FileInfo when its hash is
        /// already stored, so unchanged content isn't copied again. It then appends stored files
        /// referenced by other platforms' implementations, so an update keeps them.
        /// </summary>
        private static FileInfoCollection MergeFiles(ControlTypeInfo controlType, FileInfoCollection existingFiles, FileInfoCollection newFiles)
        {
            FileInfoCollection merged = new FileInfoCollection();

            foreach (FileInfo file in newFiles)
            {
                FileInfo file2Add;
                if (existingFiles.Contains(file.Hash))
                {
                    file2Add = existingFiles[file.Hash];
                }
                else
                {
                    file2Add = new FileInfo();
                    file2Add.Data = file.Data;
                    file2Add.Extension = file.Extension;
                    file2Add.Hash = file.Hash;
                    file2Add.Name = file.Name;
                }
                merged.Add(file2Add);
            }

            foreach (ControlTypeImplementation implementation in controlType.Implementations)
            {
                if (implementation.Platform != FormsManager.Platform)
                {
                    foreach (ControlTypeFile file in implementation.Files)
                    {
                        if (existingFiles.Contains(file.Hash))
                        {
                            var f = existingFiles[file.Hash];
                            merged.Add(f);
                        }
                    }
                }
            }

            return merged;
        }

        /// <summary>
        /// Writes a non-public instance property by reflection; if no property of that name exists,
        /// it does nothing.
        /// </summary>
        private static void SetInternalProperty(object instance, string name, object value)
        {
            PropertyInfo pi = instance.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (pi != null)
            {
                pi.SetValue(instance, value, null);
            }
        }

        public static void Log()
        {
            Log(string.Empty);
        }
        /// <summary>
        /// Without args the text is written as is, so braces in a plain message are not treated as
        /// placeholders. With args it goes through string formatting, and a mismatched placeholder
        /// throws.
        /// </summary>
        public static void Log(string format, params object[] args)
        {
            if (args.Length > 0)
            {
                Console.WriteLine(format, args);
            }
            else
            {
                Console.WriteLine(format);
            }

            // The file is opened in append mode and closed on each call, in the current working
            // directory, so lines from separate runs for the same assembly build up in one file.
            using (StreamWriter sw = new StreamWriter($"controlutil_{(CurrentAssembly ?? string.Empty).Replace('.', '_')}.log", true))
            {
                if (args.Length > 0)
                {
                    sw.WriteLine(string.Format(format, args));
                }
                else
                {
                    sw.WriteLine(format);
                }
            }
        }

        /// <summary>
        /// Writes the message to standard error and appends it to the current log file. When
        /// CurrentAssembly is null the file is controlutil_General.log; when it is empty, as Main
        /// leaves it, the file is controlutil_.log.
        /// </summary>
        public static void Error(Exception exception, string format, params object[] args)
        {
            StringBuilder builder = new StringBuilder();
            if (args.Length > 0)
            {
                builder.AppendLine(string.Format(format, args));
            }
            else
            {
                builder.AppendLine(format);
            }
            if (exception != null)
            {
                // For type-load failures the loader messages are printed instead of the stack
                // trace, with duplicates dropped by the HashSet, so the same missing dependency
                // appears only once.
                if (exception is ReflectionTypeLoadException typeLoadException
                    && typeLoadException.LoaderExceptions.Length > 0)
                {
                    var messages = new HashSet<string>();
                    foreach (var e in typeLoadException.LoaderExceptions)
                    {
                        messages.Add(e.Message);
                    }
                    builder.AppendLine(string.Join(Environment.NewLine, messages));
                }
                else
                {
                    builder.AppendLine(exception.ToString());
                }
            }
            Console.Error.Write(builder.ToString());

            using (StreamWriter sw = new StreamWriter($"controlutil_{(CurrentAssembly ?? "General").Replace('.', '_')}.log", true))
            {
                sw.Write(builder.ToString());
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Hosting.Client.BaseAPI;

namespace SourceCode.Forms.Management
{
    public enum ControlTypeCategory { Input, Display, Action, Layout, List, System }

    [Flags]
    public enum ControlTypeFlags { None = 0, Hidden = 1, NonVisual = 2, Composite = 4 }

    public enum ControlDataType { Text, Memo, Number, Decimal, DateTime, Date, Time, YesNo, Guid, File, Image, HyperLink, Xml, MultiValue, Autonumber, Autoguid }

    public enum MethodReturnType { None, Text, Number, Boolean, DateTime, Object }

    public enum ParameterDataType { Text, Number, Boolean, DateTime, Object }

    /// <summary>
    /// Manages the forms control types registered on the host server. Opens its own connection
    /// from the connection string; control types travel as serialized objects.
    /// </summary>
    public class FormsManager : BaseAPI, IDisposable
    {
        public const string ServerName = "SourceCode.Forms.Runtime.FormsManagementServer";

        public FormsManager(string connectionString)
        {
            CreateConnection();
            Connection.Open(connectionString);
        }

        /// <summary>The platform this client registers implementations for.</summary>
        public string Platform
        {
            get { return "ASP.NET"; }
        }

        public ControlTypeExplorer GetControlTypes()
        {
            return (ControlTypeExplorer)RemoteSessionCall(ServerName, "GetControlTypes");
        }

        public void CreateControlType(ControlTypeInfo controlType, FileInfoCollection files)
        {
            RemoteSessionCall(ServerName, "SaveControlType", controlType, files, true);
        }

        public void SaveControlType(ControlTypeInfo controlType, FileInfoCollection files)
        {
            RemoteSessionCall(ServerName, "SaveControlType", controlType, files, false);
        }

        /// <summary>Removes the control type; forms using it get replaceWith instead when given.</summary>
        public void DeleteControlType(string name, string replaceWith)
        {
            RemoteSessionCall(ServerName, "DeleteControlType", name, replaceWith);
        }

        public void ClearControlTypeCache()
        {
            RemoteSessionCall(ServerName, "ClearControlTypeCache");
        }

        public void Dispose()
        {
            DeleteConnection();
        }
    }

    /// <summary>The control types on the server and the files their implementations use.</summary>
    [Serializable]
    public class ControlTypeExplorer
    {
        public ControlTypeExplorer()
        {
            ControlTypes = new List<ControlTypeInfo>();
            Files = new FileInfoCollection();
        }

        public List<ControlTypeInfo> ControlTypes { get; private set; }
        public FileInfoCollection Files { get; private set; }
    }

    [Serializable]
    public class ControlTypeInfo
    {
        public ControlTypeInfo()
        {
            Guid = Guid.NewGuid();
            DataTypes = new List<ControlDataType>();
            Methods = new List<ControlTypeMethod>();
            Events = new List<string>();
            Implementations = new List<ControlTypeImplementation>();
        }

        /// <summary>Set only by the server or, for a definition that names its ID, by the installer.</summary>
        internal Guid Guid { get; set; }

        public Guid Id { get { return Guid; } }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public ControlTypeCategory Category { get; set; }
        public string Group { get; set; }
        public ControlTypeFlags Flags { get; set; }
        public List<ControlDataType> DataTypes { get; private set; }
        public string AnalyzerFullName { get; set; }
        public List<ControlTypeMethod> Methods { get; private set; }
        public List<string> Events { get; private set; }
        public string DefaultEvent { get; set; }
        public string GetValueMethod { get; set; }
        public string GetDefaultValueMethod { get; set; }
        public string SetValueMethod { get; set; }
        public string SetItemsMethod { get; set; }
        public string SettingItemsMethod { get; set; }
        public string GetItemsMethod { get; set; }
        public string ExecuteMethod { get; set; }
        public string SetRulesMethod { get; set; }
        public string GetPropertyMethod { get; set; }
        public string SetPropertyMethod { get; set; }
        public string ValidationMethod { get; set; }
        public string LoadStateMethod { get; set; }
        public string SaveStateMethod { get; set; }
        public string Properties { get; set; }
        public string Styles { get; set; }
        public List<ControlTypeImplementation> Implementations { get; private set; }

        /// <summary>Full name of the first implementation ("Namespace.Type, Assembly").</summary>
        public string FullName
        {
            get { return Implementations.Select(i => i.FullName).FirstOrDefault(); }
        }
    }

    /// <summary>The implementation of a control type on one platform and the files it loads.</summary>
    [Serializable]
    public class ControlTypeImplementation
    {
        public ControlTypeImplementation()
        {
            Files = new ControlTypeFileCollection();
        }

        public string FullName { get; set; }
        public string Platform { get; set; }
        public bool IsSystem { get; set; }
        public ControlTypeFileCollection Files { get; set; }
    }

    [Serializable]
    public class ControlTypeFile
    {
        public string Hash { get; set; }
        public int Order { get; set; }
    }

    [Serializable]
    public class ControlTypeFileCollection : List<ControlTypeFile>
    {
        public bool Contains(string hash)
        {
            return this.Any(f => f.Hash == hash);
        }

        public ControlTypeFile this[string hash]
        {
            get { return this.First(f => f.Hash == hash); }
        }
    }

    [Serializable]
    public class ControlTypeMethod
    {
        public ControlTypeMethod()
        {
            Parameters = new List<ControlTypeMethodParameter>();
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public MethodReturnType ReturnType { get; set; }
        public List<ControlTypeMethodParameter> Parameters { get; private set; }
    }

    [Serializable]
    public class ControlTypeMethodParameter
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public bool IsRequired { get; set; }
        public ParameterDataType DataType { get; set; }
    }

    /// <summary>A file (an assembly, mostly) uploaded with control types, identified by its hash.</summary>
    [Serializable]
    public class FileInfo
    {
        public string Name { get; set; }
        public string Extension { get; set; }
        public byte[] Data { get; set; }
        public string Hash { get; set; }
    }

    [Serializable]
    public class FileInfoCollection : List<FileInfo>
    {
        public bool Contains(string hash)
        {
            return this.Any(f => f.Hash == hash);
        }

        public FileInfo this[string hash]
        {
            get { return this.First(f => f.Hash == hash); }
        }
    }
}

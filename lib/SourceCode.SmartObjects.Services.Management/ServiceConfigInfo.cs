using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.SmartObjects.Services.Management
{
    public enum AuthenticationMode { None, Service, Basic, Static, OAuth }

    /// <summary>A configuration key of a service instance.</summary>
    public class SettingKeyInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsRequired { get; set; }
    }

    public class SettingKeyInfoCollection : List<SettingKeyInfo>
    {
        public SettingKeyInfo this[string name]
        {
            get
            {
                var key = this.FirstOrDefault(k => k.Name == name);
                if (key == null) throw new KeyNotFoundException(string.Format("Configuration key '{0}' does not exist.", name));
                return key;
            }
        }

        public bool Contains(string name)
        {
            return this.Any(k => k.Name == name);
        }
    }

    /// <summary>How a service instance authenticates to the system behind it.</summary>
    public class ServiceAuthenticationInfo
    {
        public AuthenticationMode AuthenticationMode { get; set; }
        public bool Impersonate { get; set; }
        public bool IsRequired { get; set; }
        public bool EnforceImpersonation { get; set; }
        public bool UseOAuth { get; set; }
        public string SecurityProvider { get; set; }
        public string OAuthResourceId { get; set; }
        public string OAuthResourceAudience { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Extra { get; set; }
        public bool HasPassword { get; set; }
        public bool RetainPassword { get; set; }
    }

    /// <summary>
    /// The &lt;serviceconfig&gt; of a service type or instance: authentication and configuration keys.
    /// </summary>
    public class ServiceConfigInfo
    {
        public ServiceConfigInfo()
        {
            ConfigSettings = new SettingKeyInfoCollection();
            ServiceAuthentication = new ServiceAuthenticationInfo();
        }

        public SettingKeyInfoCollection ConfigSettings { get; private set; }
        public ServiceAuthenticationInfo ServiceAuthentication { get; private set; }

        public static ServiceConfigInfo Create(string xml)
        {
            return Create(XElement.Parse(xml));
        }

        internal static ServiceConfigInfo Create(XElement root)
        {
            var config = new ServiceConfigInfo();
            var auth = root.Element("serviceauthentication");
            if (auth != null)
            {
                var a = config.ServiceAuthentication;
                AuthenticationMode mode;
                a.AuthenticationMode = Enum.TryParse((string)auth.Attribute("authenticationmode"), true, out mode) ? mode : AuthenticationMode.None;
                a.Impersonate = (bool?)auth.Attribute("impersonate") ?? false;
                a.IsRequired = (bool?)auth.Attribute("isrequired") ?? false;
                a.EnforceImpersonation = (bool?)auth.Attribute("enforceimpersonation") ?? false;
                a.UseOAuth = (bool?)auth.Attribute("useoauth") ?? false;
                a.SecurityProvider = (string)auth.Element("securityprovider");
                a.OAuthResourceId = (string)auth.Element("oauthresourceid");
                a.OAuthResourceAudience = (string)auth.Element("oauthresourceaudience");
                a.UserName = (string)auth.Element("username");
                a.Password = (string)auth.Element("password");
                a.Extra = (string)auth.Element("extra");
                a.HasPassword = !string.IsNullOrEmpty(a.Password);
            }
            foreach (var key in root.Element("settings")?.Elements("key") ?? Enumerable.Empty<XElement>())
                config.ConfigSettings.Add(new SettingKeyInfo { Name = (string)key.Attribute("name"), IsRequired = (bool?)key.Attribute("isrequired") ?? false, Value = key.Value });
            return config;
        }

        public string WriteXml()
        {
            return ToXElement().ToString();
        }

        internal XElement ToXElement()
        {
            var a = ServiceAuthentication;
            return new XElement("serviceconfig",
                new XElement("serviceauthentication",
                    new XAttribute("authenticationmode", a.AuthenticationMode), new XAttribute("impersonate", a.Impersonate), new XAttribute("isrequired", a.IsRequired),
                    new XAttribute("enforceimpersonation", a.EnforceImpersonation), new XAttribute("useoauth", a.UseOAuth),
                    new XElement("securityprovider", a.SecurityProvider), new XElement("oauthresourceid", a.OAuthResourceId), new XElement("oauthresourceaudience", a.OAuthResourceAudience),
                    new XElement("username", a.UserName), new XElement("password", a.Password), new XElement("extra", a.Extra)),
                new XElement("settings", ConfigSettings.Select(k => new XElement("key", new XAttribute("name", k.Name), new XAttribute("isrequired", k.IsRequired), k.Value ?? string.Empty))));
        }
    }

    /// <summary>A registered service instance: names, service type and configuration.</summary>
    public class ServiceInstanceInfo
    {
        public Guid Guid { get; set; }
        public Guid ServiceTypeGuid { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public ServiceConfigInfo ServiceConfig { get; set; }

        public static ServiceInstanceInfo Create(string xml)
        {
            var root = XElement.Parse(xml);
            var display = root.Element("metadata")?.Element("display");
            return new ServiceInstanceInfo
            {
                Guid = new Guid((string)root.Attribute("guid")),
                ServiceTypeGuid = (Guid?)root.Attribute("servicetype") ?? Guid.Empty,
                Name = (string)root.Attribute("name"),
                DisplayName = (string)display?.Element("displayname"),
                Description = (string)display?.Element("description"),
                ServiceConfig = root.Element("serviceconfig") != null ? ServiceConfigInfo.Create(root.Element("serviceconfig")) : new ServiceConfigInfo()
            };
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>A registered service type.</summary>
    public class ServiceTypeInfo
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string AssemblyPath { get; set; }
        public string ClassName { get; set; }

        internal static ServiceTypeInfo Create(XElement element)
        {
            var display = element.Element("metadata")?.Element("display");
            var assembly = element.Element("config")?.Element("assembly");
            return new ServiceTypeInfo
            {
                Guid = new Guid((string)element.Attribute("guid")),
                Name = (string)element.Attribute("name"),
                DisplayName = (string)display?.Element("displayname"),
                Description = (string)display?.Element("description"),
                AssemblyPath = (string)assembly?.Attribute("path"),
                ClassName = (string)assembly?.Attribute("class")
            };
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public class ServiceTypeInfoList : List<ServiceTypeInfo>
    {
        public static ServiceTypeInfoList Create(string xml)
        {
            var list = new ServiceTypeInfoList();
            list.AddRange(XElement.Parse(xml).Elements("servicetype").Select(ServiceTypeInfo.Create));
            return list;
        }

        public new void Sort()
        {
            Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}

namespace SourceCode.SmartObjects.Services.Management
{
    /// <summary>Raised when something still depends on what was to be deleted; DependancyData lists what.</summary>
    [System.Serializable]
    public class DependancyException : System.Exception
    {
        public DependancyException(string message, System.Collections.Generic.IEnumerable<DependancyExceptionData> dependancyData)
            : base(message)
        {
            DependancyData = new System.Collections.Generic.List<DependancyExceptionData>(dependancyData);
        }

        protected DependancyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            DependancyData = (System.Collections.Generic.List<DependancyExceptionData>)info.GetValue("DependancyData", typeof(System.Collections.Generic.List<DependancyExceptionData>));
        }

        public System.Collections.Generic.List<DependancyExceptionData> DependancyData { get; private set; }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DependancyData", DependancyData);
        }
    }

    [System.Serializable]
    public class DependancyExceptionData
    {
        public string SystemName { get; set; }
        public string ClassName { get; set; }
    }
}

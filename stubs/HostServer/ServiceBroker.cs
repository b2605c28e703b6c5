// Stands in for the service brokers the host server loads: a registered service type names an
// assembly and a class; that class's public string properties are the instance configuration
// keys, and each of its public nested classes is a service object whose public properties are
// the service object's properties. Every service object gets the List, Read, Create, Update and
// Delete methods, which the stand-in runs against the rows it holds.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace HostServer
{
    public static class ServiceBroker
    {
        public static Type LoadClass(string assemblyPath, string className)
        {
            Type type = null;
            if (string.IsNullOrEmpty(assemblyPath))
            {
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            }
            else
            {
                var fullPath = Path.GetFullPath(assemblyPath);
                var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && SamePath(a, fullPath));
                if (assembly == null && File.Exists(fullPath))
                    assembly = Assembly.LoadFrom(fullPath);
                type = assembly?.GetType(className);
            }
            if (type == null)
                throw new ArgumentException(string.Format("Service type class '{0}' was not found in '{1}'.", className, assemblyPath));
            return type;
        }

        private static bool SamePath(Assembly assembly, string fullPath)
        {
            try
            {
                return string.Equals(Path.GetFullPath(assembly.Location), fullPath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The configuration template: one key per public string property, with the default the class gives it.</summary>
        public static XElement ConfigTemplate(Type broker)
        {
            object defaults = broker.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(broker) : null;
            return new XElement("serviceconfig",
                new XElement("serviceauthentication", new XAttribute("authenticationmode", "Service"), new XAttribute("impersonate", true), new XAttribute("isrequired", false),
                    new XAttribute("enforceimpersonation", false), new XAttribute("useoauth", false)),
                new XElement("settings", ConfigProperties(broker).Select(p => new XElement("key", new XAttribute("name", p.Name), new XAttribute("isrequired", false),
                    defaults == null ? null : (string)p.GetValue(defaults)))));
        }

        private static PropertyInfo[] ConfigProperties(Type broker)
        {
            return broker.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.PropertyType == typeof(string) && p.CanWrite).ToArray();
        }

        /// <summary>The service objects of an instance of the broker class.</summary>
        public static XElement[] Describe(Type broker)
        {
            return broker.GetNestedTypes(BindingFlags.Public).Select(DescribeObject).ToArray();
        }

        private static XElement DescribeObject(Type type)
        {
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();
            var key = properties.FirstOrDefault(p => string.Equals(p.Name, "ID", StringComparison.OrdinalIgnoreCase)) ?? properties.FirstOrDefault();
            Func<PropertyInfo, string> typeOf = p => PropertyType(p.PropertyType, p == key);
            var all = properties.Select(p => p.Name).ToArray();
            var keyOnly = key == null ? new string[0] : new[] { key.Name };
            var autoKey = key != null && (typeOf(key) == "Autonumber" || typeOf(key) == "Autoguid");
            var createInput = all.Where(n => !autoKey || n != key.Name).ToArray();
            return new XElement("serviceobject", new XAttribute("name", type.Name), Store.Metadata(type.Name, string.Empty),
                new XElement("properties", properties.Select(p => new XElement("property", new XAttribute("name", p.Name), new XAttribute("type", typeOf(p)), Store.Metadata(p.Name, string.Empty)))),
                new XElement("methods",
                    Method("List", "list", new string[0], all, all),
                    Method("Read", "read", keyOnly, keyOnly, all),
                    Method("Create", "create", new string[0], createInput, keyOnly),
                    Method("Update", "update", keyOnly, all, new string[0]),
                    Method("Delete", "delete", keyOnly, keyOnly, new string[0])));
        }

        private static XElement Method(string name, string type, string[] required, string[] input, string[] output)
        {
            Func<string, XElement> reference = n => new XElement("property", new XAttribute("name", n));
            return new XElement("method", new XAttribute("name", name), new XAttribute("type", type), Store.Metadata(name, string.Empty),
                new XElement("validation", required.Select(reference)), new XElement("input", input.Select(reference)),
                new XElement("return", output.Select(reference)), new XElement("parameters"));
        }

        private static string PropertyType(Type type, bool isKey)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(int) || type == typeof(long) || type == typeof(short))
                return isKey ? "Autonumber" : "Number";
            if (type == typeof(Guid))
                return isKey ? "Autoguid" : "Guid";
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                return "Decimal";
            if (type == typeof(bool))
                return "YesNo";
            if (type == typeof(DateTime))
                return "DateTime";
            return "Text";
        }
    }
}

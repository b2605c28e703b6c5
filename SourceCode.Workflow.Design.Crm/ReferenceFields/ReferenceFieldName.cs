/*
 * Adds an XML reference field to a workflow process. Its value and metadata are both an empty
 * itemReferences element, and its schema text is read from a resource embedded in the executing
 * assembly. DefaultField builds these inputs, and StaticClass reads the resource and adds the
 * field only when the process has no field of that name.
 */
using System;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using System.IO;

namespace SourceCode.Workflow.Design.Crm.ReferenceFields
{
    public class DefaultField
    {
        public static void CreateReferenceField(Process _process, string fieldName)
        {
            string metaData = @"
                        <itemReferences>
                        </itemReferences>";

            string value = @"
                        <itemReferences>
                        </itemReferences>";

            // The full text of the embedded resource is passed in the schemaURI argument, not a
            // path to it.
            string schemaURI = StaticClass.GetEmbeddedResource(@"SourceCode.Workflow.Design.Crm.ReferenceFields.Schema.xml");

            StaticClass.CreateReferenceField(_process, fieldName, "This K2.net Reference Field contains detail for created entities in CRM.", value, metaData, schemaURI);
        }
    }

    public static class StaticClass
    {
        public static String GetEmbeddedResource(string filename)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            return GetEmbeddedResource(filename, assembly);
        }

        public static string GetEmbeddedResource(string filename, global::System.Reflection.Assembly assembly)
        {
            // GetManifestResourceStream returns null for an unknown resource name, and the
            // StreamReader constructor then throws ArgumentNullException. Names are the
            // case-sensitive dotted resource names.
            using (Stream stream = assembly.GetManifestResourceStream(filename))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static void CreateReferenceField(Process process, string name, string description, string value, string metaData, string schemaURI)
        {
            // A field with this name already present is left untouched, so repeated calls add it
            // only once.
            if (process.XmlFields.Contains(name))
                return;

            XmlField XmlField = new XmlField(name);
            XmlField.Description = description;
            XmlField.Value = value;
            XmlField.MetaData = metaData;
            XmlField.SchemaURI = schemaURI;
            process.XmlFields.Add(XmlField);
        }
    }
}

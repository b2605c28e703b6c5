/*
 * Gathers XML schemas, generates CodeDOM classes from their global elements with XmlSchemaImporter
 * and XmlCodeExporter, and offers the generated types as the top nodes of the tree. Every Add and
 * Remove sets _dirty, and OnGetChildren recompiles only then, replacing _current and the list of
 * XmlRoot types. LookupType searches _current, so a compile must have run before it is called.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM
{
    public class SchemaSetInfo : SchemaObjectInfo
    {
        private XmlSchemas                 _schemas = new XmlSchemas();

        /// <summary>
        /// Set by every Add or Remove and cleared by Compile, so repeated OnGetChildren calls reuse
        /// the last generated namespace.
        /// </summary>
        private bool                       _dirty;
        /// <summary>
        /// Null until the first compile.
        /// </summary>
        private CodeNamespace              _current;

        private bool                       _rootElementOnly;
        private bool                       _primarySchemaOnly;
        private string                     _displayName;
        /// <summary>
        /// Generated types that carry XmlRoot, refilled by each compile.
        /// </summary>
        private List<CodeTypeDeclaration>  _rootElements = new List<CodeTypeDeclaration>();

        public override string ImageKey
        {
            get { return "root"; }
        }

        public bool RootElementOnly
        {
            get { return _rootElementOnly; }
            set { _rootElementOnly = value; }
        }

        public bool PrimarySchemaOnly
        {
            get { return _primarySchemaOnly; }
            set { _primarySchemaOnly = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public SchemaSetInfo()
        {
            _displayName = Properties.Resources.SchemaDisplayName;
        }

        public void Add(XmlSchema schema)
        {
            _schemas.Add(schema);
            _dirty = true;
        }

        public void Add(XmlSchemas schemas)
        {
            foreach (XmlSchema schema in schemas)
            {
                _schemas.Add(schema);
            }

            _dirty = true;
        }

        public void Add(XmlSchemaSet schemas)
        {
            foreach (XmlSchema schema in schemas.Schemas())
            {
                _schemas.Add(schema);
            }

            _dirty = true;
        }

        protected override SchemaObjectInfo[] OnGetChildren()
        {
            Compile();

            var children = new List<SchemaObjectInfo>();

            // RootElementOnly applies only while Root is non-null; otherwise every generated type
            // becomes a top node.
            if (RootElementOnly == true && Root != null)
            {
                foreach (var child in _rootElements)
                {
                    children.Add(new SchemaType(this, child));
                }
            }
            else
            {
                foreach (CodeTypeDeclaration type in _current.Types)
                {
                    children.Add(new SchemaType(this, type));
                }
            }

            return children.ToArray();
        }

        private void Compile()
        {
            if (_dirty == false)
            {
                return;
            }

            // The flag is cleared before generating, so if generation throws, later calls return
            // early until the set changes again.
            _dirty = false;

            _current = CompileToNamespace();

            FindRootElement();
        }

        private void FindRootElement()
        {
            _rootElements.Clear();

            foreach (CodeTypeDeclaration type in _current.Types)
            {
                foreach (CodeAttributeDeclaration attribute in type.CustomAttributes)
                {
                    // Only attribute declarations named with the full XmlRootAttribute type name
                    // match.
                    if (attribute.Name == typeof (XmlRootAttribute).FullName)
                    {
                        _rootElements.Add(type);

                        if (_primarySchemaOnly)
                        {
                            // With PrimarySchemaOnly set, the first root type in declaration order
                            // ends both loops, leaving exactly one entry.
                            return;
                        }
                    }
                }
            }
        }

        private CodeNamespace CompileToNamespace()
        {
            var qualifiedNames = new List<XmlQualifiedName>();
            var typeMappings   = new List<XmlTypeMapping>();

            foreach (XmlSchema schema in _schemas)
            {
                // Compiling fills the Elements table read below.
                if (!schema.IsCompiled)
                {
                    schema.Compile(null);
                }

                foreach (XmlSchemaElement element in schema.Elements.Values)
                {
                    // An element name declared by several schemas is imported only once.
                    if (!qualifiedNames.Contains(element.QualifiedName))
                    {
                        qualifiedNames.Add(element.QualifiedName);
                    }
                }
            }

            var main     = new CodeNamespace("SourceCode");
            var importer = new XmlSchemaImporter(_schemas);
            var exporter = new XmlCodeExporter(main);

            // Every global element is imported before any export; the exporter then writes classes
            // for all mappings into the one namespace named "SourceCode".
            foreach (var name in qualifiedNames)
            {
                var mapping = importer.ImportTypeMapping(name);

                if (mapping != null)
                {
                    typeMappings.Add(mapping);
                }
            }

            foreach (var mapping in typeMappings)
            {
                exporter.ExportTypeMapping(mapping);
            }

            return main;
        }

        public override string ToString()
        {
            return _displayName;
        }

        protected override CodeTypeDeclaration LookupType(string type)
        {
            // Compares each declaration's Name exactly and returns the first match; a type name
            // with no generated declaration gives null.
            foreach (CodeTypeDeclaration codef in _current.Types)
            {
                if (codef.Name == type)
                {
                    return codef;
                }
            }

            return null;
        }

        public void Remove(XmlSchema schema)
        {
            _schemas.Remove(schema);
            _dirty = true;
        }
    }
}

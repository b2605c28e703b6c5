using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.Authoring
{
    /// <summary>How a decorator part changes the value of the part it wraps.</summary>
    [Flags]
    public enum DecoratorPartOptions
    {
        None = 0,
        Quotes = 1,
        Brackets = 2,
        WithOpeningAndClosingBrace = 4,
        XmlEncode = 8,
        Encode = 16,
        NullAsEmpty = 32,
        EnquoteReferences = 64,
        PrefixSuffixBetweenItems = 128,
        UseSuffixOnEmptyList = 256,
        HasScriptDelimiter = 512,
        IncludeScriptDelimiters = 1024
    }

    /// <summary>
    /// Wraps a part and decorates its value: quotes, brackets or braces around it, XML or HTML
    /// encoding, a separator between the items of a list value. The runtime resolver applies
    /// the same options to the resolved value.
    /// </summary>
    public class DecoratorPart : SolriVoPart
    {
        public const string DecoratorResolverId = "5b7e2c91-8d4f-4a63-b0e5-7f1a9c3d2e48";
        public const string ScriptDelimiter = "'";

        private SolriVoPart _part;
        private DecoratorPartOptions _options;
        private string _separator;

        public DecoratorPart()
        {
        }

        public DecoratorPart(SolriVoPart part, DecoratorPartOptions options)
            : this(part, options, null)
        {
        }

        public DecoratorPart(SolriVoPart part, DecoratorPartOptions options, string separator)
        {
            _part = part;
            _options = options;
            _separator = separator;
            if (part != null)
            {
                ValueType = part.ValueType;
                IsList = part.IsList;
            }
        }

        public SolriVoPart Part
        {
            get { return _part; }
        }

        public DecoratorPartOptions Options
        {
            get { return _options; }
        }

        /// <summary>The text put between the items of a list value (PrefixSuffixBetweenItems).</summary>
        public string Separator
        {
            get { return _separator; }
        }

        /// <summary>Applies the options to a value.</summary>
        public string Decorate(string value)
        {
            if (value == null)
                value = (_options & DecoratorPartOptions.NullAsEmpty) != 0 ? string.Empty : null;
            if (value == null)
                return null;
            if ((_options & DecoratorPartOptions.XmlEncode) != 0)
                value = SecurityElement.Escape(value);
            if ((_options & DecoratorPartOptions.Encode) != 0)
                value = WebUtility.HtmlEncode(value);
            if ((_options & DecoratorPartOptions.HasScriptDelimiter) != 0)
                value = value.Replace(ScriptDelimiter, ScriptDelimiter + ScriptDelimiter);
            if ((_options & DecoratorPartOptions.IncludeScriptDelimiters) != 0)
                value = ScriptDelimiter + value + ScriptDelimiter;
            if ((_options & (DecoratorPartOptions.Quotes | DecoratorPartOptions.EnquoteReferences)) != 0)
                value = "\"" + value + "\"";
            if ((_options & DecoratorPartOptions.Brackets) != 0)
                value = "[" + value + "]";
            if ((_options & DecoratorPartOptions.WithOpeningAndClosingBrace) != 0)
                value = "{" + value + "}";
            if ((_options & DecoratorPartOptions.PrefixSuffixBetweenItems) != 0 && _separator != null
                && (value.Length > 0 || (_options & DecoratorPartOptions.UseSuffixOnEmptyList) != 0))
                value = value + _separator;
            return value;
        }

        public override string DesignTimeValue
        {
            get { return Decorate(_part == null ? null : _part.DesignTimeValue) ?? string.Empty; }
        }

        public override string Text
        {
            get { return Decorate(_part == null ? null : _part.Text) ?? string.Empty; }
        }

        protected override string ResolverId
        {
            get { return DecoratorResolverId; }
        }

        /// <summary>&lt;Decorator Options="..." Separator="..."&gt;runtime data of the part&lt;/Decorator&gt;.</summary>
        public override string OnGetGetRuntimeData()
        {
            XElement element = new XElement("Decorator", new XAttribute("Options", (int)_options), _part == null ? string.Empty : _part.GetGetRuntimeData());
            if (_separator != null)
                element.Add(new XAttribute("Separator", _separator));
            return element.ToString(SaveOptions.DisableFormatting);
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Options", _options);
            if (_separator != null)
                content.SetProperty("Separator", _separator);
            if (_part != null)
                content.SetProperty("Part", _part);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Options"))
                _options = (DecoratorPartOptions)content.GetPropertyAsEnum("Options", typeof(DecoratorPartOptions));
            if (content.HasProperty("Separator"))
                _separator = content.GetPropertyAsString("Separator");
            if (content.HasProperty("Part"))
                _part = (SolriVoPart)content.GetPropertyAsPersistableObject("Part");
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            DecoratorPart part = clone as DecoratorPart;
            if (part != null)
            {
                part._options = _options;
                part._separator = _separator;
                part._part = _part == null ? null : _part.Clone<SolriVoPart>();
            }
            return clone;
        }
    }

    /// <summary>
    /// Writes XML as field parts: the markup becomes literal parts and the values written
    /// between them stay parts, so the whole becomes the XML text once the parts are resolved
    /// at run time. Literal text is XML-encoded; part values are written as they resolve.
    /// </summary>
    public class XmlPartWriter
    {
        private readonly List<SolriVoPart> _parts = new List<SolriVoPart>();
        private readonly Stack<string> _elements = new Stack<string>();
        private readonly StringBuilder _text = new StringBuilder();
        private bool _tagOpen;
        private bool _attributeOpen;

        /// <summary>The parts written so far, ending with the pending literal text.</summary>
        public SolriVoPart[] Parts
        {
            get
            {
                Flush();
                return _parts.ToArray();
            }
        }

        private void Flush()
        {
            if (_text.Length == 0)
                return;
            _parts.Add(new ValueTypePart(_text.ToString()));
            _text.Length = 0;
        }

        private void CloseTag()
        {
            if (_tagOpen)
            {
                _text.Append('>');
                _tagOpen = false;
            }
        }

        public void WriteStartElement(string name)
        {
            CloseTag();
            _text.Append('<').Append(name);
            _elements.Push(name);
            _tagOpen = true;
        }

        public void WriteEndElement()
        {
            string name = _elements.Pop();
            if (_tagOpen)
            {
                _text.Append(" />");
                _tagOpen = false;
            }
            else
            {
                _text.Append("</").Append(name).Append('>');
            }
        }

        public void WriteAttributeString(string name, string value)
        {
            _text.Append(' ').Append(name).Append("=\"").Append(SecurityElement.Escape(value ?? string.Empty)).Append('"');
        }

        /// <summary>An attribute whose value is given by parts.</summary>
        public void WriteAttributeValue(string name, params SolriVoPart[] value)
        {
            _text.Append(' ').Append(name).Append("=\"");
            _attributeOpen = true;
            AddParts(value);
            _attributeOpen = false;
            _text.Append('"');
        }

        public void WriteAttributeValue(string name, string value)
        {
            WriteAttributeString(name, value);
        }

        public void WriteValue(string value)
        {
            CloseTag();
            _text.Append(SecurityElement.Escape(value ?? string.Empty));
        }

        public void WriteValue(params SolriVoPart[] parts)
        {
            CloseTag();
            AddParts(parts);
        }

        private void AddParts(IEnumerable<SolriVoPart> parts)
        {
            if (parts == null)
                return;
            foreach (SolriVoPart part in parts)
            {
                if (part == null)
                    continue;
                if (part is ValueTypePart)
                {
                    _text.Append(SecurityElement.Escape(part.DesignTimeValue));
                    continue;
                }
                Flush();
                _parts.Add(_attributeOpen ? new DecoratorPart(part, DecoratorPartOptions.XmlEncode | DecoratorPartOptions.NullAsEmpty) : part);
            }
        }

        public void WriteElementString(string name, string value)
        {
            WriteStartElement(name);
            WriteValue(value);
            WriteEndElement();
        }

        public void WriteElementValue(string name, params SolriVoPart[] parts)
        {
            WriteStartElement(name);
            WriteValue(parts);
            WriteEndElement();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Expressions;
using SourceCode.Framework.Data;
using System.Xml.Linq;
using SourceCode.Workflow.Functions.Design;

namespace SourceCode.Workflow.Expressions.Design
{
    /// <summary>
    /// Boel ExpressionField Part
    /// </summary>
    public class ExpressionFieldPart : SolriVoPart, IWizardConfigurable
    {
        private string _customName;
        private SolriVo _expression;
        private string _language;
        private WizardDefinition _definition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressionFieldPart"/> class.
        /// </summary>
        public ExpressionFieldPart()
        {
            Expression = new SolriVo();
            Language = "SourceCode.Boel";
        }

        #region OnGetGetRumData
        /// <summary>
        /// Gets the runtime data from a part.
        /// </summary>
        /// <returns></returns>
        public override string OnGetGetRuntimeData()
        {
            return GetFieldRuntimeData(Expression);
        }

        /// <summary>
        /// Gets the type of the result.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <returns></returns>
        private Type GetResultType(SolriVoPart part)
        {
            // Every integer type and Single are reported to the parser as long, so an int or float
            // field is typed as long inside the expression text; any other type passes through
            // unchanged.
            switch (Type.GetTypeCode(part.ValueType))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                    return typeof(long);
                default:
                    return part.ValueType;
            }
        }

        /// <summary>
        /// Compiles the expression to find a type.
        /// </summary>
        public ExpressionCompilerResults Compile()
        {
            // Literal parts are appended as raw text, and each field reference becomes a
            // placeholder " @TypeName# " carrying only its result type, so the parser can
            // type-check without the field's value.
            StringBuilder code = new StringBuilder();
            foreach (SolriVoPart afieldPart in Expression.Parts)
            {
                if (afieldPart == null)
                {
                    continue;
                }

                if (afieldPart is ValueTypePart)
                {
                    code.Append(((ValueTypePart)afieldPart).Value);
                }
                else
                {
                    code.Append(" @");
                    code.Append(GetResultType(afieldPart).FullName);
                    code.Append("# ");
                }
            }

            // The handler is attached only for this one parse and removed afterwards, so a shared
            // parser instance does not keep a reference to this part.
            ILanguageParser parser = LanguageParserFactory.GetParser(Language);
            parser.FunctionTypeRequested += parser_FunctionTypeRequested;
            ExpressionCompilerResults results = parser.Parse(code.ToString());
            parser.FunctionTypeRequested -= parser_FunctionTypeRequested;
            // ValueType follows the compiled return type; a null result falls back to Object so
            // ValueType is never left stale.
            if (results != null)
            {
                // return type
                ValueType = results.ReturnType;
            }
            else
            {
                ValueType = typeof(Object);
            }
            return results;
        }

        /// <summary>
        /// Resolves a called function through FunctionCache; an unknown name leaves MethodInfo
        /// unset for the parser to handle.
        /// </summary>
        void parser_FunctionTypeRequested(object sender, FunctionTypeRequestEventArgs e)
        {
            FunctionInformation info = FunctionCache.GetInformation(e.Name);
            if (info == null)
            {
                return;
            }

            e.MethodInfo = info.FindOverload(e.Types);
        }

        /// <summary>
        /// Get fields runtime data.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        private string GetFieldRuntimeData(SolriVo field)
        {
            //<Value>
            //    <Code></Code>
            //    <Fields>
            //        <Field></Field>
            //        <Field></Field>
            //    </Fields>
            //</Value>

            XElement valueElement = new XElement("Value");
            // Compiling again here also refreshes ValueType.
            ExpressionCompilerResults results = Compile();

            // The Code element is left out when there are no results or no byte code, while
            // Fields is always written, even if empty.
            if (results != null && results.ByteCode != null)
            {
                XElement codeElement = new XElement("Code", Convert.ToBase64String(results.ByteCode));
                valueElement.Add(codeElement);
            }
            
            XElement fieldsElement = new XElement("Fields");
            valueElement.Add(fieldsElement);

            // Fields are written in the same order as the placeholders emitted by Compile, one
            // Field element per non-literal, non-null part.
            foreach (SolriVoPart fieldPart in field.Parts)
            {
                if (!(fieldPart is ValueTypePart) && fieldPart != null)
                {
                    using (SolriVoPart tempFieldPart = fieldPart.Clone<SolriVoPart>())
                    {
                        using (SolriVo tempField = new SolriVo(new[] { fieldPart }))
                        {
                            // Complex types need to be unwrapped.
                            SolriVoPart tempPart = FixUpFieldPart(fieldPart);
                            // Serializes the unwrapped inner part, so a single-part field is
                            // stored as its one part.
                            XElement fieldElement = new XElement("Field", tempPart.GetGetRuntimeData());
                            fieldsElement.Add(fieldElement);
                        }
                    }
                }
            }
         
            return valueElement.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Fixes up a field part so it has the correct value type (we represent calculated vars as 
        /// fields containing a single field part. When serialized we serialize that single part instead
        /// just be aware).
        /// </summary>
        /// <param name="tempFieldPart">The passed in field part.</param>
        /// <returns>The fixed up field part.</returns>
        private SolriVoPart FixUpFieldPart(SolriVoPart tempFieldPart)
        {
            // Recurses through nested single-part fields; a field with zero or several parts is
            // returned as is.
            if (tempFieldPart is SolriVo)
            {
                SolriVo field = (SolriVo)tempFieldPart;

                if (field.Parts.Count == 1)
                {
                    return FixUpFieldPart(field.Parts[0]);
                }
            }

            return tempFieldPart;
        }

        /// <summary>
        /// Fixes up a field part so it has the correct value type (we represent calculated vars as 
        /// fields containing a single field part. When serialized we serialize that single part instead
        /// just be aware). This updates the passed in field part to the found field part.
        /// </summary>
        /// <param name="tempFieldPart">The passed in field part.</param>
        /// <returns>The fixed up field part.</returns>
        private void FixUpFieldPartInPlace(SolriVoPart tempFieldPart)
        {
            // Copies the value type of the single inner part onto the wrapper field; the recursive
            // call's result is not used.
            if (tempFieldPart is SolriVo)
            {
                SolriVo field = (SolriVo)tempFieldPart;

                if (field.Parts.Count == 1)
                {
                    FixUpFieldPart(field.Parts[0]);
                    tempFieldPart.ValueType = field.Parts[0].ValueType;
                }
            }
        }

        #endregion

        /// <summary>
        /// Called when [get set runtime data].
        /// </summary>
        /// <returns></returns>
        public override string OnGetSetRuntimeData()
        {
            return base.OnGetSetRuntimeData();
        }

        #region Persist/Dispose

        /// <summary>
        /// Called when the class is serialized to an output stream.
        /// </summary>
        /// <param name="content">Wraps the output stream.</param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // Empty expressions and null values are not written, so OnLoad must check HasProperty
            // before reading each one.
            if (Expression != null && Expression.Parts.Count > 0)
            {
                content.SetProperty("Expression", Expression);
            }
            if (WizardDefinition != null)
            {
                content.SetProperty("WizardDefinition", WizardDefinition);
            }
            if (Language != null)
            {
                content.SetProperty("Language", Language);
            }
            
            if (CustomName != null)
            {
                content.SetProperty("CustomName", CustomName); 
            }
        }

        /// <summary>
        /// Called when the class is deserialized and rehydrated from an input stream.
        /// </summary>
        /// <param name="content">Wraps the input stream.</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            // test for existing properties first before getting their values to avoid ArguementOutofRange exceptions    
            if (content.HasProperty("Expression"))
            {
                Expression = (SolriVo)content.GetPropertyAsPersistableObject("Expression");
            }
            if (content.HasProperty("WizardDefinition"))
            {
                WizardDefinition = (WizardDefinition)content.GetPropertyAsPersistableObject("WizardDefinition");
            }
            if (content.HasProperty("Language"))
            {
                Language = content.GetPropertyAsString("Language");
            }
            
            if (content.HasProperty("CustomName"))
            {
                CustomName = content.GetPropertyAsString("CustomName");
            }
        }

        /// <summary>
        /// Returns a cloned copy of the current part of type T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T Clone<T>()
        {
            // Expression and WizardDefinition are cloned so the copy does not share mutable state
            // with this part; the strings are simply assigned.
            ExpressionFieldPart part = base.Clone<ExpressionFieldPart>();

            if (Expression != null)
            {
                part.Expression = Expression.Clone<SolriVo>();
            }
            if (WizardDefinition != null)
            {
                part.WizardDefinition = WizardDefinition.Clone<WizardDefinition>();
            }

            part.Language = Language;
            part.CustomName = CustomName;

            return part as T;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The developer supplied custom name.
        /// </summary>
        public string CustomName
        {
            get { return _customName; }
            set { OnNotifyPropertyChanged("CustomName", ref _customName, value); }
        }

        /// <summary>
        /// Gets or sets the expression.
        /// </summary>
        /// <value>The expression.</value>
        public SolriVo Expression
        {
            get { return _expression; }
            set { OnNotifyPropertyChanged("Expression", ref _expression, value); }
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Language
        {
            get { return _language; }
            set { OnNotifyPropertyChanged("Language", ref _language, value); }
        }

        /// <summary>
        /// The text/description of the part.
        /// </summary>
        public override string Text
        {
            get
            {
                // A custom name, if set, takes precedence over the collapsed expression text.
                if(!String.IsNullOrEmpty(CustomName))
                    return CustomName;
                return BuildShortText();
            }
        }

        /// <summary>
        /// A more detailed description. If not overridden, returns Text by default.
        /// </summary>
        public override string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Joins the full text of every part; when there is none, "Expression" is used.
                foreach (var part in Expression.Parts)
                {
                    sb.Append(part.Text);
                }
                if (sb.Length == 0) sb.Append("Expression");
                return sb.ToString();
            }
        }

        /// <summary>
        /// The resolver id.
        /// </summary>
        protected override string ResolverId
        {
            // Fixed identifier for the resolver; changing it would break resolution of parts that
            // are already saved.
            get { return "71a54e2e-9109-41da-851d-ea8b86404e0c"; }
        }

        /// <summary>
        /// The value of the part as a string. Use to initialize controls.
        /// </summary>
        public override string DesignTimeValue
        {
            get
            {
                return Text;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can write.
        /// </summary>
        /// <value><c>true</c> if this instance can write; otherwise, <c>false</c>.</value>
        public override bool CanWrite
        {
            // An expression is read-only and cannot be used as an assignment target.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the wizard definition.
        /// </summary>
        /// <value>The wizard definition.</value>
        public WizardDefinition WizardDefinition 
        {
            get{ return _definition; }
            // Unlike the other properties, this one raises no property-changed notification.
            set{ _definition = value; }
        }
        #endregion

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _expression = null;
            _definition = null;
            base.Dispose(disposing);
        }

        #region Helpers

        private string BuildShortText()
        {
            return CollapseText(Expression.Parts);
        }
       
        public static string BuildShortText(System.Collections.IEnumerable parts)
        {
            return CollapseText(parts);
        }

        //To collapse text into 1 row.
        static string CollapseText(System.Collections.IEnumerable parts)
        {
            // Builds a one-line preview of at most 25 characters. A run of CR/LF becomes one
            // pilcrow and a run of tabs becomes one » character. For example "ab\r\n\tc" gives
            // "ab¶»c".
            if (parts == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder(25);
            bool seenNewline = false, lastWasTab = false;
            foreach (var item in parts)
            {
                var part = item as SolriVoPart;
                if (part != null && !string.IsNullOrEmpty(part.Text))
                {
                    foreach (var c in part.Text)
                    {
                        // Once 25 characters have been built and more text remains, the last one
                        // is replaced by an ellipsis. The result stays 25 characters long.
                        if (sb.Length == 25)
                        {
                            sb.Remove(sb.Length - 1, 1);
                            sb.Append('…');
                            return sb.ToString();
                        }
                        if (c == '\r' || c == '\n')
                        {
                            lastWasTab = false;
                            // CR and LF are collapsed together, so "\r\n" yields a single mark.
                            if (!seenNewline)
                            {
                                sb.Append('\xb6');
                                seenNewline = true;
                            }
                        }
                        else if (c == '\t')
                        {
                            seenNewline = false;
                            if (!lastWasTab)
                            {
                                sb.Append('\xbb');
                                lastWasTab = true;
                            }
                        }
                        else
                        {
                            seenNewline = false;
                            lastWasTab = false;
                            sb.Append(c);
                        }
                    }
                }
            }
            return sb.ToString();
        }

        #endregion
    }
}

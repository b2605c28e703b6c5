/*
 * Represents one call to a static-style function method inside a field, identified by a MethodPath
 * string of the form "assembly-qualified type name|method name" together with its return type and
 * an ordered list of FunctionInput arguments. OnSave and OnLoad persist only the values that are
 * set, and the return type is restored by looking up the saved name through ResolveType. Text,
 * Description and GeneratePreview turn the name and the input values into display strings.
 * OnGetGetRuntimeData emits an XML Function element whose Inputs come from each FunctionInput's
 * own GetRuntimeData.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using System.Text;
using System.Xml.Linq;
namespace SourceCode.Workflow.Functions.Design
{
    /// <summary>
    /// FunctionFieldPart is the control that handles the invoking of Authoring Functions.
    /// </summary>
    public class FunctionFieldPart : SolriVoPart, IWizardConfigurable
    {
        #region Members...

        private const string ResolverID = "22d1b47c-1d4a-4a8f-9f7e-3cb991e144c6";

        #region Private Backing Members
        private string _customName = null;
        private string _name;
        private Type _returnType;
        private FunctionInputCollection _inputs;
        private string _methodPath;
        private string _methodDescription;
        private WizardDefinition _definition;
        #endregion


        #region constructors

        public FunctionFieldPart()
        {
            // The collection is created with this part as its parent, so Inputs is non-null from
            // construction until Dispose sets it to null.
            _inputs = new FunctionInputCollection(this);
        }

        public FunctionFieldPart(MethodInfo method)
            : this()
        {
            ReturnType = method.ReturnType;
            // The type name and the method name are joined with '|', e.g. "Ns.Foo, Asm,
            // Culture=neutral, ...|Bar", which is the layout that Method, Class and AssemblyName
            // later take apart.
            MethodPath = method.DeclaringType.AssemblyQualifiedName + "|" + method.Name;
        }

        #endregion

        #region methods

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // Each value is written only when it is set, so a reload leaves anything missing at
            // its default.
            if (!string.IsNullOrEmpty(MethodPath)) 
                content.SetProperty("MethodPath", _methodPath);

            if (Inputs.Count > 0)
                content.SetListProperty("Inputs", _inputs);

            if (WizardDefinition != null)
                content.SetProperty("WizardDefinition", WizardDefinition);

            if (ReturnType != null)
                content.SetProperty("ReturnType", ReturnType.FullName);
            
            if (!string.IsNullOrEmpty(_name))
                content.SetProperty("Name", _name);

            if (!string.IsNullOrEmpty(_methodDescription))
                content.SetProperty("Desc", _methodDescription);

            if (!string.IsNullOrEmpty(CustomName))
                content.SetProperty("CustomName", _customName);

        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            if (content.HasProperty("MethodPath"))
                MethodPath = content.GetPropertyAsString("MethodPath");

            if (content.HasProperty("Inputs"))
                content.GetListProperty("Inputs", Inputs);

            if (content.HasProperty("WizardDefinition"))
                WizardDefinition = (global::SourceCode.Framework.WizardDefinition)content.GetPropertyAsPersistableObject("WizardDefinition");

            if (content.HasProperty("ReturnType"))
                ReturnType = ResolveType(content.GetPropertyAsString("ReturnType"));

            if (content.HasProperty("Name"))
                Name = content.GetPropertyAsString("Name");

            if (content.HasProperty("Desc"))
                MethodDescription = content.GetPropertyAsString("Desc");

            //Set the custom name
            if (content.HasProperty("CustomName"))
                CustomName = content.GetPropertyAsString("CustomName");
        }

        internal static Type ResolveType(string typeName)
        {
            // Type.GetType with a name that has no assembly part only searches the calling
            // assembly and mscorlib, so the loop falls back to every assembly already loaded in
            // the AppDomain and returns the first match; null means none of them defines the name.
            Type type = Type.GetType(typeName);
            if (type != null)
                return type;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if (type != null)
                    return type;
            }
            return null;
        }

        public override T Clone<T>()
        {
            // The base clone is made first and the fields below are copied onto it; inputs and the
            // wizard definition are cloned one by one, so the copy does not share those objects
            // with this part.
            FunctionFieldPart clone = base.Clone<FunctionFieldPart>();
            clone.MethodPath = this.MethodPath;
            clone.MethodDescription = this.MethodDescription;
            clone.ReturnType = this.ReturnType;
            clone.Name = this.Name;
            foreach (FunctionInput input in this.Inputs)
            {
                clone.Inputs.Add(input.Clone<FunctionInput>());
            }
            if (WizardDefinition != null)
            {
                clone.WizardDefinition = WizardDefinition.Clone<WizardDefinition>();
            }
            clone.CustomName = this.CustomName;
            return clone as T;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the Custom Name for the property
        /// </summary>
        public string CustomName
        {
            get { return _customName; }
            set { base.OnNotifyPropertyChanged<string>("CustomName", ref _customName, value); }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set { base.OnNotifyPropertyChanged<string>("Name", ref _name, value); }
        }

        /// <summary>
        /// Gets or sets the type of the return.
        /// </summary>
        /// <value>The type of the return.</value>
        public Type ReturnType
        {
            get { return _returnType; }
            set { base.OnNotifyPropertyChanged<Type>("ReturnType", ref _returnType, value); }
        }

        /// <summary>
        /// Gets the method.
        /// </summary>
        /// <value>The method.</value>
        /// <remarks>Derived from the full type + method name in the 'MethodPath' property</remarks>
        public string Method
        {
            get 
            {
                // Takes everything after the last '|', e.g. "Ns.Foo, Asm|Bar" gives "Bar"; with no
                // '|' LastIndexOf is -1 and the whole path is returned.
                int sep = this.MethodPath.LastIndexOf("|");
                return this.MethodPath.Substring(sep + 1, this.MethodPath.Length - sep - 1);
            }
        }

        /// <summary>
        /// Gets the class.
        /// </summary>
        /// <value>The class.</value>
        /// <remarks>Derived from the full type + method name in the 'MethodPath' property</remarks>
        public string Class
        {
            get
            {
                // Requires a comma in MethodPath: "Ns.Sub.Foo, Asm|Bar" is cut to "Ns.Sub.Foo" and
                // then to "Foo" after the last dot.
                string type = this.MethodPath.Substring(0, this.MethodPath.IndexOf(","));
                int sep = type.LastIndexOf(".");
                return type.Substring(sep + 1, type.Length - sep - 1);
            }
        }

        /// <summary>
        /// Gets the name of the assembly.
        /// </summary>
        /// <value>The name of the assembly.</value>
        /// <remarks>Derived from the full type + method name in the 'MethodPath' property</remarks>
        public string AssemblyName
        {
            get
            {
                // For "Ns.Foo, Asm, Culture=neutral|Bar" the second piece is " Asm" with its
                // leading space kept; a path with no comma gives an empty string.
                string[] methodParts = this.MethodPath.Split(',');
                if (methodParts.Length > 1)
                {
                    return methodParts[1];
                }
                return string.Empty;
            }
        }

        public FunctionInputCollection Inputs
        {
            get { return _inputs; }
            set { base.OnNotifyPropertyChanged<FunctionInputCollection>("Inputs", ref _inputs, value); }
        }

        /// <summary>
        /// Gets or sets the method path.
        /// </summary>
        /// <value>The method path.</value>
        public string MethodPath 
        {
            get { return _methodPath; }
            set { base.OnNotifyPropertyChanged<string>("MethodPath", ref _methodPath, value); }
        }

        public override bool CanWrite
        {
            get
            {
                // The part reports itself as readable but not writable.
                return false;
            }
        }

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                // The Value line with the call preview is added only when a custom name is set.
                if (string.IsNullOrEmpty(CustomName))
                {
                    return string.Format("Name: {0}\nType: {1}\nDescription: {2}", this.Name, FriendlyTypes.GetNameFromType(this.ReturnType), this.MethodDescription);
                }
                else
                {
                    return string.Format("Name: {0}\nType: {1}\nDescription: {2}\nValue: {3}", this.Name, FriendlyTypes.GetNameFromType(this.ReturnType), this.MethodDescription, this.GeneratePreview());
                }
            }
        }

        /// <summary>
        /// Generates a preview of how the function will look when executed
        /// </summary>
        /// <returns>Preview of an execture function</returns>
        private string GeneratePreview()
        {
            StringBuilder preview = new StringBuilder(this.Method);
            preview.Append("(");
            // Each input contributes its value's Text or, if it has no value, its own name,
            // followed by a comma. For inputs x (value "5") and y (no value) on method Add the
            // result is "Add(5,y)", and with no inputs it is "Add()".
            foreach (FunctionInput input in this.Inputs)
            {
                if (input.Value != null)
                {
                    preview.Append(input.Value.Text);
                }
                else
                {
                    preview.Append(input.Name);
                }
                preview.Append(",");
            }
            if (this.Inputs.Count > 0)
                preview.Remove(preview.Length - 1, 1);
            preview.Append(")");
            return preview.ToString();
        }

        /// <summary>
        /// Gets the design time value.
        /// </summary>
        /// <value>The design time value.</value>
        public override string DesignTimeValue
        {
            get
            {
                return "An Inline Function's value is only available at runtime.";
            }
        }

        /// <summary>
        /// Gets the runtime data.
        /// </summary>
        /// <returns></returns>
        public override string OnGetGetRuntimeData()
        {
            XElement function = new XElement("Function");
            // ReturnType must be set here, since its FullName is read without a null check.
            function.Add(new XElement("ReturnType", this.ReturnType.FullName));
            function.Add(new XElement("MethodPath", this.MethodPath));
            XElement inputs = new XElement("Inputs");
            foreach (FunctionInput input in this.Inputs)
            {
                // Each input adds its own Input element, keeping the order of the Inputs
                // collection.
                inputs.Add(input.GetRuntimeData());
            }
            function.Add(inputs);
            function.Add(new XElement("ValueType", this.ValueType.FullName));
            return function.ToString();
        }

        protected override string ResolverId
        {
            get { return ResolverID; }
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>The text.</value>
        public override string Text
        {
            get
            {
                if (string.IsNullOrEmpty(CustomName))
                {
                    string value = this.Name;
                    if (this.Inputs.Count > 0)
                    {
                        value += "(";
                        // An input with no value, or whose Text throws, adds an empty slot, so
                        // Name "Add" with inputs "5" and none gives "Add(5,)"; with no inputs the
                        // text is just the name, with no parentheses.
                        foreach (FunctionInput input in _inputs)
                        {
                            string inputValue = string.Empty;

                            try
                            {
                                if (input.Value != null)
                                {
                                    inputValue = input.Value.Text;
                                }
                            }
                            catch { }

                            value = value + inputValue + ",";
                        }
                        // Removes the comma added after the last input.
                        value = value.Remove(value.Length - 1);
                        value += ")";
                    }
                    return value;
                }
                else
                {
                    return CustomName;
                }
            }
        }

        /// <summary>
        /// Gets or sets the method description.
        /// </summary>
        /// <value>The method description.</value>
        public string MethodDescription
        {
            get { return _methodDescription; }
            set { base.OnNotifyPropertyChanged<string>("MethodDescription", ref _methodDescription, value); }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The input collection is disposed only on an explicit dispose, but the references are
            // cleared in both cases.
            if (disposing && _inputs != null)
                _inputs.Dispose();

            _name = null;
            _definition = null;
            _inputs = null;
            _returnType = null;

            base.Dispose(disposing);
        }

        #region IWizardConfigurable Members

        public WizardDefinition WizardDefinition
        {
            get
            {
                return _definition;
            }
            set
            {
                // Unlike the other properties, this setter assigns the field directly and raises
                // no change notification.
                _definition = value;
            }
        }

        #endregion

        #endregion
    }
}

/*
 * Models one step of a reference event: a method or constructor call, its parameters, property
 * accesses before and after the call, and an optional instance the call is made against. Steps
 * live in the owning ReferenceEventItem's step list, and the order of that list drives the
 * data-flow logic. ApplyRenames pushes output renames forward to later steps. GatherDependancies
 * and GatherDependants follow instance names backwards and forwards through GetInputs and
 * GetOutputs. Collections are created lazily through their setters, and the step is cloned, saved
 * and loaded member by member. Write emits the step as a step XML element in call order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class ReferenceEventStep : PersistableContainerObject
    {
        private string _customDescription;
        private RuntimeMethodInformation _method;
        private ReferenceEventParameterCollection _parameters;
        private ReferenceEventPropertyCollection _beforeProperties;
        private ReferenceEventPropertyCollection _afterProperties;
        /// <summary>
        /// The name of the stored instance the call is made against. Null or empty means none,
        /// which drops the instance text from the generated description and changes how Write picks
        /// the "against" attribute.
        /// </summary>
        private string _instanceCall;
        //This collection will hold a record of user renamed output parameters
        private List<KeyValuePair<string, string>> _renamedOutputParameters;

        public string CustomDescription
        {
            get { return _customDescription; }
            set
            {
                // An empty string is stored as null, so Description falls back to the generated
                // text instead of showing a blank.
                if (value == string.Empty)
                    value = null;

                OnNotifyPropertyChanged("CustomDescription", ref _customDescription, value);
            }
        }

        public string Description
        {
            get
            {
                // The text is generated on each read, so it follows later changes to the method
                // and parameters until a custom description is set.
                return _customDescription ??
                    GenerateDescription();
            }
        }

        public RuntimeMethodInformation Method
        {
            get { return _method; }
            set { OnNotifyPropertyChanged("Method", ref _method, value); }
        }

        public ReferenceEventParameterCollection Parameters
        {
            get
            {
                // The new collection is assigned through the setter, not the field, so it passes
                // through OnNotifyPropertyChanged like any other assignment.
                if (_parameters == null)
                    Parameters = new ReferenceEventParameterCollection(this);

                return _parameters;
            }
            set { OnNotifyPropertyChanged("Parameters", ref _parameters, value); }
        }

        public ReferenceEventPropertyCollection BeforeProperties
        {
            get
            {
                if (_beforeProperties == null)
                    BeforeProperties = new ReferenceEventPropertyCollection(this);

                return _beforeProperties;
            }
            set
            {
                // The before/after flag is set and the children are refreshed before the
                // collection is stored. The lazy getter also goes through this setter, so a
                // freshly created collection is flagged too.
                if (value != null)
                {
                    value._isBeforeCollection = true;
                    value.UpdateChildren();
                }
                OnNotifyPropertyChanged("BeforeProperties", ref _beforeProperties, value);
            }
        }

        public ReferenceEventPropertyCollection AfterProperties
        {
            get
            {
                if (_afterProperties == null)
                    AfterProperties = new ReferenceEventPropertyCollection(this);

                return _afterProperties;
            }
            set
            {
                // Same as BeforeProperties, but the collection is marked as the after-call set.
                if (value != null)
                {
                    value._isBeforeCollection = false;
                    value.UpdateChildren();
                }
                OnNotifyPropertyChanged("AfterProperties", ref _afterProperties, value);
            }
        }

        public string InstanceCall
        {
            get { return _instanceCall; }
            set { OnNotifyPropertyChanged("InstanceCall", ref _instanceCall, value); }
        }

        protected override System.Collections.IEnumerable ContainedList
        {
            get
            {
                // Steps sit in the owning ReferenceEventItem's Steps. Outside such an item this
                // returns null, and Steps, ApplyRenames and both gather methods then do nothing.
                ReferenceEventItem item = Container as ReferenceEventItem;
                if (item != null)
                    return item.Steps;
                return null;
            }
        }

        //Getter to make sure there always is a list to add items to if the user renames an output parameter on the parameter page
        public List<KeyValuePair<string,string>> RenamedOutputParameters
        {
            // As ApplyRenames reads it, each Key is the name before the rename and each Value the
            // name after. ApplyRenames sets the field back to null once the renames are applied.
            get
            {
                if (_renamedOutputParameters == null)
                {
                    _renamedOutputParameters = new List<KeyValuePair<string, string>>();
                }

                return _renamedOutputParameters;
            }
        }

        private ReferenceEventStepCollection Steps
        {
            get
            {
                // Null when the container list is not a ReferenceEventStepCollection.
                return ContainedList as ReferenceEventStepCollection;
            }
        }

        public override T Clone<T>()
        {
            // Items are cloned and added through the clone's own lazy getters, so the clone's
            // collections are created with the clone as their parent.
            ReferenceEventStep clone = base.Clone<ReferenceEventStep>();
            if (_method != null)
                clone.Method = Method.Clone<RuntimeMethodInformation>();
            if (_parameters != null && _parameters.Count > 0)
                foreach (ReferenceEventParameter param in _parameters)
                    clone.Parameters.Add(param.Clone<ReferenceEventParameter>());
            // The getter is passed as a lambda so the clone's collection is only created when
            // there is something to copy.
            CloneProperties(_beforeProperties, () => clone.BeforeProperties);
            CloneProperties(_afterProperties, () => clone.AfterProperties);
            // Assigned through the properties, so the empty-to-null rule of CustomDescription
            // applies here as well.
            clone.CustomDescription = _customDescription;
            clone.InstanceCall = _instanceCall;
            return clone as T;
        }

        private void CloneProperties(ReferenceEventPropertyCollection mine, Func<ReferenceEventPropertyCollection> theirs)
        {
            if (mine != null && mine.Count > 0)
            {
                ReferenceEventPropertyCollection their = theirs();
                foreach (ReferenceEventProperty prop in mine)
                    their.Add(prop.Clone<ReferenceEventProperty>());
            }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // Empty collections and empty strings are left out. OnLoad then leaves those members
            // unset, and the lazy getters create empty collections on demand.
            if (_method != null)
                content.SetProperty("Method", Method);
            if (_parameters != null && _parameters.Count > 0)
                content.SetListProperty("Parameters", _parameters);
            if (_beforeProperties != null && _beforeProperties.Count > 0)
                content.SetListProperty("BeforeProperties", _beforeProperties);
            if (_afterProperties != null && _afterProperties.Count > 0)
                content.SetListProperty("AfterProperties", _afterProperties);
            if (!string.IsNullOrEmpty(_customDescription))
                content.SetProperty("CustomDescription", _customDescription);
            if (!string.IsNullOrEmpty(_instanceCall))
                content.SetProperty("InstanceCall", _instanceCall);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Method"))
                Method = content.GetPropertyAsPersistableObject("Method") as RuntimeMethodInformation;
            // Loading into the getter's collection creates it lazily, with its parent and
            // before/after flag, before the items are filled in.
            if (content.HasProperty("Parameters"))
                content.GetListProperty("Parameters", Parameters);
            if (content.HasProperty("BeforeProperties"))
                content.GetListProperty("BeforeProperties", BeforeProperties);
            if (content.HasProperty("AfterProperties"))
                content.GetListProperty("AfterProperties", AfterProperties);
            // The fields are set directly, skipping the change notification and the empty-to-null
            // rule. OnSave never writes an empty value, so the result is the same.
            if (content.HasProperty("CustomDescription"))
                _customDescription = content.GetPropertyAsString("CustomDescription");
            if (content.HasProperty("InstanceCall"))
                _instanceCall = content.GetPropertyAsString("InstanceCall");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each owned object is disposed and its field cleared. A later getter call would
                // create new, empty collections.
                if (_method != null)
                {
                    _method.Dispose();
                    _method = null;
                }
                if (_parameters != null)
                {
                    _parameters.Dispose();
                    _parameters = null;
                }
                if (_beforeProperties != null)
                {
                    _beforeProperties.Dispose();
                    _beforeProperties = null;
                }
                if (_afterProperties != null)
                {
                    _afterProperties.Dispose();
                    _afterProperties = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override SourceCode.Framework.Collections.ValidationErrorCollection Validate()
        {
            return base.Validate();
        }

        private void ValidateProperties(ReferenceEventPropertyCollection props, SourceCode.Framework.Collections.ValidationErrorCollection col)
        {
            if (props != null)
                foreach (ReferenceEventProperty prop in props)
                    if (!prop.IsStatic && string.IsNullOrEmpty(_instanceCall) &&
                        !(_method is RuntimeContructorInformation))
                        col.Add(new ValidationError(string.Format(SourceCode.Workflow.ReferenceEvent.Properties.Resources.Validation_Step_NoInstanceWithPropertyCall, prop.Name), this));
        }

        public string CreateMethodName()
        {
            // A constructor is named after its containing type, and any other method after its own
            // name, each through its format resource.
            if (_method is RuntimeContructorInformation)
                return string.Format(SourceCode.Workflow.ReferenceEvent.Properties.Resources.ConstructorDesc, _method.ContainingType.Name);
            return string.Format(SourceCode.Workflow.ReferenceEvent.Properties.Resources.MethodDesc, _method.Name);
        }

        private string GenerateDescription()
        {
            StringBuilder builder = new StringBuilder();
            if (_method is RuntimeContructorInformation)
                builder.AppendFormat(SourceCode.Workflow.ReferenceEvent.Properties.Resources.ConstructorDesc, _method.ContainingType.Name);
            else
                builder.AppendFormat(SourceCode.Workflow.ReferenceEvent.Properties.Resources.MethodDesc, _method.Name);
            builder.Append("(");
            bool addSeperator = false;
            foreach (ReferenceEventParameter param in Parameters)
            {
                // The return parameter is inserted at the front and the others are
                // comma-separated. For example, when each value is a string, a return storing "r"
                // and arguments retrieving "a" and "b" give "[r] = " plus the method text plus
                // "([a], [b])".
                if (param is ReferenceEventReturnParameter)
                    builder.Insert(0, string.Format("{0} = ", GetParamString(param)));
                else
                {
                    if (addSeperator)
                        builder.Append(", ");
                    addSeperator = true;
                    builder.Append(GetParamString(param));
                }
            }
            builder.Append(")");
            // With an instance, the whole call text and the instance name are passed to the
            // InstanceDesc format.
            if (!string.IsNullOrEmpty(_instanceCall))
                return string.Format(SourceCode.Workflow.ReferenceEvent.Properties.Resources.InstanceDesc, builder.ToString(), _instanceCall);
            return builder.ToString();
        }

        private string GetParamString(ReferenceEventParameter param)
        {
            // Retrieve takes precedence; a string is shown in brackets, anything else is read as a
            // SolriVo.
            object obj = param.Retrieve ?? param.Store;
            // When neither Retrieve nor Store is set, the NullRef resource text is shown.
            if (obj == null)
                return SourceCode.Workflow.ReferenceEvent.Properties.Resources.NullRef;

            if (obj is string)
                return string.Format("[{0}]", (string)obj);

            return ((SolriVo)obj).Text;
        }

        internal void Write(XmlGenerationContext ctx)
        {
            // The return parameter is found and set aside, and it is left out of count. So three
            // parameters including a return give paramCount 2.
            ReferenceEventReturnParameter ret = null;
            int count = Parameters.Count;
            foreach (ReferenceEventParameter param in Parameters)
            {
                if (param is ReferenceEventReturnParameter)
                {
                    ret = (ReferenceEventReturnParameter)param;
                    count--;
                }
            }

            //write step
            ctx.Writer.WriteStartElement("step", ReferenceEvent.NamespaceUri);
            //calculate "against" attribute statically
            if (!string.IsNullOrEmpty(_instanceCall))
                ctx.Writer.WriteAttributeString("against", XmlConvert.ToString(ctx.GetInstance(InstanceCall)));
            else if (_method is RuntimeContructorInformation && ret != null && !string.IsNullOrEmpty(ret.StoreInstance))
                ctx.Writer.WriteAttributeString("against", XmlConvert.ToString(ctx.GetInstance(ret.StoreInstance)));
            // The "against" attribute written above comes from InstanceCall, or, for a
            // constructor, from the instance its return value is stored in. Otherwise it is left
            // out.
            ctx.Writer.WriteAttributeString("description", this.Description);
            ctx.Writer.WriteAttributeString("paramCount", XmlConvert.ToString(count));
            // Element order follows the call: before properties, arguments written with true, the
            // method, arguments written with false, the return value with index -1, then after
            // properties.
            foreach (ReferenceEventProperty prop in BeforeProperties)
                prop.Write(ctx, true);
            // Indexes count only non-return parameters, from 0 to paramCount-1. They restart at 0
            // for the second pass, so both passes number each argument the same way.
            int i = 0;
            foreach (ReferenceEventParameter param in Parameters)
                if (!(param is ReferenceEventReturnParameter))
                    param.Write(ctx, i++, true);
            _method.Write(ctx);
            i = 0;
            foreach (ReferenceEventParameter param in Parameters)
                if (!(param is ReferenceEventReturnParameter))
                    param.Write(ctx, i++, false);
            if (ret != null)
                ret.Write(ctx, -1, false);
            foreach (ReferenceEventProperty prop in AfterProperties)
                prop.Write(ctx, false);
            ctx.Writer.WriteEndElement();
        }

        public void ApplyRenames()
        {
            // Does nothing without an owning step list or pending renames.
            if (Steps != null && _renamedOutputParameters != null && _renamedOutputParameters.Count != 0)
            {
                foreach (KeyValuePair<string, string> pair in this.RenamedOutputParameters)
                {
                    string originalName = pair.Key;
                    string newName= pair.Value;

                    // If this step is not in the list, the method returns and the pending renames
                    // stay recorded.
                    int index = Steps.IndexOf(this);
                    if (index == -1)
                        return;

                    bool stop = false;
                    // Propagation ends at the first later item that stores the original name again,
                    // since from there on that name refers to a new value.
                    for (int i = index + 1; i < Steps.Count && !stop; i++)
                    {
                        // Example: renaming x to y at index 2 rewrites later InstanceCall values
                        // and retrieves of x until an item, say at index 4, stores x. That item's
                        // own retrieve is still rewritten, but the rest of that step and all later
                        // steps are left alone.
                        var step2 = Steps[i];
                        if (step2.InstanceCall == originalName)
                            step2.InstanceCall = newName;

                        //update anything that may need it
                        stop |= UpdateCollection(step2.BeforeProperties, originalName, newName);
                        // Collections are checked in call order, so a store in the before
                        // properties leaves this step's parameters and after properties untouched.
                        if (stop)
                            break;
                        stop |= UpdateCollection(step2.Parameters, originalName, newName);
                        if (stop)
                            break;
                        stop |= UpdateCollection(step2.AfterProperties, originalName, newName);
                        if (stop)
                            break;
                    }
                }

                // The list is cleared only after every pair is applied, so the next call starts
                // with no pending renames.
                this._renamedOutputParameters = null;
            }
        }

        /// <summary>
        /// Returns true once an item stores under the current name; items after it in the same
        /// collection are not updated.
        /// </summary>
        private static bool UpdateCollection(IEnumerable collection , string current, string next)
        {
            foreach (IInstanceFieldStorage step in collection)
            {
                // The retrieve is renamed before the store check, so an item that reads and writes
                // the same name still reads the renamed value.
                if (step.RetrieveInstance == current)
                    step.RetrieveInstance = next;

                if (step.StoreInstance == current)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A lazy iterator over the instance names the step reads: the called-against instance
        /// first, then retrieved names from parameters, before properties and after properties.
        /// Duplicates are not removed.
        /// </summary>
        public IEnumerable<string> GetInputs()
        {
            if (!string.IsNullOrEmpty(InstanceCall))
                yield return InstanceCall;
            foreach (ReferenceEventParameter param in Parameters)
                if (param.AllowRetrieve && !string.IsNullOrEmpty(param.RetrieveInstance))
                    yield return param.RetrieveInstance;
            foreach (ReferenceEventProperty prop in BeforeProperties)
                if (prop.AllowRetrieve && !string.IsNullOrEmpty(prop.RetrieveInstance))
                    yield return prop.RetrieveInstance;
            foreach (ReferenceEventProperty prop in AfterProperties)
                if (prop.AllowRetrieve && !string.IsNullOrEmpty(prop.RetrieveInstance))
                    yield return prop.RetrieveInstance;
        }

        /// <summary>
        /// A lazy iterator over the instance names the step stores into, taken from items that
        /// allow storing.
        /// </summary>
        public IEnumerable<string> GetOutputs()
        {
            foreach (ReferenceEventParameter param in Parameters)
                if (param.AllowStore && !string.IsNullOrEmpty(param.StoreInstance))
                    yield return param.StoreInstance;
            foreach (ReferenceEventProperty prop in BeforeProperties)
                if (prop.AllowStore && !string.IsNullOrEmpty(prop.StoreInstance))
                    yield return prop.StoreInstance;
            foreach (ReferenceEventProperty prop in AfterProperties)
                if (prop.AllowStore && !string.IsNullOrEmpty(prop.StoreInstance))
                    yield return prop.StoreInstance;
        }

        public Dictionary<string, ReferenceEventStep> GatherDependancies()
        {
            // Maps each input name to the step that produces it, across the whole chain of earlier
            // steps.
            Dictionary<string, ReferenceEventStep> dependancies = new Dictionary<string, ReferenceEventStep>();
            GatherDependancies(dependancies);
            return dependancies;
        }

        /// <summary>
        /// Searches earlier steps backwards for producers of each input and recurses into them; the
        /// search stops at the nearest producer, which is the one kept.
        /// </summary>
        private void GatherDependancies(Dictionary<string, ReferenceEventStep> dependancies)
        {
            ReferenceEventStepCollection owner = ContainedList as ReferenceEventStepCollection;
            if (owner != null)
            {
                foreach (string input in GetInputs())
                {
                    // Names already resolved, including by a recursive call, are skipped. So a
                    // name read both here and by an earlier producer keeps only the first producer
                    // found.
                    if (!dependancies.ContainsKey(input))
                    {
                        // Walking backwards from the step just before this one finds the nearest
                        // producer first.
                        for (int i = owner.IndexOf(this) - 1; i >= 0; i--)
                        {
                            ReferenceEventStep step2 = owner[i];
                            if (step2.GetOutputs().Contains(input))
                            {
                                // The Remove before Add keeps Add from throwing if the name is
                                // already present.
                                dependancies.Remove(input);
                                dependancies.Add(input, step2);
                                // Recursing pulls in what the producer itself needs, before the
                                // next input of this step is handled.
                                step2.GatherDependancies(dependancies);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The forward mirror of GatherDependancies. Each output name maps to the first later step
        /// that reads it, and that step's own outputs are then followed, so later readers of the
        /// same name are not recorded.
        /// </summary>
        public Dictionary<string, ReferenceEventStep> GatherDependants()
        {
            Dictionary<string, ReferenceEventStep> dependants = new Dictionary<string, ReferenceEventStep>();
            GatherDependants(dependants);
            return dependants;
        }

        private void GatherDependants(Dictionary<string, ReferenceEventStep> dependants)
        {
            ReferenceEventStepCollection owner = ContainedList as ReferenceEventStepCollection;
            if (owner != null)
            {
                foreach (string output in GetOutputs())
                {
                    if (!dependants.ContainsKey(output))
                    {
                        // Scanning forwards from the next step finds the nearest reader first.
                        for (int i = owner.IndexOf(this) + 1; i < owner.Count; i++)
                        {
                            ReferenceEventStep step2 = owner[i];
                            if (step2.GetInputs().Contains(output))
                            {
                                dependants.Add(output, step2);
                                step2.GatherDependants(dependants);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}

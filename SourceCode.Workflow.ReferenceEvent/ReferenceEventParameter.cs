/*
 * Models one argument of a method that a reference event step calls: its name, direction flags and
 * declared type, plus where an input value is retrieved from and where an output value is stored.
 * Each of those is either a field path (SolriVo) or a named instance. FromParameterInfo builds a
 * parameter from reflection, OnSave, OnLoad and Clone carry it through persistence and copying,
 * and Write emits it into the step's generated XML. That is an input element before the call or an
 * output element after it. Retrieve and Store are derived from the field and instance properties,
 * so the setters of those properties also raise change notifications for the derived names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using SourceCode.Framework;
using SourceCode.Framework.Data;
using System.Xml;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.ReferenceEvent
{
	public class ReferenceEventParameter : PersistableContainerObject, IInstanceFieldStorage
	{
		#region fields
		private string _name;
		private bool _isOut;
		private bool _isIn;
		private RuntimeTypeInformation _declarationType;
		#endregion

		#region Properties

		public string Name
		{
			get { return _name; }
			set { OnNotifyPropertyChanged<string>("Name", ref _name, value); }
		}

		public bool IsOut
		{
			get { return _isOut; }
			set { OnNotifyPropertyChanged<bool>("IsOut", ref _isOut, value); }
		}

		public bool IsIn
		{
			get { return _isIn; }
			set { OnNotifyPropertyChanged<bool>("IsIn", ref _isIn, value); }
		}

		public RuntimeTypeInformation DeclarationType
		{
			get { return _declarationType; }
			set { OnNotifyPropertyChanged<RuntimeTypeInformation>("DeclarationType", ref _declarationType, value); }
		}

		[Browsable(false)]
		public string TypeName
		{
			get { return DeclarationType.Name; }
		}
		#endregion

		#region arguments

		private SolriVo _retrieveField;

		public SolriVo RetrieveField
		{
			get { return _retrieveField; }
			set
			{
				// An empty path is normalised to null, so Retrieve falls through to
				// RetrieveInstance and Write treats a path with no parts as unset.
				if (value != null && value.Parts.Count == 0)
					value = null;

				// The old value goes into a throwaway local so the second call can announce a
				// change to the derived Retrieve property without writing the backing field a
				// second time.
				SolriVo oldValue = _retrieveField;
				OnNotifyPropertyChanged<SolriVo>("RetrieveField", ref _retrieveField, value);
				OnNotifyPropertyChanged<SolriVo>("Retrieve", ref oldValue, value);
			}
		}

		private string _retrieveInstance;

		public string RetrieveInstance
		{
			get { return _retrieveInstance; }
			set
			{
				string oldValue = _retrieveInstance;
				OnNotifyPropertyChanged<string>("RetrieveInstance", ref _retrieveInstance, value);
				OnNotifyPropertyChanged<string>("Retrieve", ref oldValue, value);				
			}
		}

		[Browsable(false)]
		public object Retrieve
		{
			// The field path wins when both are set; a null result means nothing is retrieved and
			// Write emits no input element.
			get { return (object)_retrieveField ?? (object)_retrieveInstance; }
		}

		[Browsable(false)]
		public bool AllowRetrieve
		{
			get { return _isIn; }
		}

		private SolriVo _storeField;
		public SolriVo StoreField
		{
			get { return _storeField; }
			set
			{
				// Same normalisation as RetrieveField: a path with zero parts becomes null so
				// Store can fall back to StoreInstance.
				if (value != null && value.Parts.Count == 0)
					value = null;

				SolriVo oldValue = _storeField;
				OnNotifyPropertyChanged<SolriVo>("StoreField", ref _storeField, value);
				OnNotifyPropertyChanged<SolriVo>("Store", ref oldValue, value);
			}
		}

		private string _storeInstance;

		public string StoreInstance
		{
			get { return _storeInstance; }
			set
			{
				string oldValue = _storeInstance;
				OnNotifyPropertyChanged<string>("StoreInstance", ref _storeInstance, value);
				OnNotifyPropertyChanged<string>("Store", ref oldValue, value);
			}
		}

		[Browsable(false)]
		public object Store
		{
			get { return (object)_storeField ?? (object)_storeInstance; }
		}

		[Browsable(false)]
		public bool AllowStore
		{
			get { return _isOut; }
		}
		#endregion

		#region PersistableObject

		public override T Clone<T>()
		{
			ReferenceEventParameter retVal = base.Clone<ReferenceEventParameter>();
			retVal.Name = this.Name;
			retVal.IsIn = this.IsIn;
			retVal.IsOut = this.IsOut;

			// The type is deep-cloned because Dispose disposes it; a shared instance would be
			// disposed out from under the other copy.
			if (_declarationType != null)
				retVal.DeclarationType = DeclarationType.Clone<RuntimeTypeInformation>();

			Helpers.CloneTo(this, retVal);
			return retVal as T;
		}

		protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnSave(content);

			// Empty names and a null type are not written; OnLoad checks HasProperty for each
			// entry, so absent entries leave the defaults in place.
			if (!String.IsNullOrEmpty(_name))
				content.SetProperty("Name", _name);
			if (_declarationType != null)
				content.SetProperty("DeclarationType", _declarationType);
			Helpers.SaveInstanceFieldStorage(this, content);
			content.SetProperty("IsIn", this.IsIn);
			content.SetProperty("IsOut", this.IsOut);
		}


		protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnLoad(content);

			if (content.HasProperty("Name"))
				Name = content.GetPropertyAsString("Name");
			if (content.HasProperty("DeclarationType"))
				_declarationType = (RuntimeTypeInformation)content.GetPropertyAsPersistableObject("DeclarationType");
			if (content.HasProperty("IsIn"))
				IsIn = content.GetPropertyAsBoolean("IsIn");
			if (content.HasProperty("IsOut"))
				IsOut = content.GetPropertyAsBoolean("IsOut");
			Helpers.LoadInstanceFieldStorage(this, content);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_declarationType != null)
				{
					_declarationType.Dispose();
					_declarationType = null;
				}
			}

			base.Dispose(disposing);
		}

		protected override IEnumerable ContainedList
		{
			get
			{
				// Only a parameter held by a ReferenceEventStep has a containing list, its step's
				// Parameters; otherwise null is returned.
				ReferenceEventStep ev = Container as ReferenceEventStep;
				if (ev != null)
					return ev.Parameters;

				return null;
			}
		}
		#endregion

		#region factory methods

		public static ReferenceEventParameter FromParameterInfo(ParameterInfo parameterInfo)
		{
			ReferenceEventParameter retVal = new ReferenceEventParameter();
			
			retVal.Name = parameterInfo.Name;
			retVal.IsIn = parameterInfo.IsIn;
			// A return value is treated as an output, so a method's result can be stored the same
			// way as an out argument.
			retVal.IsOut = parameterInfo.IsOut || parameterInfo.IsRetval;

			// A parameter flagged neither in nor out is made an input; e.g. a plain by-value int
			// parameter arrives with IsIn and IsOut both false and ends with IsIn true, IsOut
			// false.
			if (!retVal.IsIn && !retVal.IsOut)
				retVal.IsIn = true;

			retVal.DeclarationType = RuntimeTypeInformation.FromType(parameterInfo.ParameterType);

			return retVal;
		}

		#endregion

		#region XmlGeneration

		internal virtual void Write(XmlGenerationContext ctx, int parameterIndex, bool isBefore)
		{
			// Before the call only parameters with a retrieve source write an input element
			// carrying the parameter index; after the call only those with a store target write an
			// output element; any other combination writes nothing.
			if (isBefore && Retrieve != null)
			{
				ctx.Writer.WriteStartElement("input", ReferenceEvent.NamespaceUri);
				ctx.Writer.WriteAttributeString("index", XmlConvert.ToString(parameterIndex));

				ctx.Writer.WriteStartElement("retrieve", ReferenceEvent.NamespaceUri);

				// A named instance takes precedence over the field path here, and is written as
				// the number ctx.GetInstance returns for that name.
				if (!String.IsNullOrEmpty(RetrieveInstance))
				{
					ctx.Writer.WriteAttributeString("instance", XmlConvert.ToString(ctx.GetInstance(RetrieveInstance)));
				}
				else
				{
					// Otherwise the retrieve path is converted against the parameter's declared
					// runtime type, and its get-side runtime data becomes the field attribute.
					string fieldName = ((IRuntimeDataProvider)Helpers.ConvertType(RetrieveField, DeclarationType.CreateType())).GetGetRuntimeData();
					ctx.Writer.WriteAttributeString("field", fieldName);
				}

				ctx.Writer.WriteEndElement(); // retrieve

				ctx.Writer.WriteEndElement(); // input
			}
			else if (!isBefore && Store != null)
			{
				ctx.Writer.WriteStartElement("output", ReferenceEvent.NamespaceUri);
				ctx.Writer.WriteAttributeString("index", XmlConvert.ToString(parameterIndex));
				this.WriteStoreBody(ctx);
				ctx.Writer.WriteEndElement(); // output
			}
		}

		internal void WriteStoreBody(XmlGenerationContext ctx)
		{
			ctx.Writer.WriteStartElement("store", ReferenceEvent.NamespaceUri);

			if (!String.IsNullOrEmpty(StoreInstance))
			{
				ctx.Writer.WriteAttributeString("instance", XmlConvert.ToString(ctx.GetInstance(StoreInstance)));
			}
			else
			{
				// Descends through single-part paths to the innermost part: if StoreField has one
				// part that is itself a SolriVo with one part P, the loop ends with part set to P;
				// a path with two or more parts is used as it is.
				SolriVo topField = StoreField;
				SolriVoPart part = topField;

				// if the storefield has only one part, that path is used...
				while (topField != null && topField.Parts.Count == 1)
				{
					part = topField.Parts[0];
					topField = part as SolriVo;
				}

				// The chosen part, not necessarily the whole path, supplies the set-side runtime
				// data written as the field attribute.
				string fieldName = ((IRuntimeDataProvider)part).GetSetRuntimeData();
				ctx.Writer.WriteAttributeString("field", fieldName);
			}

			ctx.Writer.WriteEndElement(); // store
		}

		#endregion
	}
}

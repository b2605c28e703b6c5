/*
 * Records a method or constructor so that it can be persisted and found again by reflection. It
 * stores the declaring type as a RuntimeTypeInformation, the method's ToString signature, its name
 * and whether it is static. FromMethodBase captures a live MethodBase and keeps it cached; after
 * loading, CreateMethod resolves the type and scans its public methods for a matching signature.
 * CreateStep turns the method into a ReferenceEventStep whose parameters and before/after property
 * lists are filled from reflection, and Write emits the call element used in generated XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SourceCode.Framework;
using System.Collections;
using System.Xml;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.ReferenceEvent
{
	public class RuntimeMethodInformation : PersistableContainerObject
	{
		#region fields
		private RuntimeTypeInformation _containingType;
		private string _methodSignature;
		private bool _staticMethod;
		private string _name;
		private IEnumerable _containedList;
		#endregion

		#region properties

		public RuntimeTypeInformation ContainingType
		{
			get { return _containingType; }
			set { OnNotifyPropertyChanged<RuntimeTypeInformation>("ContainingType", ref _containingType, value); }
		}

		public string MethodSignature
		{
			get { return _methodSignature; }
			set { OnNotifyPropertyChanged<string>("MethodSignature", ref _methodSignature, value); }
		}

		public bool StaticMethod
		{
			get { return _staticMethod; }
			set { OnNotifyPropertyChanged<bool>("StaticMethod", ref _staticMethod, value); }
		}

		public string Name
		{
			get { return _name; }
			set { OnNotifyPropertyChanged<string>("Name", ref _name, value); }
		}

		#endregion

		/// <summary>
		/// Cache of the resolved member; it is set by FromMethodBase or by the first successful
		/// CreateMethod, and it is not copied by Clone.
		/// </summary>
		protected MethodBase _methodInfo;

		#region methods

		/// <summary>
		/// Resolution compares MethodInfo.ToString() with the stored signature, so only a public
		/// method of the kind selected by StaticMethod with identical signature text is found. Null
		/// is returned when the type or the method cannot be found; a found method is cached.
		/// </summary>
		public virtual MethodBase CreateMethod()
		{
			if (_methodInfo != null)
				return _methodInfo;

			if (_containingType == null)
				throw new ArgumentNullException("ContainingType");

			Type type = ContainingType.CreateType();
			if (type == null)
				return null;

			foreach (MethodInfo methInfo in type.GetMethods(BindingFlags))
			{
				if (methInfo.ToString() == _methodSignature)
				{
					_methodInfo = methInfo;
					return _methodInfo;
				}
			}

			return null;
		}

		private BindingFlags BindingFlags
		{
			get
			{
				// Only public members are searched; StaticMethod chooses between static and
				// instance methods.
				if (_staticMethod)
					return BindingFlags.Static | BindingFlags.Public;
				else
					return BindingFlags.Instance | BindingFlags.Public;
			}
		}

		public static RuntimeMethodInformation FromMethodBase(MethodBase methodBase)
		{
			RuntimeMethodInformation result;
			if (methodBase is ConstructorInfo)
				result = new RuntimeContructorInformation();
			else
				result = new RuntimeMethodInformation();

			// Constructors are recorded as static, since calling one needs no existing instance; a
			// constructor therefore gives StaticMethod true even though its IsStatic is false.
			result.StaticMethod = methodBase.IsStatic || methodBase.IsConstructor;
			result.MethodSignature = methodBase.ToString();
			result.ContainingType = RuntimeTypeInformation.FromType(methodBase.DeclaringType);
			// Presetting the cache lets CreateMethod return this member without a reflection
			// lookup.
			result._methodInfo = methodBase;
			result._name = methodBase.Name;

			return result;
		}

		/// <summary>
		/// Builds a fresh step around a clone of this method; currentType defaults to
		/// ContainingType when null and is the type whose public fields and properties are offered.
		/// </summary>
		public ReferenceEventStep CreateStep(RuntimeTypeInformation currentType)
		{
			ReferenceEventStep retVal = new ReferenceEventStep();

			retVal.Method = Clone<RuntimeMethodInformation>();
			MethodBase method = CreateMethod();
			currentType = currentType ?? ContainingType;

			// add parameters
			foreach (ParameterInfo info in CreateMethod().GetParameters())
			{
				retVal.Parameters.Add(ReferenceEventParameter.FromParameterInfo(info));
			}

			// add beforeProperties
			// static fields and prop
			AddProperties(retVal.BeforeProperties, currentType.CreateType().GetFields(BindingFlags.Static | BindingFlags.Public));
			AddProperties(retVal.BeforeProperties, currentType.CreateType().GetProperties(BindingFlags.Static | BindingFlags.Public));

			// add afterProperties
			// static fields and prop
			AddProperties(retVal.AfterProperties, currentType.CreateType().GetFields(BindingFlags.Static | BindingFlags.Public));
			AddProperties(retVal.AfterProperties, currentType.CreateType().GetProperties(BindingFlags.Static | BindingFlags.Public));

			// A constructor's result is the new object, modelled as a return parameter of the
			// declaring type; a method gets one only when its return type is not void.
			if (method is ConstructorInfo)
			{
				// add output parameter
				retVal.Parameters.Add(ReferenceEventReturnParameter.FromType(method.DeclaringType));
			}
			else if (method is MethodInfo)
			{
				// instanceProperties
				// only on non-static methods
				if (!method.IsStatic)
				{
					// instance fields and prop
					AddProperties(retVal.BeforeProperties, currentType.CreateType().GetFields(BindingFlags.Instance | BindingFlags.Public));
					AddProperties(retVal.BeforeProperties, currentType.CreateType().GetProperties(BindingFlags.Instance | BindingFlags.Public));
				}

				MethodInfo methodInfo = method as MethodInfo;
				if (methodInfo.ReturnType != typeof(void)) // not void
					retVal.Parameters.Add(ReferenceEventReturnParameter.FromType(methodInfo.ReturnType));
			}

			// add afterProperties
			AddProperties(retVal.AfterProperties, currentType.CreateType().GetFields(BindingFlags.Instance | BindingFlags.Public));
			AddProperties(retVal.AfterProperties, currentType.CreateType().GetProperties(BindingFlags.Instance | BindingFlags.Public));

			return retVal;
		}

		/// <summary>
		/// Both overloads skip members whose type is Delegate or derives from it, so delegate-typed
		/// fields and properties are never offered.
		/// </summary>
		private void AddProperties(ReferenceEventPropertyCollection target, FieldInfo[] fieldInfo)
		{
			foreach (FieldInfo info in fieldInfo.Where(x => TypeFilter(x.FieldType)))
			{
				target.Add(ReferenceEventProperty.FromFieldInfo(info));
			}
		}

		private void AddProperties(ReferenceEventPropertyCollection target, PropertyInfo[] propertyInfo)
		{
			foreach (PropertyInfo info in propertyInfo.Where(x => TypeFilter(x.PropertyType)))
			{
				target.Add(ReferenceEventProperty.FromPropertyInfo(info));
			}
		}

		private static bool TypeFilter(Type type)
		{
			// IsSubclassOf excludes the type itself, hence the separate equality check against
			// Delegate.
			return !type.IsSubclassOf(typeof(Delegate)) && type != typeof(Delegate);
		}

		#endregion

		#region PersistableObject

		protected override IEnumerable ContainedList
		{
			get { return _containedList; }
		}

		/// <summary>
		/// The containing type is deep-cloned so the copy can be disposed independently; the cached
		/// MethodBase is not carried over, so the clone resolves it again on its first
		/// CreateMethod.
		/// </summary>
		public override T Clone<T>()
		{
			RuntimeMethodInformation retVal = base.Clone<RuntimeMethodInformation>();

			if (_containingType != null)
				retVal.ContainingType = _containingType.Clone<RuntimeTypeInformation>();
			retVal.MethodSignature = _methodSignature;
			retVal.StaticMethod = _staticMethod;
			retVal.Name = _name;

			return retVal as T;
		}

		protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnSave(content);

			if (_containingType != null)
				content.SetProperty("ContainingType", ContainingType);
			if (!String.IsNullOrEmpty(_methodSignature))
				content.SetProperty("MethodSignature", _methodSignature);
			if (!String.IsNullOrEmpty(_name))
				content.SetProperty("Name", _name);
			// StaticMethod is always written, while an empty signature or name and a null type are
			// left out and keep their defaults on load.
			content.SetProperty("StaticMethod", _staticMethod);
		}

		protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnLoad(content);

			if (content.HasProperty("ContainingType"))
				ContainingType = content.GetPropertyAsPersistableObject("ContainingType") as RuntimeTypeInformation;
			if (content.HasProperty("MethodSignature"))
				MethodSignature = content.GetPropertyAsString("MethodSignature");
			if (content.HasProperty("StaticMethod"))
				StaticMethod = content.GetPropertyAsBoolean("StaticMethod");
			if (content.HasProperty("Name"))
				Name = content.GetPropertyAsString("Name");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_containingType != null)
				{
					_containingType.Dispose();
					_containingType = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region XmlGeneration

		/// <summary>
		/// Emits one empty call element; "on" tells constructors apart by the
		/// RuntimeContructorInformation subtype, and "name" carries the full signature rather than
		/// Name.
		/// </summary>
		internal void Write(XmlGenerationContext ctx)
		{
			ctx.Writer.WriteStartElement("call", ReferenceEvent.NamespaceUri);
			ctx.Writer.WriteAttributeString("on", this is RuntimeContructorInformation ? "constructor" : "method");
			ctx.Writer.WriteAttributeString("static", XmlConvert.ToString(StaticMethod));
			ctx.Writer.WriteAttributeString("type", ContainingType.ToString());
			ctx.Writer.WriteAttributeString("name", MethodSignature);
			ctx.Writer.WriteEndElement(); // call
		}

		#endregion
	}
}

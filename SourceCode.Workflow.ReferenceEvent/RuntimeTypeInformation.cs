/*
 * Describes a .NET type in persistable form: an assembly-qualified name, which for generics is
 * that of the open definition, plus generic argument descriptions nested as child objects.
 * CreateType turns the description back into a Type, closes generics over the resolved arguments
 * and caches the result. When the name cannot be loaded directly, it asks ResolveAssembly
 * handlers, then the assemblies already loaded, then the references of the owning Process.
 * FromType goes the other way, and the persistence members save, load, clone and dispose the
 * nested arguments together with their parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using System.Collections;
using System.Reflection;
using System.IO;

namespace SourceCode.Workflow.ReferenceEvent
{
	public class RuntimeTypeInformation : PersistableContainerObject
	{
		#region static resolving
		/// <summary>
		/// Static, so handlers apply to every instance; with several handlers attached, only the
		/// assembly returned by the last one is used.
		/// </summary>
		public static event ResolveEventHandler ResolveAssembly;
		#endregion

		#region fields
		private string _assemblyQualifiedTypeName;
		private RuntimeTypeInformationCollection _genericArguments;
		private string _name;
		#endregion

		#region properties

		public string AssemblyQualifiedTypeName
		{
			get { return _assemblyQualifiedTypeName; }
			set { OnNotifyPropertyChanged<string>("AssemblyQualifiedTypeName", ref _assemblyQualifiedTypeName, value); }
		}

		public RuntimeTypeInformationCollection GenericArguments
		{
			get
			{
				// Created on first read with this instance as parent, so OnLoad, Clone and
				// FromType can add arguments without a null check.
				if (_genericArguments == null)
					GenericArguments = new RuntimeTypeInformationCollection(this);

				return _genericArguments;
			}
			set { OnNotifyPropertyChanged<RuntimeTypeInformationCollection>("GenericArguments", ref _genericArguments, value); }
		}

		public string Name
		{
			get { return _name; }
			set { OnNotifyPropertyChanged<string>("Name", ref _name, value); }
		}

		public bool IsArray
		{
			get
			{
				if (_name == null)
					return false;
				// Relies on the short Name; e.g. "Byte[]" gives true and "Byte" gives false.
				return _name.EndsWith("[]");
			}
		}
		#endregion

		#region ctor
		public RuntimeTypeInformation()
		{ }
		#endregion

		#region methods

		/// <summary>
		/// Resolved type cache; FromType presets it, while Clone does not copy it, so a clone
		/// resolves the name again.
		/// </summary>
		Type _type;
		public Type CreateType()
		{
			if (_type != null)
				return _type;

			Type retVal;

			try
			{
				// The throwing overload sends every failure, including a missing assembly, to the
				// fallback below.
				retVal = Type.GetType(AssemblyQualifiedTypeName, true);
			}
			catch
			{
				// The text after the first comma is taken as the assembly name and the text before
				// it as the type name; e.g. "Ns.Foo, MyLib" gives assembly "MyLib" and type
				// "Ns.Foo". The loaded-assembly and reference searches compare it with FullName.
				string asmName = AssemblyQualifiedTypeName.Substring(AssemblyQualifiedTypeName.IndexOf(",") + 1).Trim();

				ResolveEventHandler ev = ResolveAssembly;
				Assembly asm = null;
				if (ev != null)
					asm = ev(this, new ResolveEventArgs(asmName));

				if (asm == null)
					asm = TryResolveAssembly(asmName);

				if (asm == null)
					return null;

				// assembly resolved - attempt to create the type
				retVal = asm.GetType(AssemblyQualifiedTypeName.Substring(0, AssemblyQualifiedTypeName.IndexOf(",")).Trim());
				if (retVal == null)
					return null;
				
			}

			// Arguments are resolved recursively; if any one of them cannot be resolved, the whole
			// result is null.
			if (_genericArguments != null && _genericArguments.Count > 0)
			{
				Type[] genericArgs = _genericArguments.Cast<RuntimeTypeInformation>().Select(x => x.CreateType()).ToArray();
				foreach (Type type in genericArgs)
				{
					// if not all generic arguments could be created, return null
					if (type == null)
						return null;
				}

				retVal = retVal.MakeGenericType(genericArgs);
			}

			// Only a successful result is cached; every null return leaves _type unset, so a later
			// call tries again.
			return _type = retVal;
		}

		/// <summary>
		/// Tries loaded assemblies by exact FullName first, then climbs the Container chain until
		/// it reaches a Process and searches that process's references; returns null when neither
		/// succeeds.
		/// </summary>
		private Assembly TryResolveAssembly(string asmName)
		{
			// find in current domain before going for process references
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm.FullName == asmName)
					return asm;
			}

			PersistableObject obj = this;

			Process proc = obj as Process;
			while (obj != null && proc == null)
			{
				// walk up the containers to find the owning process
				obj = obj.Container;
				proc = obj as Process;
			}

			if (proc != null)
				return TryResolveAssembly(proc, asmName);

			return null;
		}

		/// <summary>
		/// Attempts to resolve an assembly interactively (usually at design time)
		/// </summary>
		/// <remarks>This method requires the workflow process to be associated with a project to succeed</remarks>
		/// <param name="assemblyName">The name of the assembly to resolve</param>
		/// <param name="proc">The process in which to attempt to find the reference</param>
		/// <returns>The resolved assembly or null</returns>
		public static Assembly TryResolveAssembly(Process proc, string assemblyName)
		{	
			// Only references whose FullName equals the requested name are tried; an assembly
			// reference that fails to load is skipped so that a later matching reference can still
			// be tried.
			foreach (SourceCode.ProjectSystem.Reference reference in proc.References)
			{
				SourceCode.ProjectSystem.AssemblyReference assemRef = reference as SourceCode.ProjectSystem.AssemblyReference;
				if (assemRef != null && assemRef.FullName == assemblyName)
				{
					Assembly asm = TryLoadReference(reference);
					if (asm == null)
						continue; // this might be a project reference that has not been built yet

					return asm;
				}
				else
				{
					SourceCode.ProjectSystem.ProjectReference projRef = reference as SourceCode.ProjectSystem.ProjectReference;
					if (projRef != null && projRef.FullName == assemblyName)
					{
						Assembly asm = TryLoadReference(reference);
						if (asm != null)
							return asm;
					}
				}
				
			}

			return null;
		}

		/// <summary>
		/// For either reference kind, looks for an already loaded assembly with the same full name,
		/// then tries Assembly.Load by full name, then loads from the reference path if that file
		/// exists. Every exception is swallowed and ends in null.
		/// </summary>
		public static Assembly TryLoadReference(SourceCode.ProjectSystem.Reference reference)
		{
			try
			{
				SourceCode.ProjectSystem.AssemblyReference assemRef = reference as SourceCode.ProjectSystem.AssemblyReference;
				if (assemRef != null)
				{
					// check if it has been loaded already
					foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
					{
						if (asm.FullName == assemRef.FullName)
							return asm;
					}

					// consult the GAC
					try
					{
						return Assembly.Load(assemRef.FullName);
					}
					catch
					{
						// could not load it from the GAC
					}

					// check if the reference hint path exists
					if (File.Exists(reference.Path))
						return Assembly.LoadFrom(reference.Path);
				}

				SourceCode.ProjectSystem.ProjectReference projRef = reference as SourceCode.ProjectSystem.ProjectReference;
				if (projRef != null)
				{
					// check if it has been loaded already
					foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
					{
						if (asm.FullName == projRef.FullName)
							return asm;
					}

					// consult the GAC
					try
					{
						return Assembly.Load(projRef.FullName);
					}
					catch
					{
						// could not load it from the GAC
					}

					// check if the reference hint path exists
					if (File.Exists(reference.Path))
						return Assembly.LoadFrom(reference.Path);
				}

				// should not be any other types of references
			}
			catch
			{ }

			return null;
		}
		#endregion

		#region static methods
		public static RuntimeTypeInformation FromType(Type type)
		{
			RuntimeTypeInformation retVal = new RuntimeTypeInformation();
			retVal._type = type;
			retVal.Name = type.Name;

			// A generic type is stored as its open definition plus one recursively built argument
			// per type argument; e.g. List<int> becomes the List`1 definition with one Int32
			// argument, which CreateType later closes with MakeGenericType.
			if (type.IsGenericType)
			{
				retVal.AssemblyQualifiedTypeName = type.GetGenericTypeDefinition().AssemblyQualifiedName;
				foreach (Type arg in type.GetGenericArguments())
				{
					retVal.GenericArguments.Add(FromType(arg));
				}
			}
			else
			{
				retVal.AssemblyQualifiedTypeName = type.AssemblyQualifiedName;
			}

			return retVal;
		}


		#endregion

		#region persistableobject things
		protected override IEnumerable ContainedList
		{
			get
			{
				// Only an instance nested as a generic argument has a containing list, its
				// parent's GenericArguments.
				RuntimeTypeInformation ti = base.Container as RuntimeTypeInformation;
				if (ti != null)
					return ti.GenericArguments;

				return null;
			}
		}

		public override T Clone<T>()
		{
			RuntimeTypeInformation retVal = base.Clone<RuntimeTypeInformation>();

			retVal.AssemblyQualifiedTypeName = _assemblyQualifiedTypeName;
			retVal.Name = _name;
			// Arguments are cloned one by one so the copy owns its own children.
			if (_genericArguments != null)
			{
				foreach (RuntimeTypeInformation info in _genericArguments)
				{
					retVal.GenericArguments.Add(info.Clone<RuntimeTypeInformation>());
				}
			}

			return retVal as T;
		}

		protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnSave(content);

			if (!String.IsNullOrEmpty(_assemblyQualifiedTypeName))
				content.SetProperty("AssemblyQualifiedTypeName", this.AssemblyQualifiedTypeName);

			// An empty argument list is not saved, and OnLoad then leaves the collection
			// untouched.
			if (_genericArguments != null && _genericArguments.Count > 0)
				content.SetListProperty("GenericArguments", this.GenericArguments);

			if (!String.IsNullOrEmpty(_name))
				content.SetProperty("Name", _name);
		}

		protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnLoad(content);

			if (content.HasProperty("AssemblyQualifiedTypeName"))
				AssemblyQualifiedTypeName = content.GetPropertyAsString("AssemblyQualifiedTypeName");

			if (content.HasProperty("GenericArguments"))
				content.GetListProperty("GenericArguments", GenericArguments);

			if (content.HasProperty("Name"))
				Name = content.GetPropertyAsString("Name");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_genericArguments != null)
				{
					_genericArguments.Dispose();
					_genericArguments = null;
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// A non-generic type returns the stored name unchanged; a generic one appends the argument
		/// count and each argument's own ToString in brackets, e.g. stored name X with arguments A
		/// and B gives "X`2[[A],[B]]".
		/// </summary>
		public override string ToString()
		{
			if (_genericArguments == null || _genericArguments.Count == 0)
				return _assemblyQualifiedTypeName;

			StringBuilder builder = new StringBuilder();
			builder.Append(_assemblyQualifiedTypeName);
			builder.AppendFormat("`{0}[", _genericArguments.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// The flag is true once an item has been written, so commas go only between items.
			bool itemWritten = false;
			foreach (var arg in _genericArguments)
			{
				if (itemWritten)
					builder.Append(",");
				itemWritten = true;

				builder.Append("[");
				builder.Append(arg.ToString());
				builder.Append("]");
			}
			builder.Append("]");

			return builder.ToString();
		}

		public bool IsPrimitiveType()
		{
			// Matching uses Name only, so the namespace is not checked; the list also counts
			// DateTime, Decimal, String and Byte[] as primitive.
			switch (Name)
			{
			case "Boolean":
			case "Byte":
			case "Char":
			case "DateTime":
			case "Decimal":
			case "Double":
			case "Int16":
			case "Int32":
			case "Int64":
			case "SByte":
			case "Single":
			case "String":
			case "UInt16":
			case "UInt32":
			case "UInt64":
			case "Byte[]":
				return true;
			}

			return false;
		}		
	}
}

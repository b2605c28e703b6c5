using System;
using System.Diagnostics.CodeAnalysis;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
	/// <summary>
	/// This is a generic fields class for all CRM server events
	/// </summary>
	public class CrmFields : SourceCode.Framework.PersistableContainerObject
	{
		/// <summary>
		/// Created on first access through SolriVos. It stays null until that property is read.
		/// </summary>
		private SourceCode.Framework.PersistableObjectDictionary<SolriVo> _solriVos;

		/// <summary>
		/// Initializes a new instance of the <see cref="CrmFields"/> class.
		/// </summary>
		public CrmFields()
		{
		}

		/// <summary>
		/// Gets the K2 fields.
		/// </summary>
		/// <value>The K2 fields.</value>
		public SourceCode.Framework.PersistableObjectDictionary<SolriVo> SolriVos
		{
			get
			{
				if (_solriVos == null)
					_solriVos = new SourceCode.Framework.PersistableObjectDictionary<SolriVo>();

				return _solriVos;
			}
		}

		#region PersistableObject members

		protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnSave(content);
			// The raw field is written, so a dictionary that was never accessed is passed as null.
			content.SetListProperty("SolriVos", _solriVos);
		}

		protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
		{
			base.OnLoad(content);
			// Loads into the getter's dictionary, which creates it if needed, using the
			// dictionary's instance handler for each item.
			content.GetListOfNonPublicPersitableObject("SolriVos", SolriVos, SourceCode.Framework.PersistableObjectDictionary<SolriVo>.GetInstanceHandler);
		}
		#endregion

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		override protected void Dispose(bool disposing)
		{
			if (disposing)
				if (_solriVos != null)
					_solriVos.Dispose();

			_solriVos = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Override if the inheriting type is a container.
		/// </summary>
		override protected System.Collections.IEnumerable ContainedList
		{
			// Any code that enumerates this container's contained list gets an exception.
			get { throw new Exception("The method or operation is not implemented."); }
		}
	}
}

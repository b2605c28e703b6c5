using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ItemReference
{
	public class AttributeDictionary : PersistableObjectDictionary<SolriVo>
	{
		private const string _otherPropertyName = "Other";
		private const string AttributesPropertyName = "Attributes";

		/// <summary>
		/// This passes straight to the base class and adds a public overload that is typed to
		/// SolriVo arrays.
		/// </summary>
		public void CopyTo(SolriVo[] fields, int index)
		{
			base.CopyTo(fields, index);
		}

		public void Load(ISerializationInfo content)
		{
			// When the property is absent, the dictionary keeps whatever entries it already has.
			if (content.HasProperty(AttributesPropertyName))
			{
				content.GetListOfNonPublicPersitableObject(AttributesPropertyName, this, GetInstanceHandler);
			}
		}

		public void Save(ISerializationInfo content)
		{
			// An empty dictionary writes nothing, so after a reload it is absent and Load leaves
			// the entries untouched.
			content.SetListPropertyIfNotEmpty(AttributesPropertyName, this);
		}
	}
}

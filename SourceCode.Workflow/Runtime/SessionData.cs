/*
 * Per-session bag of named objects kept in a dictionary.
 */
using System;
using System.Collections.Generic;

namespace SourceCode.Workflow.Runtime {
	public class SessionData {
		private Dictionary<string, object> m_Items;
		public SessionData()
			 : base() {
			m_Items = new Dictionary<string, object>();
		}

		#region Indexers
		/// <summary>
		/// A missing name reads as null rather than throwing, so null means absent or a stored
		/// null; setting overwrites any entry, and a null name throws.
		/// </summary>
		public object this[String Name] {
			get {
				object foundObject = null;
				if (m_Items.TryGetValue(Name, out foundObject)) {
					return foundObject;
				} else {
					return null;
				}
			}
			set {
				m_Items[Name] = value;
			}
		}

		#endregion
	}
}

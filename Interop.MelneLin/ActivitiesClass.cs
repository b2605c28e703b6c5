/*
 * Wraps the activity list of one authoring process as a collection of Activity objects, reading
 * and changing that process directly. Item and Add keep one ActivityClass per authoring activity
 * in a cache keyed by the authoring object, so a lookup by name and a lookup by position of the
 * same activity return the same wrapper. Remove drops the cache entry together with the activity.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

#endregion

namespace MelneLin
{
	/// <summary>
	/// Marks Item as the type's default member for late-bound callers.
	/// </summary>
	[DefaultMember("Item")]
	public class ActivitiesClass : Activities, IActivities
	{	
		private SourceCode.Workflow.Authoring.Process _authoringProcess;
		/// <summary>
		/// Keyed by authoring activity. It is internal so that ActivityClass.Process can register
		/// an existing wrapper here instead of having a second one made.
		/// </summary>
		internal Hashtable _objectCache;
		
		internal ActivitiesClass(SourceCode.Workflow.Authoring.Process authoringProcess)
		{
			_objectCache = new Hashtable();
			_authoringProcess = authoringProcess;
		}

		/// <summary>
		/// Only a boxed string or int is accepted. A long such as 3L or a short fails both type
		/// tests and throws IndexOutOfRangeException. A lookup that finds nothing returns null and
		/// caches nothing.
		/// </summary>
		public virtual Activity Item(object Index)
		{
			SourceCode.Workflow.Authoring.Activity authoringActivity = null;

			if (Index is String)
				authoringActivity = _authoringProcess.Activities[(String)Index];
			else if (Index is int)
				authoringActivity = _authoringProcess.Activities[(int)Index];
			else
				throw new System.IndexOutOfRangeException();

			if (authoringActivity == null)
				return null;

			if (!_objectCache.ContainsKey(authoringActivity))
				_objectCache[authoringActivity] = new ActivityClass(authoringActivity);

			return (Activity)_objectCache[authoringActivity];
		}

		public virtual Activity Add(string Name, int X, int Y)
		{
			SourceCode.Workflow.Design.Interop.InteropActivity authoringActivity = new SourceCode.Workflow.Design.Interop.InteropActivity();
			// The activity is added before the wrapper sets Top and Left, since those setters
			// reach the layout data through the activity's Process and do nothing while it has
			// none.
			_authoringProcess.Activities.Add(authoringActivity);
			authoringActivity.Name = Name;
			Activity activity = new ActivityClass(authoringActivity);
			activity.Top = Y;
			activity.Left = X;
			// The indexer overwrites any existing entry for this key rather than throwing. Y goes
			// to Top and X to Left.
			_objectCache[authoringActivity] = activity;
			return (Activity)_objectCache[authoringActivity];            
		}

		public virtual void Remove(object Index)
		{
			SourceCode.Workflow.Authoring.Activity authoringActivity = null;

			if (Index is String)
				authoringActivity = _authoringProcess.Activities[(String)Index];
			else if (Index is int)
				authoringActivity = _authoringProcess.Activities[(int)Index];
			else
				throw new System.IndexOutOfRangeException();

			if (authoringActivity != null)
			{
				_objectCache.Remove(authoringActivity);
				_authoringProcess.Activities.Remove(authoringActivity);
			}
		}

		public virtual int Count
		{
			get
			{
				// Counted on the authoring process, so activities that were never wrapped are
				// included. Assignments are ignored.
				return _authoringProcess.Activities.Count;
			}
			set
			{
			}
		}
	}
}

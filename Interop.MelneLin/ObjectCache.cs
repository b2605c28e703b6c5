/*
 * Shares one static Hashtable of objects across callers; Clear empties it.
 */
using System.Collections;

namespace MelneLin
{
	class ObjectCache
	{
		public static Hashtable Objects = new Hashtable();

		public static void Clear()
		{
			Objects.Clear();
		}
	}
}

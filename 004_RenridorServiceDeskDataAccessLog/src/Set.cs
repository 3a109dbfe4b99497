using System.Collections;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// A set of keys (the values are not used); the difference of two sets holds the keys
	/// of the first that the second lacks.
	/// </summary>
	public class Set : Hashtable
	{
		public static Set operator -(Set first, Set second)
		{
			Set difference = new Set();
			foreach (object key in first.Keys)
			{
				if (!second.ContainsKey(key))
				{
					difference.Add(key, first[key]);
				}
			}
			return difference;
		}
	}
}

/*
 * Keeps two independent lists of byte-array key/value pairs. b(key, value) and a(key) use the
 * first list; a(key, value) and b(key) use the second.
 */
using System;

namespace nsoftware.core
{
  internal class ipw61bs
  {
    private j2cs.ipw61e firstKeys = new j2cs.ipw61e();

    private j2cs.ipw61e firstValues = new j2cs.ipw61e();

    private j2cs.ipw61e secondKeys = new j2cs.ipw61e();

    private j2cs.ipw61e secondValues = new j2cs.ipw61e();

    /// <summary>
    /// Scans the parallel lists in index order and returns the value at the lowest index whose key
    /// satisfies ipw61ap.a. With duplicate keys the lowest index wins, and the result is null when
    /// nothing matches.
    /// </summary>
    private static byte[] Find(byte[] key, j2cs.ipw61e keys, j2cs.ipw61e values)
		{
			Int32 index;
      byte[] result = null;
			for(index = 0; index < keys.c(); index++)
			{
				if(ipw61ap.a(key, (byte[]) keys.b(index)))
				{
					result = (byte[]) values.b(index);
          break;
				}
			}
      return result;
    }
		
		internal void b(byte[] key, byte[] value)
		{
			firstKeys.f(key);
			firstValues.f(value);
		}
		
		internal byte[] a(byte[] key)
		{
			byte[] result = Find(key, firstKeys, firstValues);
			return result;
		}
		
		internal void a(byte[] key, byte[] value)
		{
			secondKeys.f(key);
			secondValues.f(value);
		}
		
		internal byte[] b(byte[] key)
		{
			byte[] result = Find(key, secondKeys, secondValues);
			return result;
		}
  }
}

// Stand-ins for nsoftware.core.j2cs.ipw61q (missing: notify and wait on a lock object, called
// while holding it) and nsoftware.core.j2cs.ipw61c (missing: the clock in milliseconds and array
// copy).
using System;
using System.Threading;

namespace nsoftware.core.j2cs
{
	internal sealed class ipw61q
	{
		internal static void a(object lockObject)
		{
			Monitor.PulseAll(lockObject);
		}

		internal static void a(object lockObject, int milliseconds)
		{
			Monitor.Wait(lockObject, milliseconds);
		}
	}

	internal sealed class ipw61c
	{
		// The clock counts from 1970 (the SNMP core makes its engine time of it).
		private static readonly long Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

		internal static long a()
		{
			return (DateTime.UtcNow.Ticks - Epoch) / TimeSpan.TicksPerMillisecond;
		}

		internal static void a(Array source, int sourceIndex, Array target, int targetIndex, int length)
		{
			Array.Copy(source, sourceIndex, target, targetIndex, length);
		}
	}
}

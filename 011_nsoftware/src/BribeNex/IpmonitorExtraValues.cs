/*
 * License provider named on Ipmonitor. At run time it builds an ipw61et from the saved key, or
 * from a core-supplied one when there is no entry assembly. Otherwise it asks the core for a key
 * to save into the context and returns an ipw61et built from null.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex
{
	class IpmonitorExtraValues : LicenseProvider
	{
		
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
		{
			int status = 0;
			ipw61et license = null;
			if (context != null)
			{
				if (context.UsageMode == LicenseUsageMode.Runtime)
				{
					String key = context.GetSavedLicenseKey(type, null);
					// A missing saved key is fetched from the core only when there is no entry
					// assembly.
					if (key == null && Assembly.GetEntryAssembly() == null)
					{
						key = ipw61e5.a(60, type, ref status);
					}
					if (key != null)
					{
						// The key gets a trailing NUL character before conversion.
						license = new ipw61et(ipw61em.c(ipw61aa.a(key + '\u0000')));
					}
					ipw61e5.a(60, type, license);
					if (license != null)
					{
						return license;
					}
				}
				// Reached at design time or when no runtime license was built. A key obtained here
				// is stored with SetSavedLicenseKey.
				if (license == null)
				{
					String outKey = null;
					try
					{
						outKey = ipw61e5.a(60, type, ref status);
					}
					catch (System.Exception e)
					{
					}
					if (outKey != null)
					{
						context.SetSavedLicenseKey(type, outKey);
					}
				}
				return new ipw61et(null);
			}
			return new ipw61et(null);
		}
	}
}

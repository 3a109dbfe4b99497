/*
 * Supplies Netclock licenses through LicenseManager, as named in the LicenseProvider attribute on
 * Netclock, using 43 where the Mx provider uses 29. Design-time requests try the saved key first;
 * only when there is no entry assembly do they fall back to a key from ipw61e5.a, and a key
 * produces an ipw61et. Failing that, any fetched key is stored in the context and ipw61et(null) is
 * returned; a null context returns null.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Reflection;

namespace nsoftware.BribeNex {
  class NetclockExtraValues : LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int zzCode = 0;
      ipw61et zzLicenseImpl = null;
      if (context != null) {
        if (context.UsageMode == LicenseUsageMode.Designtime) {
          string zzLicenseKey = context.GetSavedLicenseKey(type, null);
          if (zzLicenseKey == null && Assembly.GetEntryAssembly() == null)
            zzLicenseKey = ipw61e5.a(43, type, ref zzCode); 
          if (zzLicenseKey != null) zzLicenseImpl = new ipw61et(ipw61em.c(ipw61aa.a(zzLicenseKey + "\x0000")));
          ipw61e5.a(43, type, zzLicenseImpl);
          if (zzLicenseImpl != null) 
            return zzLicenseImpl;
        }
        if (zzLicenseImpl == null) {
          String isconleg = null;
          try {
            isconleg = ipw61e5.a(43, type, ref zzCode);
          } catch (Exception iclex) { }
          if (isconleg != null)
            context.SetSavedLicenseKey(type,isconleg);
        }
        return new ipw61et(null);
      }
      return zzLicenseImpl;
    } //GetLicense
  } //NetclockExtraValues
} //namespace

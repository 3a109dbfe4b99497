/*
 * License provider named by the LicenseProvider attribute on Mx, so
 * LicenseManager.Validate(typeof(Mx), ...) arrives here. At design time, a saved key or a freshly
 * obtained one becomes an ipw61et license. Otherwise any key found is saved into the context and
 * an ipw61et built from null is returned. A null context yields null.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Reflection;

namespace nsoftware.BribeNex {
  class MxExtraValues : LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int zzCode = 0;
      ipw61et zzLicenseImpl = null;
      if (context != null) {
        if (context.UsageMode == LicenseUsageMode.Designtime) {
          string zzLicenseKey = context.GetSavedLicenseKey(type, null);
          if (zzLicenseKey == null && Assembly.GetEntryAssembly() == null)
            zzLicenseKey = ipw61e5.a(29, type, ref zzCode); 
          // A NUL character is appended to the key before conversion.
          if (zzLicenseKey != null) zzLicenseImpl = new ipw61et(ipw61em.c(ipw61aa.a(zzLicenseKey + "\x0000")));
          ipw61e5.a(29, type, zzLicenseImpl);
          if (zzLicenseImpl != null) 
            return zzLicenseImpl;
        }
        if (zzLicenseImpl == null) {
          String isconleg = null;
          try {
            isconleg = ipw61e5.a(29, type, ref zzCode);
          } catch (Exception iclex) { }
          if (isconleg != null)
            context.SetSavedLicenseKey(type,isconleg);
        }
        return new ipw61et(null);
      }
      return zzLicenseImpl;
    } //GetLicense
  } //MxExtraValues
} //namespace

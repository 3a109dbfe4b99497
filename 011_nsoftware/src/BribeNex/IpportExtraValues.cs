/*
 * Supplies licenses to Ipport through its LicenseProvider attribute. At runtime it reads the saved
 * license key, or asks ipw61e5.a for one when there is no entry assembly, and returns that key
 * wrapped in an ipw61et. Otherwise it tries to save a key into the context and returns an ipw61et
 * built from null.
 */
using System;
using System.ComponentModel;
using System.Web;
namespace nsoftware.BribeNex {

internal class IpportExtraValues: LicenseProvider
{
  public override License GetLicense(LicenseContext context, System.Type type, object instance, bool allowExceptions) {
    int _code = 0;
    nsoftware.core.ipw61et runtimeLicense = null;
    string key;

    // A null context yields null rather than a license object, so the later branches are skipped.
    if (context == null) return runtimeLicense; // empty license

    if (context.UsageMode == LicenseUsageMode.Runtime) {
      key = context.GetSavedLicenseKey(type, null);
      if (key == null && System.Reflection.Assembly.GetEntryAssembly() == null)
        key = nsoftware.core.ipw61e5.a(11, type, ref _code);
      if (key != null) runtimeLicense = new nsoftware.core.ipw61et(nsoftware.core.ipw61em.c(nsoftware.core.j2cs.ipw61aa.a(key + "\0")));
      nsoftware.core.ipw61e5.a(11, type, runtimeLicense);
      if (runtimeLicense != null) return runtimeLicense;
    }

    if (runtimeLicense == null) {
      string versionInfo = null;
      try {
        versionInfo = nsoftware.core.ipw61e5.a(11, type, ref _code);
      } catch (Exception e) {}
      if (versionInfo != null) context.SetSavedLicenseKey(type, versionInfo);
    }
    return new nsoftware.core.ipw61et(null); // empty design license
  }

} // IpportExtraValues
} // namespace

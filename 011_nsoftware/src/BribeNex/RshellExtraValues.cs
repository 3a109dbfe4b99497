/*
 * Licence provider named in Rshell's LicenseProvider attribute. At runtime it builds an ipw61et
 * from a saved or looked-up key, reports it to ipw61e5.a and returns it. Failing that, it tries to
 * save a key into the context and returns an ipw61et holding null.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {
  /// <summary>
  /// Adds properties and values to the License.LicensedProperties collection.
  /// </summary>
  class RshellExtraValues : LicenseProvider {

    public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int retcode = 0;
      ipw61et keyLic = null;
      if(context == null) {
        return keyLic;
      }
      if(context.UsageMode == LicenseUsageMode.Runtime) {
        string key = context.GetSavedLicenseKey(type, null);
        // ipw61e5.a is asked for a key only when none was saved and there is no entry assembly.
        if(key == null && Assembly.GetEntryAssembly() == null) {
          key = ipw61e5.a(21, type, ref retcode);
        }
        if (key != null) {
          keyLic = new ipw61et(ipw61em.c(ipw61aa.a(key + '\0')));
        }
        ipw61e5.a(21, type, keyLic);
        if(keyLic != null) {
          return keyLic;
        }
      }
      if(keyLic == null) {
        String value = null;
        try {
          value = ipw61e5.a(21, type, ref retcode);
        }
        catch(Exception) {}
        if (value != null) {
          context.SetSavedLicenseKey(type, value);
        }
      }
      return new ipw61et(null);
    }
  }
}

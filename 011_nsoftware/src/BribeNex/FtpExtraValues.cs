/*
 * Supplies component licenses. In runtime mode it reads the saved key from the context, or
 * computes one when there is no entry assembly, and returns it wrapped in an ipw61et. Otherwise it
 * computes a key, saves any non-null result, and returns an ipw61et built from null.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Windows.Forms;
using System.Drawing.Design;

namespace nsoftware.BribeNex {
  internal class FtpExtraValues : LicenseProvider {

    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int li = 0;
      ipw61et k = null;

      if (context != null) {
        if (context.UsageMode == LicenseUsageMode.Runtime) {
          string key = context.GetSavedLicenseKey(type, null);
          if (key == null && Assembly.GetEntryAssembly() == null) {
            key = ipw61e5.a(17, type, ref li);
          }
          if (key != null) {
            // A NUL character is appended to the key before conversion.
            k = new ipw61et(ipw61em.c(ipw61aa.a(key + '\0')));
          }
          ipw61e5.a(17, type, k);
          if (k != null) {
            return k;
          }
        }
        if (k == null) {
          string s = null;
          try {
            s = ipw61e5.a(17, type, ref li);
          } catch (Exception) {
          }
          if (s != null) {
            context.SetSavedLicenseKey(type, s);
          }
        }
      }
      return new ipw61et(null);
    }
  }
}

/*
 * Licensing and design-time support for Syslog, keyed by 62, the same number the Syslog
 * constructor passes to ipw61e5. The LicenseProvider returns a license built from a saved key, or
 * from an ipw61e5 key when there is no entry assembly. Otherwise it saves a design key if one is
 * found and returns an ipw61et built from null. The About editor shows an ipw61dj form.
 */
namespace nsoftware.BribeNex {
using System;
using System.Web.UI;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Design;//UITypeEditor
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

internal class SyslogExtraValues : LicenseProvider {
  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int runmode = 0;
    ipw61et license = null;

    // A null context yields null instead of a license object.
    if (context == null) {
      return license;
    }

    if (context.UsageMode == LicenseUsageMode.Runtime) {
      String k = context.GetSavedLicenseKey(type, null);

      // There is no saved key and no entry assembly, as in ASP.NET hosting, so ipw61e5 supplies
      // the key.
      if (k == null && Assembly.GetEntryAssembly() == null) {
        k = ipw61e5.a(62, type, ref runmode);
      }

      // create a license object if we have a key from either of the above scenarios
      if (k != null) {
        license = new ipw61et(ipw61em.c(ipw61aa.a(k + '\0')));
      }

      // Reports the outcome to ipw61e5, whether the license is null or not.
      ipw61e5.a(62, type, license);

      if (license != null) return license;
    }

    if (license == null) {
      String designkey = null;
      try {
        designkey = ipw61e5.a(62, type, ref runmode);
      } catch {
      }
      // A design key is saved only if the lookup succeeds; exceptions from the lookup are ignored.
      if (designkey != null) context.SetSavedLicenseKey(type, designkey);
    }
    // A non-null return lets LicenseManager.Validate succeed even when no key was found.
    return new ipw61et(null);
  }
}

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class AboutSyslogTypeEditor : UITypeEditor {
  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
    int runmode = 0;
    String showAbout = null;
    try {
      showAbout = ipw61e5.a(62, null, ref runmode, ref showAbout, false);
    } catch {
    }

    // A nonzero runmode overrides the text given to the dialog.
    if(runmode != 0) {
      showAbout = ipw61e5.a(runmode);
    }

		System.Windows.Forms.Form frmInfo = new ipw61dj(showAbout);
    frmInfo.ShowDialog();
    // Returns "", the same value the About property always reports.
    return "";
  }

  public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
    // Modal editing is offered only for an actual instance; otherwise the base style is used.
    if(context != null && context.Instance != null) {
      return UITypeEditorEditStyle.Modal;
    }

    return base.GetEditStyle(context);
  }
}
}

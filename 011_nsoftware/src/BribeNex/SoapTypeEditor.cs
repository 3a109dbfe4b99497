/*
 * Licensing and design-time support keyed by the number 55. SoapExtraValues is a LicenseProvider:
 * at run time it builds a license from a saved key, or from a key fetched through ipw61e5 when
 * there is no entry assembly. Otherwise it tries to store a design key in the context and returns
 * an ipw61et built from null. AboutSoapTypeEditor opens a modal ipw61dj form from the property
 * grid.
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

internal class SoapExtraValues : LicenseProvider {
  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int runmode = 0;
    ipw61et license = null;

    // With no context the method returns null, so no license is created at all.
    if (context == null) {
      return license;
    }

    if (context.UsageMode == LicenseUsageMode.Runtime) {
      String k = context.GetSavedLicenseKey(type, null);

      // Assembly.GetEntryAssembly is null in hosts without a managed entry point, such as ASP.NET,
      // so in that case the key is looked up through ipw61e5 instead.
      if (k == null && Assembly.GetEntryAssembly() == null) {
        k = ipw61e5.a(55, type, ref runmode);
      }

      // create a license object if we have a key from either of the above scenarios
      if (k != null) {
        // The key gets a trailing '\0' before it is converted and wrapped.
        license = new ipw61et(ipw61em.c(ipw61aa.a(k + '\0')));
      }

      // ipw61e5 is told about the result even when the license is null.
      ipw61e5.a(55, type, license);

      if (license != null) return license;
    }

    if (license == null) {
      String designkey = null;
      try {
        designkey = ipw61e5.a(55, type, ref runmode);
      } catch {
      }
      if (designkey != null) context.SetSavedLicenseKey(type, designkey);
    }
    // Returns a non-null object rather than null, so LicenseManager.Validate does not throw on
    // this path.
    return new ipw61et(null);
  }
}

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class AboutSoapTypeEditor : UITypeEditor {
  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
    int runmode = 0;
    String showAbout = null;
    try {
      showAbout = ipw61e5.a(55, null, ref runmode, ref showAbout, false);
    } catch {
    }

    // A nonzero runmode replaces whatever text the lookup returned before the form is built.
    if(runmode != 0) {
      showAbout = ipw61e5.a(runmode);
    }

		System.Windows.Forms.Form frmInfo = new ipw61dj(showAbout);
    frmInfo.ShowDialog();
    return "";
  }

  public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
    // The editor is modal only when a real component instance is being edited.
    if(context != null && context.Instance != null) {
      return UITypeEditorEditStyle.Modal;
    }

    return base.GetEditStyle(context);
  }
}
}

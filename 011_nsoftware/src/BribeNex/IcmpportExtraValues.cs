/*
 * Licenses Icmpport and backs its About property editor. GetLicense uses the same steps as the
 * other provider, passing 16, the value Icmpport's constructor also gives ipw61e5. At runtime it
 * looks for a saved key, tries ipw61e5 when none exists and there is no entry assembly, and wraps
 * a found key. Otherwise it stores a fetched key in the context. AboutIcmpportTypeEditor opens the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Web.UI;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Net.Sockets;
using System.Web;
namespace nsoftware.BribeNex {
// This class used to provide a license specifically for Icmpport.
internal class IcmpportExtraValues : LicenseProvider {

	public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
		int status = 0;
		ipw61et license = null;
		// Returns null, not an empty license, when no context is supplied.
		if (context == null) {
			return license;
		}
		if (context.UsageMode == LicenseUsageMode.Runtime) {
			String licstr = context.GetSavedLicenseKey(type, null);
			if ((licstr == null) && (Assembly.GetEntryAssembly() == null)) {
				licstr = ipw61e5.a(16, type, ref status);
			}
			if (licstr != null) {
				// The key gains a trailing NUL before ipw61em.c decodes it.
				license = new ipw61et(ipw61em.c(ipw61aa.a(licstr + '\x00')));
			}
			// Whether or not a license was built, the result is passed back to ipw61e5.
			ipw61e5.a(16, type, license);
			if (license != null) {
				return license;
			}
		}
		if (license == null) {
			String key = null;
			try {
				// Any exception is swallowed and the key stays null, so nothing is saved.
				key = ipw61e5.a(16, type, ref status);
			}
			catch (System.Exception) {
			}
			if (key != null) {
				context.SetSavedLicenseKey(type, key);
			}
		}
		// An ipw61et with null content is returned, so Validate does not fail on a null result.
		return new ipw61et(null);
	}
}
// This editor provides a custom About... popup dialog.
[ComVisible(false)]
public class AboutIcmpportTypeEditor : UITypeEditor { // 6.1
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
		int status = 0;
		String dynEbn = null;
		try {
			dynEbn = ipw61e5.a(16, null, ref status, ref dynEbn, false);
		}
		catch (System.Exception) { }
		if (status != 0) {
			dynEbn = ipw61e5.a(status);
		}
		ipw61dj cforabout = new ipw61dj(dynEbn);
		cforabout.ShowDialog();
		// The "" return goes to Icmpport.About, whose setter ignores the value.
		return "";
    } // EditValue
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
		// Without a context or an instance, GetEditStyle falls back to the base class.
		if (context != null && context.Instance != null) {
			return UITypeEditorEditStyle.Modal;
		}
		return base.GetEditStyle(context);
    }
} // AboutIcmpportTypeEditor
}

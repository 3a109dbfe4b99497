/*
 * Supplies a LicenseProvider and an About-dialog editor. At runtime GetLicense takes the key saved
 * in the LicenseContext, or falls back to ipw61e5 when there is none and no entry assembly, and
 * wraps a found key in an ipw61et. Otherwise it fetches a key from ipw61e5, saves it into the
 * context, and returns an ipw61et built from null. The editor shows an ipw61dj dialog as a modal
 * editor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Net.Sockets;
using System.Web;
namespace nsoftware.BribeNex {
// This class used to provide a license specifically for HttpExtraValues.
internal class HttpExtraValues : LicenseProvider {

	public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
		int status = 0;
		ipw61et license = null;
		// A null context yields a null license.
		if (context == null) {
			return license;
		}
		if (context.UsageMode == LicenseUsageMode.Runtime) {
			String licstr = context.GetSavedLicenseKey(type, null);
			// GetEntryAssembly is null when the process has no managed entry executable. Only then
			// is ipw61e5 asked for a key.
			if ((licstr == null) && (Assembly.GetEntryAssembly() == null)) {
				licstr = ipw61e5.a(18, type, ref status);
			}
			if (licstr != null) {
				// A NUL character is appended before the key is converted and decoded.
				license = new ipw61et(ipw61em.c(ipw61aa.a(licstr + '\x00')));
			}
			// This call runs even when license is still null.
			ipw61e5.a(18, type, license);
			if (license != null) {
				return license;
			}
		}
		// Reached at design time, or at runtime when no key was found.
		if (license == null) {
			String key = null;
			try {
				key = ipw61e5.a(18, type, ref status);
			}
			catch (System.Exception) {
			}
			if (key != null) {
				context.SetSavedLicenseKey(type, key);
			}
		}
		// The result is never null here. LicenseManager.Validate would treat a null license as a
		// failure.
		return new ipw61et(null);
	}
}
// This editor provides a custom About... popup dialog.
[ComVisible(false)]
public class AboutHttpTypeEditor : UITypeEditor { // 6.1
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
		int status = 0;
		String dynEbn = null;
		try {
			dynEbn = ipw61e5.a(18, null, ref status, ref dynEbn, false);
		}
		catch (System.Exception) { }
		// Status stays 0 unless the ipw61e5 call sets it. A nonzero status replaces the text with
		// ipw61e5.a(status).
		if (status != 0) {
			dynEbn = ipw61e5.a(status);
		}
		ipw61dj cforabout = new ipw61dj(dynEbn);
		cforabout.ShowDialog();
		return "";
    } // EditValue
    /// <summary>
    /// The editor is modal only when there is an instance being edited. Otherwise the base style
    /// applies.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
		if (context != null && context.Instance != null) {
			return UITypeEditorEditStyle.Modal;
		}
		return base.GetEditStyle(context);
    }
} // AboutHttpTypeEditor
}

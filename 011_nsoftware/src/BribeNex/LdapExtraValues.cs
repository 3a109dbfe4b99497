/*
 * A license provider and a designer editor that both pass the constant 33 to ipw61e5 helpers.
 * GetLicense first tries a saved runtime key, then asks ipw61e5.a for a key and stores it in the
 * context. The editor builds an ipw61dj dialog from a string it gets the same way.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {
	#region LdapExtraValues class
	internal class LdapExtraValues : System.ComponentModel.LicenseProvider {
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
			int providevalidLic = 0;
			ipw61et licensedBy = null;
			// A null context returns null here, not a license object wrapping null.
			if (context == null) return licensedBy;
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string rtname = context.GetSavedLicenseKey(type, null);
				// ipw61e5.a supplies the key only when the saved key is missing and there is no
				// entry assembly.
				if (rtname == null && System.Reflection.Assembly.GetEntryAssembly() == null)
					rtname = ipw61e5.a(33, type, ref providevalidLic);
				if (rtname != null)
					licensedBy = new ipw61et(ipw61em.c(ipw61aa.a(rtname + "\0")));
				ipw61e5.a(33, type, licensedBy);
				if (licensedBy != null) return licensedBy;
			}
			if (licensedBy == null) {
				string testre = null;
				try { testre = ipw61e5.a(33, type, ref providevalidLic); }
				catch (Exception ) { }
				// Storing the key in the context makes it available to GetSavedLicenseKey later.
				if (testre != null) context.SetSavedLicenseKey(type, testre);
			}
			// Both the non-runtime path and a runtime path with no key end here, so a license
			// wrapping null is returned instead of an exception.
			return new ipw61et(null);
		}
	}
	#endregion
	#region AboutLdapTypeEditor class
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class AboutLdapTypeEditor : System.Drawing.Design.UITypeEditor {
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
			int providevalidLic = 0;
			string testre = null;
			try { testre = ipw61e5.a(33, null, ref providevalidLic, ref testre, false); }
			catch (Exception ) { }
			// If the call leaves providevalidLic nonzero, testre is replaced with ipw61e5.a of
			// that number.
			if (providevalidLic != 0)
				testre = ipw61e5.a(providevalidLic);
			ipw61dj f = new ipw61dj(testre);
			f.ShowDialog();
			object rtstr = "";
			return rtstr;
		}
		/// <summary>
		/// The editor is Modal only when it is attached to a real instance; otherwise the base
		/// style applies.
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			if (context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;

			return base.GetEditStyle(context);
		}
	}
	#endregion
}

/*
 * Design-time editor for the Netclock About property. It matches the Mx editor except that it
 * passes 43 instead of 29: it gets a key string from ipw61e5.a, shows it in a modal ipw61dj
 * dialog, and returns an empty string.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <exclude />
  [ComVisible(false)]
    public class AboutNetclockTypeEditor : System.Drawing.Design.UITypeEditor {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            int zzCode = 0;
            string zzLicenseKey = null;
            try {
                zzLicenseKey = ipw61e5.a(43, null, ref zzCode, ref zzLicenseKey, false);
            }
            catch (Exception niclex) { }
            // This is checked even if the call above threw, since its catch is empty; a nonzero
            // zzCode swaps the key for ipw61e5.a(zzCode).
            if (zzCode != 0) zzLicenseKey = ipw61e5.a(zzCode);
            ipw61dj zzf = new ipw61dj(zzLicenseKey);
            zzf.ShowDialog();
            return "";
        } // EditValue

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            if(context != null && context.Instance != null) {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        } //EditStyle
  } //AboutNetclockTypeEditor
}

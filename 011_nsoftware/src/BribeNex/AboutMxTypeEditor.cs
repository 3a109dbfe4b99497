/*
 * Design-time editor for the Mx About property: it gets a key string from ipw61e5.a with 29,
 * passes it to an ipw61dj dialog shown modally, and returns an empty string.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <exclude />
  [ComVisible(false)]
    public class AboutMxTypeEditor : UITypeEditor {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            int zzCode = 0;
            string zzLicenseKey = null;
            try {
                zzLicenseKey = ipw61e5.a(29, null, ref zzCode, ref zzLicenseKey, false);
            }
            catch (Exception niclex) { }
            // This runs even when the call above threw, because the catch is empty; a nonzero
            // zzCode replaces the key with ipw61e5.a(zzCode).
            if (zzCode != 0) zzLicenseKey = ipw61e5.a(zzCode);
            ipw61dj zzf = new ipw61dj(zzLicenseKey);
            zzf.ShowDialog();
            return "";
        } // EditValue

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            // The editor is modal only when there is a component instance; otherwise it falls back
            // to the base style.
            if(context != null && context.Instance != null) {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        } //EditStyle
  } //AboutMxTypeEditor
}

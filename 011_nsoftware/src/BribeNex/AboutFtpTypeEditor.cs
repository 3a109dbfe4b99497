/*
 * Design-time property editor. GetEditStyle asks for Modal style whenever the grid has an
 * instance, so the grid shows a button that calls EditValue, which computes a string and opens a
 * dialog built from it.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace nsoftware.BribeNex {
  [ComVisible(false)]
  public class AboutFtpTypeEditor : UITypeEditor {

    public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value) {
      int li = 0;
      string lic = null;
      // Exceptions are ignored, so the dialog still opens even when the lookup fails.
      try {
        lic = ipw61e5.a(17, null, ref li, ref lic, false);
      } catch (Exception) {
      }
      if (li != 0) {
        lic = ipw61e5.a(li);
      }
      new ipw61dj(lic).ShowDialog();
      // The returned empty string becomes the edited value.
      return "";
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      if (context != null && context.Instance != null) {
        return UITypeEditorEditStyle.Modal;
      }
      return base.GetEditStyle(context);
    }
  }
}

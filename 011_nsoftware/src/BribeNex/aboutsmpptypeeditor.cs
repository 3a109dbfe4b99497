/*
 * Backs the property-grid editor for Smpp.About. EditValue fetches a text from ipw61e5.a. When
 * that call reports a nonzero code, it replaces the text with a lookup by that code. It then shows
 * the text in a modal ipw61dj dialog. The edited value always comes back as an empty string.
 */
using System;

using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using nsoftware.core;

namespace nsoftware.BribeNex {

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public class AboutSmppTypeEditor : UITypeEditor {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      int rtint = 0;
      string rts = null;
      try {
        rts = ipw61e5.a(71, null, ref rtint, ref rts, false);
      } catch (Exception _ex) {
      }
 
      if (rtint != 0) rts = ipw61e5.a(rtint);
      ipw61dj dlg = new ipw61dj(rts);
      dlg.ShowDialog();
      return "";
    }
    
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
        if (context != null && context.Instance != null)
            return UITypeEditorEditStyle.Modal;
        return base.GetEditStyle(context);
    }
  }
  
}

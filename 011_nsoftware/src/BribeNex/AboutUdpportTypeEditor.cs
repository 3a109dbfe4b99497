/*
 * Property-grid editor for the About property: opening it asks ipw61e5.a for licInfo text and
 * shows it in a modal ipw61dj dialog.
 */
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using System.Security;
using System.Security.Permissions;


using nsoftware.core;

namespace nsoftware.BribeNex {
  [ComVisible(false)]
  public class AboutUdpportTypeEditor : System.Drawing.Design.UITypeEditor {
 
    public override Object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, Object value)
    {
      int errorCode = 0;
      string licInfo = null;
      try {
        licInfo = ipw61e5.a(13, null, ref errorCode, ref licInfo, false);
      }
      catch (Exception) {}
      // Exceptions from the call above are swallowed, so a nonzero errorCode swaps the text for
      // what ipw61e5.a returns for that code.
      if (errorCode != 0) {
        licInfo = ipw61e5.a( errorCode );
      }
      new ipw61dj(licInfo).ShowDialog();
      // The empty string matches what the About getter always returns.
      return "";
    }

    public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
    {
      // Without a live instance, the base style is used, which offers no editor button.
      if (context!=null && context.Instance!=null)
        return UITypeEditorEditStyle.Modal;
      else
        return base.GetEditStyle(context);
    }
  }
}

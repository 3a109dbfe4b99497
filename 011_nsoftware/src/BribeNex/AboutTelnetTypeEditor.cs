/*
 * A design-time editor that opens a modal dialog when the property it is attached to is edited.
 * EditValue gets a key string from ipw61e5.a using code 19. If that call reports a nonzero
 * resultCode, it swaps in ipw61e5.a(resultCode) and passes the string to an ipw61dj dialog.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.core;

namespace nsoftware.BribeNex
{
  [ComVisible(false)]
  public class AboutTelnetTypeEditor : UITypeEditor
  {
    public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
    {
      int resultCode = 0;
      string savedKey = null;

      // Any exception from the lookup is swallowed, so the dialog still opens, with savedKey
      // possibly null.
      try
      {
        savedKey = ipw61e5.a(19, (Type)null, ref resultCode, ref savedKey, false);
      }
      catch (Exception)
      {
      }
      if (resultCode != 0)
      {
        savedKey = ipw61e5.a(resultCode);
      }
      new ipw61dj(savedKey).ShowDialog();
      // Returns an empty string whatever the dialog does, so no edited value comes back.
      return "";
    }
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // The dialog is modal only when there is a component instance behind the grid; otherwise the
      // base style applies.
      if ((context != null) && (context.Instance != null))
        return UITypeEditorEditStyle.Modal;

      return base.GetEditStyle(context);
    }
  }
}

/*
 * Shows an about dialog from a property grid. GetEditStyle asks for a modal editor only when the
 * context has a live instance. EditValue fills the dialog with text from ipw61e5.a, or with
 * ipw61e5.a(_code) when that call reports a nonzero code.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace nsoftware.BribeNex {



 [ComVisible(false)]
  public class AboutIpportTypeEditor: UITypeEditor
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      int	_code = 0;
      string versionInfo = null;

      try
      {
        versionInfo = nsoftware.core.ipw61e5.a(11, null, ref _code, ref versionInfo, false);
      }
      catch (Exception e)
      {
      }

      // The first call takes _code by ref, so any nonzero value left in it replaces versionInfo
      // with the text ipw61e5.a returns for that code.
      if (_code != 0)
        versionInfo = nsoftware.core.ipw61e5.a(_code);

      nsoftware.core.ipw61dj aboutDialog = new nsoftware.core.ipw61dj(versionInfo);
      aboutDialog.ShowDialog();

      // The dialog result is ignored, and the empty string matches what the About getter always
      // returns.
      return "";
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      if((context != null) && (context.Instance != null))
      {
        return UITypeEditorEditStyle.Modal;
      }
      return base.GetEditStyle(context);
    }
  }// AboutIpportTypeEditor

} // namespace

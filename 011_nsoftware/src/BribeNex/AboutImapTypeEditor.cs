#region Using directives

using nsoftware.core;
using nsoftware.core.j2cs;

using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System;

#endregion

namespace nsoftware.BribeNex {

/// <exclude/>
[ComVisible(false)]
public class AboutImapTypeEditor : System.Drawing.Design.UITypeEditor {
  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
    int ipwbrcode = 0;

    // obtain the about box text using BribeNex brcode
    string text = null;
    try
    { 
      // Exceptions are swallowed, so text may still be null here.
      text = ipw61e5.a(31, null, ref ipwbrcode, ref text, false);
    } catch(Exception) { }

    // A nonzero code replaces any text already obtained.
    if (ipwbrcode != 0) // no good? try the secondary method of getting about box text
    {
      text = ipw61e5.a(ipwbrcode);
    }

    ipw61dj dialog = new ipw61dj(text);
    dialog.ShowDialog();
    
    // The empty string becomes the property's new value after the dialog closes.
    return @"";
  }

  public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
    // Only a real instance gets the modal button; otherwise the base style applies.
    if (context != null && context.Instance != null) {
      return System.Drawing.Design.UITypeEditorEditStyle.Modal;
    }
    return base.GetEditStyle(context);
  }
  
}// Imap.AboutImapTypeEditor

} // End of namespace

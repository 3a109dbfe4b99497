/*
 * Provides run-time license handling for the component and an About dialog editor for the property
 * grid. GetLicense first tries a saved key and returns a license built from it. Otherwise it
 * fetches a key through ipw61e5.a, saves it in the context and returns a license built from null.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
namespace nsoftware.BribeNex {
    class XmlpExtraValues : LicenseProvider{
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
          int lc_retval = 0;
          ipw61et license = null;
          if (context != null)
          {
            if (context.UsageMode == LicenseUsageMode.Runtime)
            {
              string s = context.GetSavedLicenseKey(type, null);
              // With no saved key and no entry assembly, the key is requested from ipw61e5.a
              // instead.
              if (s == null && System.Reflection.Assembly.GetEntryAssembly() == null)
              {
                s = ipw61e5.a(54, type, ref lc_retval);
              }
              if (s != null)
              {
                // A trailing null character is appended to the key before the conversion calls.
                license = new ipw61et(ipw61em.c(ipw61aa.a(s + "\0")));
              }
              ipw61e5.a(54, type, license);
              if (license != null)
              {
                return license;
              }
            }
            // At run time this runs only when no license was built. At design time it always runs.
            if (license == null)
            {
              string key = null;
              try
              {
                key = ipw61e5.a(54, type, ref lc_retval);
              }
              catch (Exception) {}
              if(key != null)
              {
                context.SetSavedLicenseKey(type, key);
              }
            }
          }
          else
          {
            // A null context yields no license object at all.
            return null;
          }
        return new ipw61et(null);
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutXmlpTypeEditor : UITypeEditor{
        public override System.Object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, System.Object value){
      int lc_retval = 0;
      string s = null;
      try{
      s = ipw61e5.a(54, null, ref lc_retval, ref s, false);
      } catch (Exception) {}
      // A nonzero lc_retval replaces the dialog text with ipw61e5.a's result for that code.
      if(lc_retval != 0){
        s = ipw61e5.a(lc_retval);
      }
      ipw61dj aboutDialog = new ipw61dj(s);
      aboutDialog.ShowDialog();
      // The returned value is always an empty string, whatever value came in.
      return "";
        }
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context){
      // Modal editing is offered only when a component instance is present.
      if(context != null && context.Instance != null)
         return System.Drawing.Design.UITypeEditorEditStyle.Modal;  
      else
         return base.GetEditStyle(context);
        }
    }
}

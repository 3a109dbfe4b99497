/*
 * Supplies a license for a component type through the .NET LicenseProvider mechanism, building it
 * from a saved key at design time, or otherwise fetching a key and saving it in the license
 * context.
 */
#region Using directives

using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System;

#endregion

namespace nsoftware.BribeNex {

/// <exclude/>
internal class ImapExtraValues : LicenseProvider {

  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int ipwbrcode = 0;
		ipw61et licensedComponents = null;

		if (context != null) {
			if (context.UsageMode == LicenseUsageMode.Designtime) {
				string str61 = context.GetSavedLicenseKey(type, null);
        // A new key is requested only when none is saved and there is no entry assembly.
        if ((str61 == null) && (System.Reflection.Assembly.GetEntryAssembly() == null))
        { 
          str61 = ipw61e5.a(31, type, ref ipwbrcode);
        }
				if (str61 != null)
					licensedComponents = new ipw61et(jgetpackagelist.GetList(ipw61aa.a((str61 + "\x0")))); 
				// This runs even when no license was built.
				ipw61e5.a(31, type, licensedComponents);
				if (licensedComponents != null)
					return licensedComponents;
			}
			if (licensedComponents == null) {
        string text61 = null;
        try {
          text61 = ipw61e5.a(31, type, ref ipwbrcode);
        } catch (Exception) { }
				if (text61 != null)
					context.SetSavedLicenseKey(type, text61); 
			}
			// A non-null context that reaches here gets a license built from null; a null context
			// gets null below.
			return new ipw61et(null);
		}
		return licensedComponents;
	}
}// ImapExtraValues

} // End of namespace

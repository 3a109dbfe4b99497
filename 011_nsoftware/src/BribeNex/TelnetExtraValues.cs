/*
 * A license provider that builds licenses under code 19. At runtime it takes the key saved in the
 * license context. If there is none and there is no entry assembly, it asks ipw61e5.a for one,
 * builds an ipw61et from it, registers the result and returns it. When no license comes out, it
 * stores a key in the context and returns an ipw61et with a null argument. A null context yields
 * null.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex
{
  internal class TelnetExtraValues : LicenseProvider
  {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
    {
      int resultCode = 0;
      ipw61et embeddedLicense = null;

      if (context != null)
      {
        if (context.UsageMode == LicenseUsageMode.Runtime)
        {
          string key = context.GetSavedLicenseKey(type, null);
          // A missing entry assembly triggers this fallback lookup; with an entry assembly, a
          // missing saved key leaves key null.
          if ((key == null) && (System.Reflection.Assembly.GetEntryAssembly() == null))
          {
            key = ipw61e5.a(19, type, ref resultCode);
          }
          if (key != null)
          {
            // The key gets a trailing NUL character before it passes through ipw61aa.a and
            // ipw61em.c.
            embeddedLicense = new ipw61et(ipw61em.c(ipw61aa.a(key + "\0")));
          }
          // Runs even when embeddedLicense is null, so ipw61e5.a also hears about a failed lookup.
          ipw61e5.a(19, type, embeddedLicense);
          if (embeddedLicense != null) 
            return embeddedLicense;
        }
        // Reached at design time, or at runtime when no key was found; the key found here is saved
        // so that a later runtime context can read it back.
        if (embeddedLicense == null)
        {
          string savedKey = null;
          try
          {
            savedKey = ipw61e5.a(19, type, ref resultCode);
          }
          catch (Exception)
          {
          }
          if (savedKey != null)
          {
            context.SetSavedLicenseKey(type, savedKey);
          }
        }
        return new ipw61et(null);
      }
      return embeddedLicense;
    }
  }
}

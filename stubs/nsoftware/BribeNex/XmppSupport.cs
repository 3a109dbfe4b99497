// Stand-ins for the missing public types of the Xmpp component: its enums (no member is named by
// any caller; the values are the engine's numbers), licence provider and about-box editor. The
// licence provider finds no key and refuses, as every licence provider stand-in does.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace nsoftware.BribeNex
{
	public enum XmppBuddySubscriptions
	{
	}

	public enum XmppFirewallTypes
	{
	}

	public enum XmppMessageTypes
	{
	}

	public enum XmppPresences
	{
	}

	// The licence provider of Xmpp: there is no key, so no licence is given.
	internal class XmppExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	// The about-box editor of Xmpp's About property (design time).
	public class AboutXmppTypeEditor : UITypeEditor
	{
	}
}

// Stand-ins for the missing public support types of the Pop, Imap and Netcode components: their
// enums (only the members that callers name), Pop's exception, licence provider and about-box
// editor. PopExtraValues finds no key and refuses, as every licence provider stand-in does.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	public enum PopAuthMechanisms
	{
	}

	public enum PopFirewallTypes
	{
	}

	public enum ImapAuthMechanisms
	{
	}

	public enum ImapFirewallTypes
	{
	}

	public enum NetcodeFormats
	{
		fmtBase64 = 0,
		fmtQP = 1
	}

	[Serializable]
	public class BribeNexPopException : BribeNexException
	{
		public BribeNexPopException() : base() {}
		public BribeNexPopException(string msg) : base(msg) {}
		public BribeNexPopException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexPopException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexPopException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	// The licence provider of Pop: there is no key, so no licence is given.
	internal class PopExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	// The about-box editor of Pop's About property (design time).
	public class AboutPopTypeEditor : UITypeEditor
	{
	}
}

// Stand-ins for the missing public support types of the Smtp, Filemailer, Htmlmailer and Nntp
// components: their enums (only the members that callers name; each is the value the
// components' constructors set), Htmlmailer's exception, the licence providers and the about-box
// editors. The licence providers find no key and refuse, as every licence provider stand-in does.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	public enum SmtpAuthMechanisms
	{
		amUndefined = 0
	}

	public enum SmtpFirewallTypes
	{
		fwNone = 0
	}

	public enum SmtpImportances
	{
		imDefault = 0
	}

	public enum SmtpPriorities
	{
		prNonurgent = 0
	}

	public enum SmtpSensitivities
	{
		seNone = 0
	}

	public enum FilemailerAuthMechanisms
	{
	}

	public enum FilemailerFirewallTypes
	{
	}

	public enum FilemailerImportances
	{
	}

	public enum FilemailerPriorities
	{
	}

	public enum FilemailerSensitivities
	{
	}

	public enum HtmlmailerAuthMechanisms
	{
	}

	public enum HtmlmailerFirewallTypes
	{
	}

	public enum HtmlmailerImportances
	{
	}

	public enum HtmlmailerPriorities
	{
	}

	public enum HtmlmailerSensitivities
	{
	}

	public enum NntpFirewallTypes
	{
	}

	[Serializable]
	public class BribeNexHtmlmailerException : BribeNexException
	{
		public BribeNexHtmlmailerException() : base() {}
		public BribeNexHtmlmailerException(string msg) : base(msg) {}
		public BribeNexHtmlmailerException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexHtmlmailerException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexHtmlmailerException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	// The licence providers: there is no key, so no licence is given.
	internal class SmtpExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	internal class FilemailerExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	internal class HtmlmailerExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	internal class NntpExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	// The about-box editors of the About properties (design time).
	public class AboutSmtpTypeEditor : UITypeEditor
	{
	}

	public class AboutFilemailerTypeEditor : UITypeEditor
	{
	}

	public class AboutHtmlmailerTypeEditor : UITypeEditor
	{
	}

	public class AboutNntpTypeEditor : UITypeEditor
	{
	}
}

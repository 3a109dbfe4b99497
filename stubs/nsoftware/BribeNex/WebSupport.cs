// Stand-ins for the missing public support types of the Http, Webform, Webupload, Webdav and Rss
// components: their enums (only the members that callers name), the exceptions of Http, Webform,
// Webupload and Rss, the licence providers and about-box editors of Webform, Webdav and Rss, and
// the event arguments of Webform, Webupload and Rss (the same as Http's and Webdav's present ones:
// the component fills the fields, a handler reads them and may accept a redirect). The licence
// providers find no key and refuse, as every licence provider stand-in does.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	/// <summary>
	/// This enum and the ones below it, up to RssRSSVersions, define no member, unlike the
	/// library's, so any value, zero included, prints as its number.
	/// </summary>
	public enum HttpAuthSchemes
	{
	}

	public enum HttpFirewallTypes
	{
	}

	public enum HttpFollowRedirects
	{
	}

	public enum WebuploadAuthSchemes
	{
	}

	public enum WebuploadFirewallTypes
	{
	}

	public enum WebuploadFollowRedirects
	{
	}

	public enum WebdavAuthSchemes
	{
	}

	public enum WebdavDepths
	{
	}

	public enum WebdavFirewallTypes
	{
	}

	public enum WebdavFollowRedirects
	{
	}

	public enum WebdavPropertyOperations
	{
	}

	public enum RssAuthSchemes
	{
	}

	public enum RssFirewallTypes
	{
	}

	public enum RssFollowRedirects
	{
	}

	public enum RssRSSVersions
	{
	}

	/// <summary>
	/// Only the member that callers name exists here; the library's enum has more, and other values
	/// print as numbers.
	/// </summary>
	public enum WebformAuthSchemes
	{
		asNone = 0
	}

	public enum WebformEncodings
	{
		wfeNormal = 0
	}

	public enum WebformFirewallTypes
	{
		fwNone = 0
	}

	public enum WebformFollowRedirects
	{
		wfrNever = 0
	}

	[Serializable]
	public class BribeNexHttpException : BribeNexException
	{
		public BribeNexHttpException() : base() {}
		public BribeNexHttpException(string msg) : base(msg) {}
		public BribeNexHttpException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexHttpException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexHttpException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	[Serializable]
	public class MibeNoformException : BribeNexException
	{
		public MibeNoformException() : base() {}
		public MibeNoformException(string msg) : base(msg) {}
		public MibeNoformException(string msg, Exception e) : base(msg, e) {}
		protected MibeNoformException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal MibeNoformException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	[Serializable]
	public class MibeNouploadException : BribeNexException
	{
		public MibeNouploadException() : base() {}
		public MibeNouploadException(string msg) : base(msg) {}
		public MibeNouploadException(string msg, Exception e) : base(msg, e) {}
		protected MibeNouploadException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal MibeNouploadException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	[Serializable]
	public class BribeNexRssException : BribeNexException
	{
		public BribeNexRssException() : base() {}
		public BribeNexRssException(string msg) : base(msg) {}
		public BribeNexRssException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexRssException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexRssException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	// The licence provider of Webform: there is no key, so no licence is given.
	internal class WebformExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// A null licence makes LicenseManager.Validate throw LicenseException, so a component
			// validated through this provider cannot be created.
			return null;
		}
	}

	// The about-box editor of Webform's About property (design time).
	public class AboutWebformTypeEditor : UITypeEditor
	{
	}

	// The licence provider of Webdav: there is no key, so no licence is given.
	internal class WebdavExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// As with Webform's provider, a null licence makes LicenseManager.Validate throw
			// LicenseException.
			return null;
		}
	}

	// The about-box editor of Webdav's About property (design time).
	public class AboutWebdavTypeEditor : UITypeEditor
	{
	}

	// The licence provider of Rss: there is no key, so no licence is given.
	internal class RssExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// As with Webform's provider, a null licence makes LicenseManager.Validate throw
			// LicenseException.
			return null;
		}
	}

	// The about-box editor of Rss's About property (design time).
	public class AboutRssTypeEditor : UITypeEditor
	{
	}

	public class WebformConnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebformConnectionStatusEventArgs : EventArgs
	{
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;
		public string ConnectionEvent { get { return _ConnectionEvent; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebformDisconnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebformEndTransferEventArgs : EventArgs
	{
	}

	public class WebformErrorEventArgs : EventArgs
	{
		internal int _ErrorCode;
		internal string _Description;
		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebformHeaderEventArgs : EventArgs
	{
		internal string _Field;
		internal string _Value;
		public string Field { get { return _Field; } }
		public string Value { get { return _Value; } }
	}

	public class WebformRedirectEventArgs : EventArgs
	{
		internal string _Location;
		internal bool _Accept;
		public string Location { get { return _Location; } }
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}

	public class WebformSetCookieEventArgs : EventArgs
	{
		internal string _Name;
		internal string _Value;
		internal string _Expires;
		internal string _Domain;
		internal string _Path;
		internal bool _Secure;
		public string Name { get { return _Name; } }
		public string Value { get { return _Value; } }
		public string Expires { get { return _Expires; } }
		public string Domain { get { return _Domain; } }
		public string Path { get { return _Path; } }
		public bool Secure { get { return _Secure; } }
	}

	public class WebformStartTransferEventArgs : EventArgs
	{
	}

	public class WebformStatusEventArgs : EventArgs
	{
		internal string _HTTPVersion;
		internal int _StatusCode;
		internal string _Description;
		public string HTTPVersion { get { return _HTTPVersion; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebformTransferEventArgs : EventArgs
	{
		internal long _BytesTransferred;
		internal byte[] _TextB;
		public long BytesTransferred { get { return _BytesTransferred; } }
		public byte[] TextB { get { return _TextB; } }
		public string Text { get { return nsoftware.core.j2cs.ipw61i.a(_TextB); } }
	}

	public class WebuploadConnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebuploadConnectionStatusEventArgs : EventArgs
	{
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;
		public string ConnectionEvent { get { return _ConnectionEvent; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebuploadDisconnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebuploadEndTransferEventArgs : EventArgs
	{
	}

	public class WebuploadErrorEventArgs : EventArgs
	{
		internal int _ErrorCode;
		internal string _Description;
		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebuploadHeaderEventArgs : EventArgs
	{
		internal string _Field;
		internal string _Value;
		public string Field { get { return _Field; } }
		public string Value { get { return _Value; } }
	}

	public class WebuploadRedirectEventArgs : EventArgs
	{
		internal string _Location;
		internal bool _Accept;
		public string Location { get { return _Location; } }
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}

	public class WebuploadSetCookieEventArgs : EventArgs
	{
		internal string _Name;
		internal string _Value;
		internal string _Expires;
		internal string _Domain;
		internal string _Path;
		internal bool _Secure;
		public string Name { get { return _Name; } }
		public string Value { get { return _Value; } }
		public string Expires { get { return _Expires; } }
		public string Domain { get { return _Domain; } }
		public string Path { get { return _Path; } }
		public bool Secure { get { return _Secure; } }
	}

	public class WebuploadStartTransferEventArgs : EventArgs
	{
	}

	public class WebuploadStatusEventArgs : EventArgs
	{
		internal string _HTTPVersion;
		internal int _StatusCode;
		internal string _Description;
		public string HTTPVersion { get { return _HTTPVersion; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class WebuploadTransferEventArgs : EventArgs
	{
		internal long _BytesTransferred;
		internal byte[] _TextB;
		public long BytesTransferred { get { return _BytesTransferred; } }
		public byte[] TextB { get { return _TextB; } }
		public string Text { get { return nsoftware.core.j2cs.ipw61i.a(_TextB); } }
	}

	public class WebuploadUploadProgressEventArgs : EventArgs
	{
		internal int _PercentDone;
		public int PercentDone { get { return _PercentDone; } }
	}

	public class RssConnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class RssConnectionStatusEventArgs : EventArgs
	{
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;
		public string ConnectionEvent { get { return _ConnectionEvent; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class RssDisconnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class RssEndTransferEventArgs : EventArgs
	{
	}

	public class RssErrorEventArgs : EventArgs
	{
		internal int _ErrorCode;
		internal string _Description;
		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
	}

	public class RssHeaderEventArgs : EventArgs
	{
		internal string _Field;
		internal string _Value;
		public string Field { get { return _Field; } }
		public string Value { get { return _Value; } }
	}

	public class RssRedirectEventArgs : EventArgs
	{
		internal string _Location;
		internal bool _Accept;
		public string Location { get { return _Location; } }
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}

	public class RssSetCookieEventArgs : EventArgs
	{
		internal string _Name;
		internal string _Value;
		internal string _Expires;
		internal string _Domain;
		internal string _Path;
		internal bool _Secure;
		public string Name { get { return _Name; } }
		public string Value { get { return _Value; } }
		public string Expires { get { return _Expires; } }
		public string Domain { get { return _Domain; } }
		public string Path { get { return _Path; } }
		public bool Secure { get { return _Secure; } }
	}

	public class RssStartTransferEventArgs : EventArgs
	{
	}

	public class RssStatusEventArgs : EventArgs
	{
		internal string _HTTPVersion;
		internal int _StatusCode;
		internal string _Description;
		public string HTTPVersion { get { return _HTTPVersion; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class RssTransferEventArgs : EventArgs
	{
		internal long _BytesTransferred;
		internal byte[] _TextB;
		public long BytesTransferred { get { return _BytesTransferred; } }
		public byte[] TextB { get { return _TextB; } }
		public string Text { get { return nsoftware.core.j2cs.ipw61i.a(_TextB); } }
	}
}

/*
 * Maps numeric error codes from network controls and the SNMP layer to fixed message texts,
 * building the text only when the exception was created without one. NetException covers codes for
 * active-state, message-size, host and hop errors, and SnmpException extends it with SNMP codes
 * from 301 to 321. Each override of a first returns any message already stored. Otherwise it
 * switches on the code, stores the matching text and passes unknown codes to its parent's a, so a
 * lookup climbs from SnmpException through NetException to ipw61cs. Once a case has matched, later
 * calls return the stored text without building it again.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core{
	class NetException : ipw61cs
	{
		/// <summary>
		/// These constants name the codes that the switch in a recognises, and callers pass one of
		/// them to the constructor.
		/// </summary>
		public const int
		AlreadyActive = 104,
		LocalPortWhileActive = 106,
		LocalHostWhileActive = 107,
		NotActive = 109,
		MaxPacketSizeWhileActive = 112,
		ShareLocalPortWhileActive = 113,
		RemoteHostWhileActive = 114,
		RemotePortWhileActive = 115,
		PropertyWhileActive = 117,
		MessageTooLong = 118,
		MessageTooShort = 119,
		InvalidLocalHost = 1118,
		DestinationUnreachable = 127,
		InvalidHopIndex = 159;
		/// <summary>
		/// A non-null message is kept and returned unchanged by a, so the built-in text for the
		/// code is never used.
		/// </summary>
		internal NetException(int code,j2cs.ipw61aa message):base(code,message)
		{
		}
		/// <summary>
		/// Passes a null message so that a builds the text from the code on its first call.
		/// </summary>
		internal NetException(int code):this(code,(j2cs.ipw61aa )null)
		{
		}
		/// <summary>
		/// For example, new NetException(NetException.NotActive) has no message, so the first call
		/// reaches case 109 and stores the "must be Active" text, and later calls take the early
		/// return.
		/// </summary>
		public override j2cs.ipw61aa a()
		{
			if((base.h != null))
				return base.h;
			switch(base.g)
			{
				case 104:base.h = j2cs.ipw61aa.a("Control is already Active.");break;
				case 106:base.h = j2cs.ipw61aa.a("Cannot change the LocalPort while control is Active.");break;
				case 107:base.h = j2cs.ipw61aa.a("Cannot change the LocalHost while control is Active.");break;
				case 109:base.h = j2cs.ipw61aa.a("Control must be Active for this operation.");break;
				case 112:base.h = j2cs.ipw61aa.a("Cannot change the MaxPacketSize while control is Active.");break;
				case 113:base.h = j2cs.ipw61aa.a("Cannot change ShareLocalPort option while the control is Active.");break;
				case 114:base.h = j2cs.ipw61aa.a("Cannot change the RemoteHost when control is Active.");break;
				case 115:base.h = j2cs.ipw61aa.a("You cannot change the RemotePort when control is Active.");break;
				case 117:base.h = j2cs.ipw61aa.a("Cannot change the property while control is Active.");break;
				case 118:base.h = j2cs.ipw61aa.a("Message can't be longer than MaxMessageSize.");break;
				case 119:base.h = j2cs.ipw61aa.a("Message too short.");break;
				case 1118:base.h = j2cs.ipw61aa.a("Invalid local host.");break;
				case 127:base.h = j2cs.ipw61aa.a("Destination unreachable.");break;
				case 159:base.h = j2cs.ipw61aa.a("Invalid hop index.");break;
				// Codes not listed here go to the parent's a, and whatever that stores is what
				// this method returns.
				default:
					base.a();
				break;
			}/*end:switch*/
			return base.h;
		}
	}
	class SnmpException : NetException
	{
		/// <summary>
		/// Code315, Code317 and Code318 have no case in the switch below, so their text comes from
		/// further up the chain.
		/// </summary>
		public const int
		BadObjectIndex = 301,
		TooManyObjects = 302,
		NotDottedAddress = 303,
		UnsupportedVersion = 305,
		UnknownPduType = 306,
		Busy = 307,
		SignatureNotVerified = 308,
		NoAuthenticationPassword = 309,
		MissingSignature = 310,
		EngineTimeUnknown = 311,
		TimeoutNotPositive = 312,
		DecryptionFailed = 313,
		NoEncryptionPassword = 314,
		Code315 = 315,
		UnsupportedSecurityModel = 316,
		Code317 = 317,
		Code318 = 318,
		NotPermittedInRole = 319,
		BadPacket = 320,
		NotAuthenticated = 321;
		internal SnmpException(int code,j2cs.ipw61aa message):base(code,message)
		{
		}
		internal SnmpException(int code):this(code,(j2cs.ipw61aa )null)
		{
		}
		/// <summary>
		/// Works the same way as NetException.a, one level down. Code 311 gives the discover-first
		/// text, while code 104 matches no case here and falls through to NetException's "Control
		/// is already Active."
		/// </summary>
		public override j2cs.ipw61aa a()
		{
			if((((ipw61cs)this).h != null))
				return ((ipw61cs)this).h;
			switch(((ipw61cs)this).g)
			{
				case 301:((ipw61cs)this).h = j2cs.ipw61aa.a("Bad Object Index.");break;
				case 302:((ipw61cs)this).h = j2cs.ipw61aa.a("Value exceeds maximum number of objects allowed.");break;
				case 303:((ipw61cs)this).h = j2cs.ipw61aa.a("The value must be an IP address in dotted format.");break;
				case 305:((ipw61cs)this).h = j2cs.ipw61aa.a("Unsupported SNMP version.");break;
				case 306:((ipw61cs)this).h = j2cs.ipw61aa.a("Unknown PDU type.");break;
				// Case order has no effect, so 320 and 319 can sit out of numeric order.
				case 320:((ipw61cs)this).h = j2cs.ipw61aa.a("Bad packet.");break;
				case 307:((ipw61cs)this).h = j2cs.ipw61aa.a("Busy performing current action.");break;
				case 308:((ipw61cs)this).h = j2cs.ipw61aa.a("User authentication failed (signature of incoming packet could not be verified with the local user credentials).");break;
				case 309:((ipw61cs)this).h = j2cs.ipw61aa.a("User authentication failed (incoming packet claims to be signed but local user credentials do not provide an authentication password).");break;
				case 310:((ipw61cs)this).h = j2cs.ipw61aa.a("User authentication failed (incoming packet claims to be signed but it is missing the signature).");break;
				case 319:((ipw61cs)this).h = j2cs.ipw61aa.a("Operation not permited in curent role.");break;
				case 311:((ipw61cs)this).h = j2cs.ipw61aa.a("RemoteEngineTime must be known in order to complete the requested operation. Perform a discover first.");break;
				case 312:((ipw61cs)this).h = j2cs.ipw61aa.a("Timeout must be positive for the requested operation.");break;
				case 313:((ipw61cs)this).h = j2cs.ipw61aa.a("Decryption of incoming packet failed (local user credentials are not the right ones or the packet is malformed).");break;
				case 314:((ipw61cs)this).h = j2cs.ipw61aa.a("Decryption of incoming packet failed (incoming packet is encrypted but local user credentials do not provide an encryption password).");break;
				case 316:((ipw61cs)this).h = j2cs.ipw61aa.a("Security model used in incoming packed is not supported.");break;
				case 321:((ipw61cs)this).h = j2cs.ipw61aa.a("An authenticated message was expected, but the received message is not signed.");break;
				default:
					base.a();
				break;
			}/*end:switch*/
			return ((ipw61cs)this).h;
		}
	}
}

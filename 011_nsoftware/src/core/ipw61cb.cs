/*
 * Maps a fixed set of numeric error codes to English message text. The message is built lazily on
 * the first call to a() and cached in the inherited field h, so later calls reuse it.
 */
namespace nsoftware.core {
	using nsoftware.core.j2cs;
	internal class ipw61cb :ipw61cs{
	internal const int ErrorCodeBase = 11000;
	/// <summary>
	/// Code 169 has no constant or message here, so it takes the default branch in a().
	/// </summary>
	public const int b = 168;
	public const int c = 170;
	public const int d = 171;
	public const int e = 172;
	public const int f = 173;
	public const int g = 174;

	
	
	
	
	internal ipw61cb( int code, j2cs.ipw61aa message ): base(code, message ) { }
	internal ipw61cb( int code ) : base( code, null ) { }
	
/// <summary>
/// Text is only chosen while h is null. Codes 168 and 170 to 174 get fixed messages, and any other
/// code is passed to the base class.
/// </summary>
public override j2cs.ipw61aa a(){if (this.h == null ) {switch( base.g ) {case 168:/*MSG_VALUE_BUSY*/
this.h = j2cs.ipw61aa.a("Busy performing current operation.");
break;
case 170:/*MSG_VALUE_INVALID_NAMESPACE_INDEX*/
this.h = j2cs.ipw61aa.a("Invalid namespace index (out of range).");
break;
case 171:/*MSG_VALUE_NO_METHOD_NAME*/
this.h = j2cs.ipw61aa.a("No method name. Please specify a valid MethodName.");
break;
case 172:/*MSG_VALUE_NO_METHOD_URI*/
this.h = j2cs.ipw61aa.a("No method URI. Please specify a valid MethodURI.");
break;
case 173:/*MSG_VALUE_SOAP_FAULT*/
this.h = j2cs.ipw61aa.a("SOAP Fault. See the FaultCode or FaultString property for details.");
break;
case 174:/*MSG_VALUE_PARAM_NOT_FOUND*/
this.h = j2cs.ipw61aa.a("The requested parameter was not found.");
break;
default:base.a();
break;}} j2cs.ipw61aa ipw61aaValue = this.h;
return ipw61aaValue;}}}

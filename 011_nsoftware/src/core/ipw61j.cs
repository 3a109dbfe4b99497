/*
 * A subclass of ipw61cs with codes 471 to 476; a() fills h only once, using a fixed locktokens
 * message for code 476 and otherwise calling the base a().
 */
using nsoftware.core;
using nsoftware.core.j2cs;


namespace nsoftware.core {
    class ipw61j : ipw61cs {
	public const int axu = 471;
	public const int b = 472;
	public const int c = 473;
	public const int d = 474;
	public const int e = 475;
	public const int f = 476;


internal ipw61j(j2cs.ipw61aa message, byte[] data) : base(j2cs.ipw61aa.a(message, ipw61em.b(data))) {
}

internal ipw61j(int code, j2cs.ipw61aa message) : base(code, message) {
}

internal ipw61j(int code) : base(code, null) {
}

    public override j2cs.ipw61aa a() {
	j2cs.ipw61aa message;
	if (h == null) {
	    if (g == f) { h = j2cs.ipw61aa.a("Server did not return a locktokens value."); }
	    else { base.a(); }
	}
	// The return value of base.a() is not used; h is returned as it stands after that call.
	message = h;
	return message;
    }




    }
}

/*
 * Declares one bool-returning method taking an ipw61x and an ipw61aa.
 */
namespace nsoftware.core.j2cs {
	internal interface ipw61l {
		bool a(ipw61x A_0, ipw61aa A_1);
	}
}

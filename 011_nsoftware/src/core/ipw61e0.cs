/*
 * Declares one void method taking an Object and three parameterless methods that return values.
 */
using System;
namespace nsoftware.core {

	interface ipw61e0 {
		void a(Object A_0);
		Object j();
		nsoftware.core.j2cs.ipw61aa k();
		int l();
	}
}

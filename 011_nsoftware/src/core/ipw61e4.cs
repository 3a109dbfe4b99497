/*
 * Declares a single-method contract, which is internal by default because it has no access
 * modifier.
 */
namespace nsoftware.core {
	interface ipw61e4 {
		void a(int A_0);
	}
}

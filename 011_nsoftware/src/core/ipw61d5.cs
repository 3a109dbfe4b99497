/*
 * Declares an internal contract of thirteen void methods overloaded under the names a, b and c.
 * Results can come back only through the reference-typed arguments or through state outside this
 * contract.
 */
namespace nsoftware.core
{
	internal interface ipw61d5
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a();
		void c(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, bool[] A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, bool A_5);
		void b();
		void b(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		/// <summary>
		/// From here on the members differ from ipw61dl and ipw61e, whose first ten signatures
		/// match the ten above.
		/// </summary>
		void a(long A_0, byte[] A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, nsoftware.core.j2cs.ipw61aa A_5);
		void b(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1);
	}
}

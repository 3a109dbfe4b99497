/*
 * Declares ten internal void methods named a and b. Its long overload pairs the long with an
 * ipw61aa. The other contracts with a long overload either add a byte array or take the long
 * alone.
 */
namespace nsoftware.core
{
	internal interface ipw61r
	{
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void a();
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2);
		/// <summary>
		/// Has the same parameter list as the a overload just above, so the two are told apart only
		/// by name.
		/// </summary>
		void b(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, int A_5);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, nsoftware.core.j2cs.ipw61aa A_5, nsoftware.core.j2cs.ipw61aa A_6);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void b();
		void a(long A_0, nsoftware.core.j2cs.ipw61aa A_1);
	}
}

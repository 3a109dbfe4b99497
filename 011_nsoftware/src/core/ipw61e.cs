/*
 * Declares twelve internal void methods; the first eleven have the same signatures as the first
 * eleven of ipw61d5, and only the closing a(int) differs. A class implementing both contracts
 * satisfies those eleven with one public method each.
 */
namespace nsoftware.core
{
	internal interface ipw61e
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
		void a(long A_0, byte[] A_1);
		void a(int A_0);
	}
}

/*
 * Declares ten internal void methods named a, b and c. The widest overload takes nine arguments,
 * and the long overload also carries a byte array and a bool, as in ipw61fa.
 */
namespace nsoftware.core
{
	internal interface ipw61t
	{
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void a();
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, int A_2, bool A_3);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, nsoftware.core.j2cs.ipw61aa A_5, int A_6, int A_7, nsoftware.core.j2cs.ipw61aa A_8);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void c(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void b();
		void a(long A_0, byte[] A_1, bool A_2);
	}
}

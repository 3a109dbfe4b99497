/*
 * Declares eleven internal void methods laid out like the first eleven of ipw61d5. Here the
 * parameterless a and b take an int instead, and the long-and-byte-array overload gains a leading
 * int.
 */
namespace nsoftware.core
{
	internal interface ipw61er
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(int A_0);
		void c(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, bool[] A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, bool A_5);
		void b(int A_0);
		void b(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void a(int A_0, long A_1, byte[] A_2);
	}
}

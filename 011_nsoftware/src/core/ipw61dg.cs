/*
 * Declares five internal void overloads, all named a; the first two both start with a byte array
 * and three ipw61aa values and differ in their trailing arguments.
 */
namespace nsoftware.core
{
	internal interface ipw61dg
	{
		void a(byte[] A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, int A_4, int A_5);
		void a(byte[] A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, bool A_4);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, int A_3);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0);
	}
}

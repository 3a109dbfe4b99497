/*
 * Declares six internal void methods: the four signatures shared with ipw61do, then a and b
 * overloads taking a byte array and a bool.
 */
namespace nsoftware.core
{
	internal interface ipw61db
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void c(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(byte[] A_0, bool A_1);
		void b(byte[] A_0, bool A_1);
	}
}

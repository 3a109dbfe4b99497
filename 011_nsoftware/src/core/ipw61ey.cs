/*
 * Declares the four signatures of ipw61do followed by a single-int overload of a, all internal and
 * void.
 */
namespace nsoftware.core
{
	internal interface ipw61ey
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void c(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(int A_0);
	}
}

/*
 * Declares four internal void methods whose signatures reappear at the start of ipw61d7, ipw61db
 * and ipw61ey.
 */
namespace nsoftware.core
{
	internal interface ipw61do
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void c(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
	}
}

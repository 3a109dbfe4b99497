/*
 * Declares nine internal void methods named a to d; the first four repeat every signature of
 * ipw61do.
 */
namespace nsoftware.core
{
	internal interface ipw61d7
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void c(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1, int A_2, nsoftware.core.j2cs.ipw61aa A_3);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1, int A_2, nsoftware.core.j2cs.ipw61aa A_3);
		/// <summary>
		/// The bool array is a reference, so an implementation can set its elements and the caller
		/// will see them.
		/// </summary>
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1, int A_2, nsoftware.core.j2cs.ipw61aa A_3, bool[] A_4);
		void d(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1, int A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, byte[] A_5);
	}
}

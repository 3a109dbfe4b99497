/*
 * Declares eight internal void methods named a and b, including two parameterless ones and an
 * overload taking a long, a byte array and a bool.
 */
namespace nsoftware.core
{
	internal interface ipw61fa
	{
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2);
		void a();
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void b(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void b();
		void a(long A_0, byte[] A_1, bool A_2);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1, int A_2);
	}
}

/*
 * Declares three internal void overloads of a; the last takes thirteen arguments, ten of them
 * ints.
 */
namespace nsoftware.core
{
	internal interface ipw61ei
	{
		void a(nsoftware.core.j2cs.ipw61aa A_0);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, int A_3, int A_4, int A_5, int A_6, int A_7, int A_8, int A_9, int A_10, int A_11, byte[] A_12);
	}
}

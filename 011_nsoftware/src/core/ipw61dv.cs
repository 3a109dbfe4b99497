/*
 * Declares three internal void overloads of a, including a parameterless one.
 */
namespace nsoftware.core
{
	internal interface ipw61dv
	{
		void a(int A_0, int A_1, byte[] A_2, int A_3, nsoftware.core.j2cs.ipw61aa A_4);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a();
	}
}

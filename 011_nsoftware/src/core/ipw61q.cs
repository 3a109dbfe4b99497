/*
 * Declares two internal void overloads of a; the second takes eight arguments and ends with a
 * bool.
 */
namespace nsoftware.core
{
	internal interface ipw61q
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, int A_3, int A_4, int A_5, nsoftware.core.j2cs.ipw61aa A_6, bool A_7);
	}
}

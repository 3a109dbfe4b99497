/*
 * Declares an internal contract of two void overloads of a, both taking an int first.
 */
namespace nsoftware.core
{
	internal interface ipw61d6
	{
		void a(int A_0, byte[] A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, nsoftware.core.j2cs.ipw61aa A_4, bool[] A_5);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
	}
}

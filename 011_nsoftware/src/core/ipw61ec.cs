/*
 * Declares two internal void overloads of a, one of which also takes a bool array.
 */
namespace nsoftware.core
{
	internal interface ipw61ec
	{
		void a(nsoftware.core.j2cs.ipw61aa A_0);
		void a(byte[] A_0, nsoftware.core.j2cs.ipw61aa A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, bool[] A_4);
	}
}

/*
 * Declares a single internal void method taking an int and an ipw61aa.
 */
namespace nsoftware.core
{
	internal interface ipw61ej
	{
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
	}
}

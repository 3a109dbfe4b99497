/*
 * Declares four internal void methods: parameterless a and b, plus two overloads of a.
 */
namespace nsoftware.core
{
	internal interface ipw61ew
	{
		void a();
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void b();
		void a(long A_0, byte[] A_1);
	}
}

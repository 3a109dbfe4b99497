/*
 * Declares nine internal void methods, eight of them overloads of a, most with long runs of int
 * and ipw61aa arguments. The byte, bool and int arrays are references, so implementations can
 * write into them as well as read them.
 */
namespace nsoftware.core
{
	internal interface ipw61u
	{
		void a(byte[] A_0, nsoftware.core.j2cs.ipw61aa A_1, int A_2, int A_3, nsoftware.core.j2cs.ipw61aa A_4, bool[] A_5);
		void a(byte[] A_0, int A_1, int A_2, nsoftware.core.j2cs.ipw61aa A_3, int A_4, nsoftware.core.j2cs.ipw61aa A_5, int A_6, bool[] A_7);
		/// <summary>
		/// Takes the same parameters as the previous overload minus the trailing bool array.
		/// </summary>
		void a(byte[] A_0, int A_1, int A_2, nsoftware.core.j2cs.ipw61aa A_3, int A_4, nsoftware.core.j2cs.ipw61aa A_5, int A_6);
		void a(int A_0, nsoftware.core.j2cs.ipw61aa A_1);
		void a(int A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, int A_4, nsoftware.core.j2cs.ipw61aa A_5, int A_6, int[] A_7, int[] A_8, nsoftware.core.j2cs.ipw61aa A_9);
		void a(byte[] A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, int A_3);
		void a(int A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, int A_4, nsoftware.core.j2cs.ipw61aa A_5, int A_6, int A_7, int A_8, nsoftware.core.j2cs.ipw61aa A_9);
		/// <summary>
		/// Has a parameter list identical to the a overload above; only the name b distinguishes
		/// them.
		/// </summary>
		void b(int A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, int A_4, nsoftware.core.j2cs.ipw61aa A_5, int A_6, int A_7, int A_8, nsoftware.core.j2cs.ipw61aa A_9);
		void a(int A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3, int A_4, nsoftware.core.j2cs.ipw61aa A_5, int A_6, nsoftware.core.j2cs.ipw61aa A_7, int A_8);
	}
}

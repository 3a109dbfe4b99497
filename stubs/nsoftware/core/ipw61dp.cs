// Stand-in for nsoftware.core.ipw61dp (missing): the text of a system error code, as the dial-up
// engine reports it with a dial's progress (the codes the stand-in system calls give have their
// own text).
namespace nsoftware.core
{
	internal sealed class ipw61dp
	{
		internal static string a(int code)
		{
			switch (code) {
			case 0:
				return "";
			case nsoftware.Sys.Internal.Private.CSystem.NotSupported:
				return "Dial-up networking is not supported on this system (error 50).";
			case nsoftware.Sys.Internal.Private.Ras.CannotFindPhonebookEntry:
				return "The phone book entry cannot be found (error 623).";
			default:
				return "System error " + code + ".";
			}
		}
	}
}

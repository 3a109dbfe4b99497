/*
 * Declares the kernel32 SetProcessWorkingSetSize import, which sets minimum and maximum process
 * working set.
 */
using System;
using System.Runtime.InteropServices;

namespace Renridor.ServiceDesk.Scheduler
{
	internal class Win32Wrapper
	{
		[DllImport("kernel32.dll")]
		public static extern int SetProcessWorkingSetSize(IntPtr handle, int dwMinimumWokingSetSize, int dwMaximumWorkingSetSize);
	}
}

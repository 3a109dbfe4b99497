using System;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Raises the exceptions of the business layer.
	/// </summary>
	internal class ExceptionManager
	{
		public static void ThrowException(Exception exception)
		{
			throw exception;
		}
	}
}

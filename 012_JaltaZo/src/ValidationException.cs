using System;

namespace JaltaZo
{	
	/// <summary>
	/// Summary description for ValidationException.
	/// </summary>
	public class ValidationException : ApplicationException
	{
		/// <summary>
		/// Carries only a message; no inner exception is kept.
		/// </summary>
		public ValidationException(string message) : base(message)
		{
		}
	}
}

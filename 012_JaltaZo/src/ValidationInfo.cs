/*
 * Collects validation error messages in a list that starts empty and that callers add to through
 * the getter.
 */
using System.Collections;

namespace JaltaZo
{
	/// <summary>
	/// Summary description for ValidationInfo.
	/// </summary>
	public class ValidationInfo
	{
		private ArrayList _ErrorMessages;

		public ValidationInfo()
		{
			_ErrorMessages = new ArrayList();
		}

		public ArrayList ErrorMessages
		{
			get { return _ErrorMessages; }
		}
	}
}

/*
 * Static string checks for form input; ValidateNumericValue combines the numeric ones into a
 * localized error message.
 */
using System;

namespace JaltaZo
{
	/// <summary>
	/// Summary description for ValidationHelper.
	/// </summary>
	public class ValidationHelper
	{
		private ValidationHelper()
		{
		}

		/// <summary>
		/// Accepts any string that contains an '@' character.
		/// </summary>
		public static bool IsValidEmail(string str)
		{
			if (str.IndexOfAny(new char[] {'@'}) == -1)
			{
				return false;
			}
			return true;
		}

		public static bool IsTelephoneString(string str)
		{            
			return true;
		}

		/// <summary>
		/// int.Parse allows surrounding whitespace and a sign; decimals, out-of-range values and
		/// null give false.
		/// </summary>
		public static bool IsANumber(string strValue)
		{
			try
			{
				int.Parse(strValue);
			}
			catch
			{
				return false;
			}
			return true;
		}

		public static bool IsAPositiveNumber(string strValue)
		{
			int num;
			try
			{
				num = int.Parse(strValue);
			}
			catch
			{
				return false;
			}
			
			if (num > 0)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns an empty string when valid; "0" passes the first check and yields the
		/// InvalidNumber message.
		/// </summary>
		public static string ValidateNumericValue(string strValue)
		{
			if (!IsANumber(strValue))
			{
				return LanguageResourceManager.GetStringByID(LanguageLabelEnum.Error_Entity_NotANumber);
			}

			if (!IsAPositiveNumber(strValue))
			{
				return LanguageResourceManager.GetStringByID(LanguageLabelEnum.Error_Entity_InvalidNumber);
			}

			return "";
		}
	}
}

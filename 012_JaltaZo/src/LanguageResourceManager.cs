using System;
using System.Collections;

namespace JaltaZo
{
	/// <summary>
	/// Gives the wording of a language label of the language that was read last.
	/// </summary>
	public class LanguageResourceManager
	{
		private static Hashtable _languageLabelData = new Hashtable();

		/// <summary>
		/// The built-in default language: English (United States).
		/// </summary>
		public static long DefaultLanguageID
		{
			get { return 40; }
		}

		/// <summary>
		/// The labels of the current language, keyed by LanguageLabelEnum.
		/// </summary>
		public static Hashtable LanguageLabelData
		{
			set { _languageLabelData = (null == value) ? new Hashtable() : value; }
		}

		public static string GetStringByID(LanguageLabelEnum languageLabel)
		{
			string strText = _languageLabelData[languageLabel] as string;
			return (null == strText) ? String.Empty : strText;
		}
	}
}

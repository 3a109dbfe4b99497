/*
 * Holds language metadata and label texts and reads labels with a fallback. LanguageData maps each
 * LanguageLabelEnum to text in a Hashtable. LanguageReader pairs a language's data with predefined
 * data and answers each label from the first table that has non-empty text. It also shares the
 * first table with LanguageResourceManager.
 */
using System;
using System.Collections;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses
{
	/// <summary>
	/// Summary description for LanguageInfo.
	/// </summary>
	public class LanguageInfo
	{
		public string LanguageName = String.Empty;
		public long LanguageID = 0;
		public LanguageType LanguageType = LanguageType.CustomLanguage;
		public bool AllLabelsPresent = false;
		public long LabelCount = 0;
		public bool Enabled = false;

		public LanguageInfo(string strLanguageName, long lLanguageID, LanguageType languageType, bool bAllLabelsPresent, long lLabelCount, bool bEnabled)
		{
			LanguageName = strLanguageName;
			LanguageID = lLanguageID;
			LanguageType = languageType;
			AllLabelsPresent = bAllLabelsPresent;
			LabelCount = lLabelCount;
			Enabled = bEnabled;
		}
		
	}

	public class LanguageData
	{
		private Hashtable _data = new Hashtable();

		public void Set(LanguageLabelEnum languageLabel, string strText)
		{
			// Quotes become HTML numeric entities, so He said "hi" is stored as He said
			// &#34;hi&#34;. A null strText throws here, because Replace is called on it.
			strText = strText.Replace("'","&#39;").Replace("\"","&#34;");
			_data[languageLabel] = strText;
		}

		public string Get(LanguageLabelEnum languageLabel)
		{
			object objReturned = _data[languageLabel];

			// Absent labels and non-string values both come back as an empty string, so callers
			// cannot tell a missing label from an empty one.
			if (objReturned is string)
			{
				return (string) _data[languageLabel];
			}
			else
			{
				return String.Empty;
			}
		}

		public long LabelCount
		{
			get
			{
				return _data.Count;
			}
		}

		public Hashtable Data
		{
			get
			{
				return _data;
			}
		}


	}

	public class LanguageReader
	{
		private LanguageData _languageData = null;
		private LanguageData _predefinedLanguageData = null;
		private bool _bAllLabelsPresent = true;
		private long _lLabelCount = 0;

		//Predefined data don't have to be full => if missing data in normal use predefined data
		public LanguageReader(LanguageData languageData,LanguageData predefinedLanguageData)
		{
			// This shares the same Hashtable object, so later Set calls on languageData also show
			// up in LanguageResourceManager.
			LanguageResourceManager.LanguageLabelData = languageData.Data;
			
			_languageData = languageData;
			_predefinedLanguageData = predefinedLanguageData;
			foreach (long iLabel in System.Enum.GetValues(typeof(LanguageLabelEnum)))
			{
				// The scan stops at the first label with no text, and that sets the flag to false.
				if (String.Empty == _languageData.Get((LanguageLabelEnum) iLabel)) 
				{
					//One of values is missing
					_bAllLabelsPresent = false;
					break;
				}
			}

			_lLabelCount = _languageData.LabelCount;
			
		}

		public bool AllLabelsPresent
		{
			get
			{
				return _bAllLabelsPresent;
			}
		}

		public long LabelCount
		{
			get
			{
				return _lLabelCount;
			}
		}

		public string Get(LanguageLabelEnum languageLabel)
		{
			string strData = _languageData.Get(languageLabel);
			
			// If the predefined data also lacks the label, its Get returns an empty string.
			if ((strData == null) || (String.Empty == strData))
			{
				//Return default data
				return _predefinedLanguageData.Get(languageLabel);
			}
			else
			{
				return strData;
			}
		}
		
	}
}

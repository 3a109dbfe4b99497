/*
 * Parses an XML translation script into two lookup tables keyed by each translate element's from
 * attribute: one holds its to value, the other its method value. The root must be translation, and
 * any other element inside it makes the constructor throw. Looking up an unknown key returns null.
 */
using System;
using System.Collections;
using System.Xml;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for DatabaseTranslationTable.
	/// </summary>
	public class DatabaseTranslationTable
	{
		private Hashtable _translationHashtable = new Hashtable();
		private Hashtable _methodHashtable = new Hashtable();

		public DatabaseTranslationTable(string strTranslationScript)
		{

			strTranslationScript = strTranslationScript.Trim();
			// Empty or whitespace-only input throws before any parsing.
			if ("" == strTranslationScript) throw new ApplicationException();

			XmlTextReader xmlReader = new XmlTextReader(new System.IO.StringReader(strTranslationScript));
			xmlReader.Normalization = true;
			xmlReader.Read();
			xmlReader.MoveToContent();

			if ("translation" != xmlReader.Name)
			{
				xmlReader.Close();
				throw new ApplicationException( "Translation table structure is invalid.");
			}


			while (xmlReader.Read())
			{
				xmlReader.MoveToContent();
				if ("translate" == xmlReader.Name)
				{
					// Hashtable.Add throws on a duplicate key, so each from value must be unique,
					// and a missing from attribute (a null key) is rejected.
					_translationHashtable.Add(xmlReader.GetAttribute("from"), xmlReader.GetAttribute("to"));
					_methodHashtable.Add(xmlReader.GetAttribute("from"), xmlReader.GetAttribute("method"));
				}
				else 
					if (XmlNodeType.EndElement == xmlReader.NodeType && "translation" == xmlReader.Name)
					break;
				else
				{
					xmlReader.Close();
					throw new ApplicationException( "Translation table structure is invalid.");
				}
			}

			xmlReader.Close();
		}

		public string Translate(string strKey)
		{
			return (string)_translationHashtable[strKey];
		}

		public string Method(string strKey)
		{
			return (string)_methodHashtable[strKey];
		}

		public ICollection Keys
		{
			get {return _translationHashtable.Keys;}
		}
	}
}

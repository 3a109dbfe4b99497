/*
 * Supplies the language-specific text used to build listener script blocks and calls: script tag
 * wrappers, function headers and footers, call syntax, statement terminators and comment markers,
 * plus the list of HTML tags written without a closing tag.
 */
using System;

namespace Infragistics.UltraChart.Render.ActiveImage {
	/// <summary>
	/// Class to make simple, OO-based view of scripting language constructs
	/// </summary>
	public class ScriptConstants
	{
		public static string[] excludeEndTags = new string[] {"AREA"};
		/// <summary>
		/// Matching is done after uppercasing, so "area" and "Area" both match "AREA".
		/// </summary>
		public static bool excludeEndTag(string k) {
			bool bRet=false;
			for(int i=0;i<excludeEndTags.Length;i++) {
				if (k.ToUpper().Equals(excludeEndTags[i])) {
					bRet=true;
					break;
				}
			}
			return bRet;
		}

		/// <summary>
		/// Entries come in JavaScript/VBScript pairs, one pair per construct at offsets 0, 2, 4, 6,
		/// 8 and 10; the language's integer value is added to the offset, so only 0 and 1 select
		/// within a pair.
		/// </summary>
		private static string[] constants={"JavaScript",
											  "VBScript",
											  "function ",
											  "Sub ",
											  " {",
											  "",
											  "} // end function",
											  "End Sub 'end function",
											  ";",
											  "",
											  "//",
											  "'"
										  };

		private static string[] tags={"<SCRIPT language=\"",
										 "</SCRIPT>"
									 };

		private ScriptLanguage language=ScriptLanguage.JavaScript;

		public ScriptConstants()
		{
			language=ScriptLanguage.JavaScript;
		}

		public ScriptConstants(ScriptLanguage lang)
		{
			language=lang;
		}

		public ScriptLanguage Language {
			get {
				return language;
			}
			set {
				language=value;
			}
		}

		public string getName() {
			return constants[(int)language];
		}

		public string getTagBegin() {
			return tags[0]+constants[(int)language]+"\">";
		}
    
		public string getTagEnd() {
			return tags[1];
		}

		public string getFuncOpen(string name, string args) {
			return constants[2+(int)language]+name+"("+args+")"+constants[4+(int)language];
		}

		/// <summary>
		/// JavaScript gives "f(a,b);", while other languages get the VBScript-style "f a,b " with
		/// no parentheses.
		/// </summary>
		public string getFuncCall(string name, string args) {
			if (language==ScriptLanguage.JavaScript) 
				return name+"("+args+");";
			else
				return name+" "+args+" ";
		}


		public string getFuncClose() {
			return constants[6+(int)language];
		}

		public string getStmtTerm() {
			return constants[8+(int)language];
		}


		public string getCommnentChar() {
			return constants[10+(int)language];
		}
	}
}

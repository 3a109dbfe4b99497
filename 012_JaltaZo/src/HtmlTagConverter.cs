using System;
using System.Text.RegularExpressions;
using System.Net;

namespace JaltaZo
{
	/// <summary>
	/// Turns texts written with HTML (incident descriptions, e-mail titles) into plain text.
	/// </summary>
	public class HtmlTagConverter
	{
		private static Regex _tagPattern = new Regex(@"<\s*/?\s*[a-zA-Z!][^>]*>");
		private static Regex _hiddenContentPattern = new Regex(@"<\s*(script|style|head)[^>]*>.*?<\s*/\s*\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static Regex _lineBreakPattern = new Regex(@"<\s*(br|/p|/div|/tr|/ul|/ol|/h[1-6])\s*/?\s*>", RegexOptions.IgnoreCase);
		private static Regex _listItemPattern = new Regex(@"<\s*li[^>]*>", RegexOptions.IgnoreCase);
		private static Regex _spacesPattern = new Regex(@"[ \t\r\n]+");
		private static Regex _blankLinesPattern = new Regex(@"\n( *\n)+");

		private HtmlTagConverter()
		{
		}

		/// <summary>
		/// True when the text holds at least one HTML tag.
		/// </summary>
		public static bool IsHtml(string text)
		{
			return (null != text) && _tagPattern.IsMatch(text);
		}

		/// <summary>
		/// Converts HTML-encoded characters (&amp;amp;, &amp;lt;, &amp;#39;, ...) back to symbols.
		/// </summary>
		public static string HtmlDecode(string text)
		{
			return WebUtility.HtmlDecode(text);
		}

		/// <summary>
		/// Converts the character codes of a text to the characters they stand for.
		/// </summary>
		public static string ConvertSpecialCharacterCodesToPlainText(string text)
		{
			return HtmlDecode(text);
		}

		/// <summary>
		/// Drops the tags of an HTML text, keeping line breaks of breaks, paragraphs, rows and list
		/// items, and decodes the character codes.
		/// </summary>
		public static string ConvertHtmlToPlainText(string html)
		{
			if (null == html)
			{
				return null;
			}
			string text = _hiddenContentPattern.Replace(html, "");
			text = _spacesPattern.Replace(text, " ");
			text = _listItemPattern.Replace(text, "\n- ");
			text = _lineBreakPattern.Replace(text, "\n");
			text = _tagPattern.Replace(text, "");
			text = HtmlDecode(text);
			text = _blankLinesPattern.Replace(text.Replace("\n ", "\n"), "\n\n");
			return text.Trim().Replace("\n", "\r\n");
		}
	}
}

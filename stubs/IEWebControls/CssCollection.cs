// Stand-in for CssCollection of the Internet Explorer web controls (Microsoft.Web.UI.WebControls),
// written from the callers in 013: a list of CSS declarations parsed from a "name: value;" string.
using System;
using System.Collections.Specialized;
using System.Text;

namespace Microsoft.Web.UI.WebControls
{
	/// <summary>
	/// CSS declarations in the order given. Values written in quotes ('#EEEEEE') lose the quotes;
	/// a declaration with an empty value is dropped.
	/// </summary>
	public class CssCollection
	{
		private NameValueCollection _declarations = new NameValueCollection();

		public static CssCollection FromString(string css)
		{
			CssCollection result = new CssCollection();
			if (null == css)
			{
				return result;
			}
			foreach (string declaration in css.Split(';'))
			{
				int colon = declaration.IndexOf(':');
				if (colon <= 0)
				{
					continue;
				}
				string name = declaration.Substring(0, colon).Trim().ToLower();
				string value = declaration.Substring(colon + 1).Trim();
				if (value.Length >= 2 && (value[0] == '\'' || value[0] == '"') && value[value.Length - 1] == value[0])
				{
					value = value.Substring(1, value.Length - 2).Trim();
				}
				if (name.Length > 0 && value.Length > 0)
				{
					result._declarations[name] = value;
				}
			}
			return result;
		}

		/// <summary>The declarations as a style attribute value ("name:value;...").</summary>
		public override string ToString()
		{
			StringBuilder text = new StringBuilder();
			foreach (string name in _declarations.AllKeys)
			{
				text.Append(name).Append(':').Append(_declarations[name]).Append(';');
			}
			return text.ToString();
		}
	}

	/// <summary>Helpers shared by the controls of this stand-in.</summary>
	internal sealed class ScriptText
	{
		private ScriptText()
		{
		}

		/// <summary>The text as a JavaScript string literal in single quotes.</summary>
		public static string Quote(string text)
		{
			if (null == text)
			{
				return "''";
			}
			return "'" + text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/") + "'";
		}
	}
}

// Stand-in for Microsoft SQL Server: splits T-SQL text into tokens (comments dropped, N'' strings
// and [names] made plain) and joins tokens back into PostgreSQL text.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
	public enum TokenKind
	{
		Word,
		String,
		Number,
		Variable,
		Global,
		Symbol
	}

	public class Token
	{
		public TokenKind Kind;
		public string Text;
		public string Upper;

		public Token(TokenKind kind, string text)
		{
			Kind = kind;
			Text = text;
			Upper = text.ToUpperInvariant();
		}

		public bool Is(string symbol)
		{
			return Kind == TokenKind.Symbol && Text == symbol;
		}

		public bool IsWord(string word)
		{
			return Kind == TokenKind.Word && string.Compare(Text, word, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public override string ToString()
		{
			return Text;
		}
	}

	public class TSqlLexer
	{
		private static readonly string[] Operators = new string[] { "<>", "<=", ">=", "!=", "::", "||", "=>" };

		public static List<Token> Lex(string sql)
		{
			List<Token> tokens = new List<Token>();
			int i = 0;
			int n = sql.Length;
			while (i < n)
			{
				char c = sql[i];
				if (char.IsWhiteSpace(c))
				{
					i++;
				}
				else if (c == '-' && i + 1 < n && sql[i + 1] == '-')
				{
					while (i < n && sql[i] != '\n')
					{
						i++;
					}
				}
				else if (c == '/' && i + 1 < n && sql[i + 1] == '*')
				{
					int end = sql.IndexOf("*/", i + 2);
					i = end < 0 ? n : end + 2;
				}
				else if (c == '\'' || (c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'')
				{
					int start = c == '\'' ? i : i + 1;
					int j = start + 1;
					while (j < n && !(sql[j] == '\'' && (j + 1 >= n || sql[j + 1] != '\'')))
					{
						j += sql[j] == '\'' ? 2 : 1;
					}
					tokens.Add(new Token(TokenKind.String, sql.Substring(start, Math.Min(j, n - 1) - start + 1)));
					i = j + 1;
				}
				else if (c == '[' || c == '"')
				{
					char close = c == '[' ? ']' : '"';
					StringBuilder name = new StringBuilder();
					int j = i + 1;
					while (j < n && !(sql[j] == close && (j + 1 >= n || sql[j + 1] != close)))
					{
						name.Append(sql[j]);
						j += sql[j] == close ? 2 : 1;
					}
					i = j + 1;
					string text = name.ToString();
					// A delimited name of only letters, digits and _ loses its delimiters here, so
					// PostgreSQL folds it to lower case and [MyTable] only finds mytable.
					tokens.Add(IsPlainName(text) ? new Token(TokenKind.Word, text) : new Token(TokenKind.Word, "\"" + text.Replace("\"", "\"\"") + "\""));
				}
				else if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
				{
					int j = i + 2;
					while (j < n && Uri.IsHexDigit(sql[j]))
					{
						j++;
					}
					tokens.Add(new Token(TokenKind.String, "'\\x" + sql.Substring(i + 2, j - i - 2) + "'"));
					tokens.Add(new Token(TokenKind.Symbol, "::"));
					tokens.Add(new Token(TokenKind.Word, "bytea"));
					i = j;
				}
				else if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(sql[i + 1]))
				{
					int j = i;
					while (j < n && (char.IsDigit(sql[j]) || sql[j] == '.' || (sql[j] == 'e' || sql[j] == 'E') && j + 1 < n && (char.IsDigit(sql[j + 1]) || sql[j + 1] == '-')))
					{
						j += (sql[j] == 'e' || sql[j] == 'E') ? 2 : 1;
					}
					tokens.Add(new Token(TokenKind.Number, sql.Substring(i, j - i)));
					i = j;
				}
				else if (c == '@' || IsNameChar(c))
				{
					int j = i;
					while (j < n && sql[j] == '@')
					{
						j++;
					}
					int at = j - i;
					while (j < n && IsNameChar(sql[j]))
					{
						j++;
					}
					TokenKind kind = at == 0 ? TokenKind.Word : at == 1 ? TokenKind.Variable : TokenKind.Global;
					tokens.Add(new Token(kind, sql.Substring(i, j - i)));
					i = j;
				}
				else
				{
					string symbol = c.ToString();
					if (i + 1 < n && Array.IndexOf(Operators, sql.Substring(i, 2)) >= 0)
					{
						symbol = sql.Substring(i, 2);
					}
					tokens.Add(new Token(TokenKind.Symbol, symbol));
					i += symbol.Length;
				}
			}
			return tokens;
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';
		}

		private static bool IsPlainName(string text)
		{
			if (text.Length == 0 || char.IsDigit(text[0]))
			{
				return false;
			}
			foreach (char c in text)
			{
				if (!char.IsLetterOrDigit(c) && c != '_')
				{
					return false;
				}
			}
			return true;
		}

		public static string Join(List<Token> tokens)
		{
			StringBuilder sql = new StringBuilder();
			for (int i = 0; i < tokens.Count; i++)
			{
				if (i > 0 && !tokens[i].Is(".") && !tokens[i - 1].Is(".") && !tokens[i].Is("::") && !tokens[i - 1].Is("::"))
				{
					sql.Append(' ');
				}
				sql.Append(tokens[i].Text);
			}
			return sql.ToString();
		}
	}
}

/*
 * Splits a string into tokens, moving a cursor forward one token at a time. A token is one of four
 * kinds: a {n} length prefix followed by CRLF and n characters; a double-quoted string with
 * backslash escapes; a parenthesized group kept whole; or a run of characters up to the next
 * space. b() and a(bool) return the next token and step over one trailing space, while c() tells
 * whether input remains. Static helpers unescape and quote strings.
 */
using System;
using nsoftware.core;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using ipw61b = nsoftware.core.j2cs.ipw61b;

namespace nsoftware.core {
	internal class ipw61bf {
		/// <summary>
		/// Creates a new ipw61bf object from the specified ipw61aa
		/// </summary>
		internal ipw61bf(j2cs.ipw61aa str) {
			arrStr = str;
			intStrLength = str.d();
		}

		/// <summary>
		/// Tokenizes info with its first and last characters removed, so "(a b)" is read as "a b".
		/// </summary>
		internal ipw61bf(j2cs.ipw61aa info, bool b)
			: this(j2cs.ipw61aa.a(info.a(1, info.d() - 1))) {
		}

		internal j2cs.ipw61aa b() {
			return a(true);
		}

		internal j2cs.ipw61aa a(bool b) {
			try {
				int startIndex = intIndex;
				int endIndex;

				char ch = arrStr.b(intIndex++);
				j2cs.ipw61aa ret;

				// Trace for "{3}\r\nabc rest": right is 2 and len is 3. The cursor moves to
				// 2+1+2+3 = 8, then past the space to 9, and the token is "abc".
				if (ch == '{') {
					// Need to find the length to skip over ourselves
					j2cs.ipw61aa lenstr;
					int right, len;
					right = arrStr.b('}', intIndex);
					lenstr = j2cs.ipw61aa.a(arrStr.a(startIndex + 1, right));
					len = ipw61cy.i(lenstr);
					intIndex = right + 1 + h.d() + len;
					endIndex = intIndex;
					if (intIndex < intStrLength && arrStr.b(intIndex) == ' ') intIndex++;
					ret = j2cs.ipw61aa.a(arrStr.a(right + 1 + h.d(), endIndex));
				} else if (ch == '"') {
					ipw61b ret2 = new ipw61b();
					// The helper stops at the closing quote. Adding 2 steps over that quote and
					// one following character, so for "ab" x the cursor lands on x.
					intIndex = a(arrStr, intIndex, ret2) + 2;
					ret = ret2.b();
				} else if (ch == '(') {
					int count = 1;
					while (intIndex < intStrLength) {
						ch = arrStr.b(intIndex++);
						if (ch == '"') {
							for (intIndex = arrStr.b('"', intIndex); arrStr.b(intIndex - 1) == '\\'; intIndex = arrStr.b('"', intIndex + 1)) {
							}
							intIndex++;
						} else if (ch == '{') {
							j2cs.ipw61aa lenstr;
							int len, right;
							right = arrStr.b('}', intIndex);
							lenstr = j2cs.ipw61aa.a(arrStr.a(intIndex, right));
							len = ipw61cy.i(lenstr);
							intIndex = right + 1 + h.d() + len;
						}
						else if (ch == '(') count++;
						else if (ch == ')') count--;
						if (count == 0) break;
					}
					endIndex = intIndex;
					if (intIndex < intStrLength && arrStr.b(intIndex) == ' ') intIndex++;
					ret = j2cs.ipw61aa.a(arrStr.a(startIndex, endIndex));
				} else {
					// If no space follows, the search gives 0 here. The cursor then moves one past
					// the end, the token runs to the end of the string, and c() becomes false.
					intIndex = arrStr.b(' ', intIndex) + 1;
					if (intIndex == 0) intIndex = intStrLength + 1;
					ret = j2cs.ipw61aa.a(arrStr.a(startIndex, intIndex - 1));
				}
				return ret;
			}
			catch (Exception) {
				intIndex = intStrLength;
				return j2cs.ipw61aa.a("");
			}
		}

		/// <summary>
		/// Returns the text between the last quote and the unescaped quote before it, with escapes
		/// left in place. For x "a\"b", it returns a\"b.
		/// </summary>
		internal j2cs.ipw61aa a() {
			try {
				int last = arrStr.a('"');
				int right = arrStr.a('"', last - 1);
				while (arrStr.b(right - 1) == '\\') {
					right = arrStr.a('"', right - 1);
				}
				return j2cs.ipw61aa.a(arrStr.a(right + 1, last));
			} catch (Exception) {
				return j2cs.ipw61aa.a("");
			}
		}

		/// <summary>
		/// Copies characters up to the first unescaped quote. A backslash before a quote or another
		/// backslash keeps only the second character. A backslash before any other character keeps
		/// both. Returns the index of the closing quote, or the length if there is none.
		/// </summary>
		internal static int a(j2cs.ipw61aa str, int index, ipw61b ret) {
			char c;
			for (; index < str.d(); index++) {
				if ((c = str.b(index)) == '"') {
					break;
				} else if (c == '\\') {
					++index;
					char c2 = (index < str.d()) ? str.b(index) : '\\';
					if (c2 != '"' && c2 != '\\') {
						ret.a(c);
					}
					c = c2;
				}
				ret.a(c);
			}
			return index;
		}

		/// <summary>
		/// Escapes backslashes and quotes inside the string, but drops them entirely at the first
		/// and last positions, then wraps the result in quotes. So "ab" (with its quotes) yields
		/// "ab", and a"b yields "a\"b".
		/// </summary>
		internal static j2cs.ipw61aa a(j2cs.ipw61aa Str) {
			ipw61b ret = new ipw61b();
			char c;
			for (int i = 0; i < Str.d(); i++) {
				c = Str.b(i);
				if (c == '\\' || c == '\"') {
					if (i == 0 || (i + 1) == Str.d()) continue;
					ret.a('\\');
				}
				ret.a(c);
			}
			return j2cs.ipw61aa.a(string.Concat("\"", j2cs.ipw61aa.a(ret.b()), "\""));
		}

		internal bool c() {
			return (intIndex < intStrLength);
		}

		/// <summary>
		/// CRLF. Its length (2) is the gap skipped between a {n} prefix and its n characters.
		/// </summary>
		public static j2cs.ipw61aa h = j2cs.ipw61aa.a("\r\n");

		#region Fields

		const char OPENCOM = '(';
		const char CLOSECOM = ')';

		const char OPENBRACE = '{';
		const char CLOSEBRACE = '}';
		const char QUOTE = '\"';
		const char BACKSLASH = '\\';
		const char BLANK = ' ';

		private j2cs.ipw61aa arrStr;
		private int intStrLength;
		/// <summary>
		/// The cursor position. Reading with b() or a(bool) only moves it forward.
		/// </summary>
		private int intIndex = 0;

		#endregion
	}
}

/*
 * Parses "\r\n"-separated header lines into name and value pairs, joining a line with any
 * following lines that begin with a space or tab. c(text) stores the text, and b() must then run
 * to fill names and values, which c(), a(index) and b(index) read.
 */
using System.Net.Sockets;

using nsoftware.core;
using nsoftware.core.j2cs;


namespace nsoftware.core {
	internal class ipw61ea {
		/// <summary>
		/// Joins lines from start until a line is followed by one not beginning with space or tab,
		/// or the text ends. The "\r\n" pairs are dropped but leading whitespace is kept, so "A:
		/// 1\r\n 2\r\nB" gives "A: 1 2".
		/// </summary>
		internal static j2cs.ipw61aa a(j2cs.ipw61aa text, int start)
		{
			j2cs.ipw61aa unfolded = j2cs.ipw61aa.a("");
			while(start < text.d())
			{
				int lineEnd = text.b("\r\n", start);
				if(lineEnd == -1)
				{
					unfolded = (j2cs.ipw61aa.a(unfolded, (j2cs.ipw61aa.a(text.a(start)))));
					break;
				}
				else
				{
					unfolded = (j2cs.ipw61aa.a(unfolded, (j2cs.ipw61aa.a(text.a(start, lineEnd)))));
				}
				start = lineEnd + 2;
				if(start == text.d() || !ipw61ea.a(text.b(start)))
				{
					j2cs.ipw61aa result = unfolded;
					return result;
				}
			}
			j2cs.ipw61aa remaining = unfolded;
			return remaining;
		}

		/// <summary>
		/// Lines that are empty or start with space or tab have no name. Otherwise the name is
		/// everything before the first colon, or the whole line when there is none.
		/// </summary>
		internal static j2cs.ipw61aa b(j2cs.ipw61aa line)
		{
			j2cs.ipw61aa result;
			if(line.d() == 0 || line.g(" ") || line.g("\t"))
			{
				result = (j2cs.ipw61aa.a(""));
			}
			else
			{
				int colon = line.b(':');
				if(colon == -1)
				{
					colon = line.d();
				}
				result = (j2cs.ipw61aa.a(line.a(0, colon)));
			}
			return result;
		}

		/// <summary>
		/// A continuation line loses its first character. Otherwise the value is taken after ": ",
		/// then after a bare ':', and is empty when there is no colon.
		/// </summary>
		internal static j2cs.ipw61aa a(j2cs.ipw61aa line)
		{
			j2cs.ipw61aa result;
			if(line.g(" ") || line.g("\t"))
			{
				result = (j2cs.ipw61aa.a(line.a(1)));
			}
			else
			{
				int separator = line.f(": ");
				if(separator != -1)
				{
					result = (j2cs.ipw61aa.a(line.a(separator + 2)));
				}
				else
				{
					separator = line.b(':');
					result = (j2cs.ipw61aa.a(separator == -1?"":line.a(separator + 1)));
				}
			}
			return result;
		}

		static bool a(char ch)
		{
			bool result = ch == ' ' || ch == '\t';
			return result;
		}

		private static int MaxHeaders = 500;

		private j2cs.ipw61aa headerText = j2cs.ipw61aa.a("");

		private int position = 0;

		private j2cs.ipw61aa[] names = new j2cs.ipw61aa[MaxHeaders];

		private j2cs.ipw61aa[] values = new j2cs.ipw61aa[MaxHeaders];

		private int count = 0;

		public void c(j2cs.ipw61aa text)
		{
			headerText = text;
			return;
		}

		public int c()
		{
			int result = count;
			return result;
		}

		/// <summary>
		/// index should stay below c(); later slots may hold entries from an earlier parse or null.
		/// </summary>
		public j2cs.ipw61aa a(int index)
		{
			j2cs.ipw61aa result = names[index];
			return result;
		}

		public j2cs.ipw61aa b(int index)
		{
			j2cs.ipw61aa result = values[index];
			return result;
		}

		private j2cs.ipw61aa a()
		{
			j2cs.ipw61aa line = j2cs.ipw61aa.a("");
			while(position < headerText.d())
			{
				int lineEnd = headerText.b("\r\n", position);
				if(lineEnd == -1)
				{
					int lineStart = position;
					position = headerText.d();
					j2cs.ipw61aa lastLine = j2cs.ipw61aa.a(headerText.a(lineStart));
					return lastLine;
				}
				line = (j2cs.ipw61aa.a(line, (j2cs.ipw61aa.a(headerText.a(position, lineEnd)))));
				position = lineEnd + 2;
				if(position == headerText.d() || !ipw61ea.a(headerText.b(position)))
				{
					j2cs.ipw61aa unfolded = line;
					return unfolded;
				}
			}
			j2cs.ipw61aa result = line;
			return result;
		}

		public void b()
		{
			count = 0;
			position = 0;
			while(position < headerText.d())
			{
				j2cs.ipw61aa line = a();
				// Both arrays start at 500 slots and double together when full, so the header
				// count has no fixed limit.
				if(count == names.Length)
				{
					System.Array.Resize(ref names, names.Length * 2);
					System.Array.Resize(ref values, values.Length * 2);
				}
				int colon = line.b(':');
				if(colon == -1)
				{
					names[count] = (j2cs.ipw61aa.a(line.a(0)));
					values[count] = (j2cs.ipw61aa.a(""));
				}
				else
				{
					names[count] = (j2cs.ipw61aa.a(line.a(0, colon)));
					// The value starts two characters after the colon, skipping the expected
					// space: "To: b" gives name "To" and value "b".
					values[count] = (j2cs.ipw61aa.a(colon + 2 <= line.d() ? line.a((colon + 2)) : ""));
				}
				count++;
			}
		}
	}

}

/*
 * Two tokenizers over ipw61aa text. StringTokenizer walks its source left to right: each NextToken
 * call ends at the next delimiter position, and Remainder gives what follows the last token.
 * AddressListTokenizer reads one token ahead: b returns the pending token and reads the next,
 * while a reports whether one is pending. ReadToken splits on commas but ignores commas inside
 * double quotes and keeps only the contents of angle brackets.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class StringTokenizer
	{
		private ipw61aa source;
		
		private ipw61aa delimiter;
		
		private int tokenStart;
		
		/// <summary>
		/// Starts at -1 so the first token begins at index 0; each later call resumes one past the
		/// previous tokenEnd.
		/// </summary>
		private int tokenEnd = -1;
		
		internal StringTokenizer(ipw61aa source, ipw61aa delimiter) {
			this.source = source != null ? source : Empty;
			this.delimiter = delimiter != null ? delimiter : Empty;
		}
		
		internal ipw61aa NextToken() {
			this.tokenStart = this.tokenEnd + 1;
			if (this.tokenStart < this.source.d()) {
				this.tokenEnd = this.source.b(ipw61aa.a(this.delimiter), this.tokenStart);
				// A search result of -1 makes the token run to d(). Calls after the last token
				// take the else branch and return empty text.
				if (this.tokenEnd == -1) {
					this.tokenEnd = this.source.d();
				}
				return ipw61aa.a(this.source.a(this.tokenStart, this.tokenEnd));
			}
			else {
				return ipw61aa.a("");
			}
		}
		
		internal ipw61aa Remainder() {
			if (this.tokenEnd + 1 < this.source.d()) {
				return ipw61aa.a(this.source.a(this.tokenEnd + 1));
			}
			else {
				return ipw61aa.a("");
			}
		}
		
		public static ipw61aa Empty = ipw61aa.a("");
	}
	
	internal class AddressListTokenizer : ipw61z
	{
		public override object b() {
			object current = this.next;
			this.next = this.ReadToken();
			return current;
		}
		
		private object ReadToken() {
			while (true) {
				if (this.position == this.end) {
					if (this.state == Normal && this.tokenStart < this.position) {
						int start = this.tokenStart;
						this.tokenStart = this.position;
						return this.text.a(start, this.position);
					}
					else {
						return null;
					}
				}
				char ch = this.text.b(this.position++);
				switch (this.state) {
				// A closing quote moves tokenStart past itself, so the quoted text is not part of
				// the token. For "x, y" <a>, b the first token is the span between the angle
				// brackets, and the second runs from after the comma to the end.
				case InQuotes:
					if (ch == '"') {
						this.state = Normal;
						this.tokenStart = this.position;
					}
					break;
				case InAngleBrackets:
					if (ch == '>') {
						this.state = AfterAngleBrackets;
						return this.text.a(this.tokenStart, this.position - 1);
					}
					if (ch == ',') {
						this.state = Normal;
						this.tokenStart = this.position;
					}
					break;
				case AfterAngleBrackets:
					if (ch == ',') {
						this.state = Normal;
						this.tokenStart = this.position;
					}
					break;
				case Normal:
					if (ch == '"') {
						this.state = InQuotes;
					}
					else if (ch == '<') {
						this.state = InAngleBrackets;
						this.tokenStart = this.position;
					}
					else if (ch == ',') {
						this.state = Normal;
						int start = this.tokenStart;
						this.tokenStart = this.position;
						return this.text.a(start, this.position - 1);
					}
					break;
				}
			}
		}
		
		public override bool a() {
			return this.next != null;
		}
		
		private const int InQuotes = 1;
		
		private const int InAngleBrackets = 2;
		
		private const int Normal = 3;
		
		private const int AfterAngleBrackets = 4;
		
		private int state;
		
		private int tokenStart;
		
		private int position;
		
		private int end;
		
		private object next;
		
		private ipw61aa text;
	}
}

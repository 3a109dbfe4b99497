/*
 * A growable byte buffer whose valid bytes sit in buffer[0, length). Capacity starts at 256, and
 * EnsureCapacity enlarges the array before any write that would overflow it. Set and SetOrAppend
 * keep the caller's array itself, so later edits change that array. ToArray builds a new array,
 * while GetBuffer returns the backing one, which can be longer than Length. The instance searches
 * reuse the static ones, bounded by length.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ByteBuffer
	{
		public void SetCollectGarbage(bool collectGarbage) {
			this.collectGarbage = collectGarbage;
		}
		
		internal ByteBuffer SetCharset(j2cs.ipw61aa charset) {
			this.charset = charset;
			return this;
		}
		
		/// <summary>
		/// Keeps the current array only if its capacity is exactly 256; a grown or adopted array is
		/// replaced.
		/// </summary>
		internal void Reset() {
			this.length = 0;
			if (this.buffer.Length != 256) {
				this.buffer = new byte[256];
			}
		}
		
		internal ByteBuffer Set(byte[] data, int length) {
			this.buffer = data;
			this.length = length;
			return this;
		}
		
		internal ByteBuffer Set(byte[] data) {
			return this.Set(data, data.Length);
		}
		
		internal ByteBuffer SetOrAppend(byte[] data) {
			return this.length == 0 ? this.Set(data) : this.Append(data);
		}
		
		internal ByteBuffer Append(ByteBuffer other) {
			this.Append(other.ToArray());
			return this;
		}
		
		internal ByteBuffer Append(byte[] data) {
			return this.Append(data, 0, data.Length);
		}
		
		/// <summary>
		/// end is an exclusive index, so count is end - start; a null array leaves the buffer as it
		/// was.
		/// </summary>
		internal ByteBuffer Append(byte[] data, int start, int end) {
			if (data != null) {
				int count = end - start;
				this.EnsureCapacity(count);
				nsoftware.core.j2cs.ipw61c.a(data, start, this.buffer, this.length, count);
				this.length += count;
			}
			return this;
		}
		
		internal ByteBuffer Append(int value) {
			return this.Append(ipw61em.c(value));
		}
		
		internal ByteBuffer Append(byte value) {
			this.EnsureCapacity(1);
			this.buffer[this.length++] = value;
			return this;
		}
		
		internal ByteBuffer Remove(int start, int end) {
			// Empty or out-of-range spans are ignored. Otherwise the tail starting at end goes to
			// start, so Remove(2, 5) on 10 bytes leaves length 7.
			if (0 <= start && start < end && end <= this.length) {
				nsoftware.core.j2cs.ipw61c.a(this.buffer, end, this.buffer, start, this.length - end);
				this.length -= end - start;
			}
			return this;
		}
		
		internal ByteBuffer Truncate(int start) {
			return this.Remove(start, this.length);
		}
		
		internal ByteBuffer Replace(byte[] find, byte[] replacement, int start) {
			// Nothing happens unless start lies inside the content. For each match, the tail is
			// moved first to open or close the gap, then the replacement is written. Searching
			// resumes after the inserted bytes, so a replacement that contains find cannot loop.
			// For example, swapping one byte for two at index 1 of 3 bytes gives growth 1 and
			// length 4. A shorter replacement gives negative growth, which EnsureCapacity ignores.
			if (0 <= start && start < this.length) {
				int index;
				while ((index = this.IndexOf(find, start)) != -1) {
					int tailStart = index + find.Length;
					int newTailStart = index + replacement.Length;
					int growth = newTailStart - tailStart;
					this.EnsureCapacity(growth);
					nsoftware.core.j2cs.ipw61c.a(this.buffer, tailStart, this.buffer, newTailStart, this.length - tailStart);
					nsoftware.core.j2cs.ipw61c.a(replacement, 0, this.buffer, index, replacement.Length);
					start = index + replacement.Length;
					this.length += growth;
				}
			}
			return this;
		}
		
		internal ByteBuffer Replace(byte[] find, byte[] replacement) {
			return this.Replace(find, replacement, 0);
		}
		
		private void EnsureCapacity(int extra) {
			int required = this.length + extra;
			if (this.buffer.Length < required) {
				// New capacity is required plus a quarter: 250 bytes plus 10 more need 260 and
				// allocate 325. Only the first length bytes are passed to the new array.
				byte[] grown = new byte[(required + required / 4)];
				nsoftware.core.j2cs.ipw61c.a(this.buffer, 0, grown, 0, this.length);
				this.buffer = grown;
				if (this.collectGarbage) {
					System.GC.Collect();
				}
			}
		}
		
		internal static int IndexOf(byte[] source, byte[] pattern, int start, int end) {
			// last is one past the final start at which the pattern still fits before end. For
			// example, end 10 and a 3-byte pattern give last 8, so i stops at 7. An empty pattern,
			// or one longer than end + 1, returns -1.
			int last = end - pattern.Length + 1;
			if (pattern.Length == 0 || last < 0) {
				return -1;
			}
			byte first = pattern[0];
			for (int i = start; i < last; i++) {
				if (source[i] == first) {
					int j;
					for (j = 1; j < pattern.Length; j++) {
						if (source[i + j] != pattern[j]) {
							break;
						}
					}
					if (j == pattern.Length) {
						return i;
					}
				}
			}
			return -1;
		}
		
		internal static int IndexOf(byte[] source, byte[] pattern) {
			return ByteBuffer.IndexOf(source, pattern, 0, source.Length);
		}
		
		internal int IndexOf(byte[] pattern, int start) {
			return ByteBuffer.IndexOf(this.buffer, pattern, start, this.length);
		}
		
		internal int IndexOf(byte[] pattern) {
			return ByteBuffer.IndexOf(this.buffer, pattern, 0, this.length);
		}
		
		internal static int LastIndexOf(byte[] source, byte[] pattern, int start, int stop) {
			// start is the last index a match may cover, and it becomes the last possible match
			// start: 9 with a 3-byte pattern gives 7. The scan runs downward and stops before
			// stop, so -1 searches through index 0.
			start -= pattern.Length - 1;
			if (start < 0) {
				return -1;
			}
			byte first = pattern[0];
			for (int i = start; i > stop; i--) {
				if (source[i] == first) {
					int j;
					for (j = 1; j < pattern.Length; j++) {
						if (source[i + j] != pattern[j]) {
							break;
						}
					}
					if (j == pattern.Length) {
						return i;
					}
				}
			}
			return -1;
		}
		
		internal static int LastIndexOf(byte[] source, byte[] pattern) {
			return ByteBuffer.LastIndexOf(source, pattern, source.Length - 1, -1);
		}
		
		internal int LastIndexOf(byte[] pattern, int start) {
			return ByteBuffer.LastIndexOf(this.buffer, pattern, start, -1);
		}
		
		internal int LastIndexOf(byte[] pattern) {
			return ByteBuffer.LastIndexOf(this.buffer, pattern, this.length - 1, -1);
		}
		
		internal byte ByteAt(int index) {
			return this.buffer[index];
		}
		
		internal byte[] ToArray() {
			byte[] result = new byte[this.length];
			nsoftware.core.j2cs.ipw61c.a(this.buffer, 0, result, 0, this.length);
			return result;
		}
		
		internal byte[] ToArray(int start, int end) {
			byte[] result = new byte[end - start];
			nsoftware.core.j2cs.ipw61c.a(this.buffer, start, result, 0, end - start);
			return result;
		}
		
		internal byte[] ToArray(int start) {
			return this.ToArray(start, this.length);
		}
		
		internal int Length() {
			return this.length;
		}
		
		internal byte[] GetBuffer() {
			return this.buffer;
		}
		
		internal static bool AreEqual(byte[] first, byte[] second) {
			if (first == null || second == null || first.Length != second.Length) {
				return false;
			}
			for (int i = 0; i < first.Length; i++) {
				if (first[i] != second[i]) {
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Gives the first index whose candidate AreEqual accepts, or -1; a null value, or two
		/// nulls, never match.
		/// </summary>
		internal static int IndexOfMatch(byte[] value, byte[][] candidates) {
			for (int i = 0; i < candidates.Length; i++) {
				if (ByteBuffer.AreEqual(value, candidates[i])) {
					return i;
				}
			}
			return -1;
		}
		
		public j2cs.ipw61aa ToText() {
			return ipw61em.b(this.buffer, 0, this.length);
		}
		
		public j2cs.ipw61aa ToDecodedText() {
			return ipw61em.a(this.buffer, 0, this.length, this.charset);
		}
		
		private byte[] buffer = new byte[256];
		
		private int length;
		
		private j2cs.ipw61aa charset;
		
		private bool collectGarbage = false;
		
		public ByteBuffer() {
		}
	}
}

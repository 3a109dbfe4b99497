/*
 * Reads text lines from a stream, treating each byte as one character.
 */
using System.IO;
using System.Text;

namespace nsoftware.core {
  internal class ipw61aq {
	private Stream stream;

	internal ipw61aq(Stream stream) {
	  this.stream = stream;
	}

	internal string a() {
	  StringBuilder b = new StringBuilder();
	  while (true) {
		int num = stream.ReadByte();
		if (num == -1) {
		  string result = b.Length != 0?b.ToString():null;
		  string str = result;
		  return str;
		}
		// A carriage return ends the line and the byte after it is dropped; end of stream returns
		// any leftover text, or null if there is none.
		if (num == 13) {
		  stream.ReadByte();
		  string result = b.ToString();
		  string str = result;
		  return str;
		}
		b.Append((char) num);
	  }
	}
  }
}

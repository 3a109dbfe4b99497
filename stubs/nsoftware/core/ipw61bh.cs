// Stand-in for nsoftware.core.ipw61bh (missing): the codec engine behind the Netcode component.
// It encodes and decodes base64 (RFC 2045) and quoted-printable (RFC 2045), to and from memory or
// a file. The Mime stand-in uses its decoders too.
using System;
using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61bh : ipw61b7
	{
		// Format values (they agree with NetcodeFormats).
		internal const int Base64 = 0;
		internal const int QuotedPrintable = 1;

		private readonly ipw61e4 sink;
		private byte[] decoded = new byte[0];
		private byte[] encoded = new byte[0];
		private string fileName = "";
		private int format;
		private bool intelliCode = true;
		private string mode = "0755";
		private bool overwrite;
		private int progressStep = 1;
		private int fileCount;

		internal ipw61bh(object owner, object context) : base(owner)
		{
			sink = context as ipw61e4;
		}

		// DecodedData, EncodedData.
		internal void a(byte[] data) { decoded = data == null ? new byte[0] : data; }
		internal byte[] ak() { return decoded; }
		internal void b(byte[] data) { encoded = data == null ? new byte[0] : data; }
		internal byte[] j() { return encoded; }

		internal void a(byte[] data, int offset, int length)
		{
			decoded = new byte[length];
			Array.Copy(data, offset, decoded, 0, length);
		}

		internal void b(byte[] data, int offset, int length)
		{
			encoded = new byte[length];
			Array.Copy(data, offset, encoded, 0, length);
		}

		// Other settings.
		internal void d(j2cs.ipw61aa name) { fileName = j2cs.ipw61aa.a(name); }
		internal j2cs.ipw61aa v() { return j2cs.ipw61aa.a(fileName); }
		internal void e(int value) { format = value; }
		internal int ad() { return format; }
		internal void b(bool value) { intelliCode = value; }
		internal bool k() { return intelliCode; }
		internal void b(j2cs.ipw61aa value) { mode = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa af() { return j2cs.ipw61aa.a(mode); }
		internal void a(bool value) { overwrite = value; }
		internal bool ac() { return overwrite; }
		internal void d(int value) { progressStep = value; }
		internal int n() { return progressStep; }
		internal int p() { return fileCount; }

		// DecodeToString: EncodedData decoded into DecodedData.
		internal void m()
		{
			decoded = Decode(format, encoded);
			Progress();
		}

		// EncodeToString: DecodedData encoded into EncodedData.
		internal void w()
		{
			encoded = Encode(format, decoded);
			Progress();
		}

		// DecodeToFile: EncodedData decoded into the file FileName.
		internal void y()
		{
			WriteFile(Decode(format, encoded));
			Progress();
		}

		// EncodeToFile: DecodedData encoded into the file FileName.
		internal void ab()
		{
			WriteFile(Encode(format, decoded));
			Progress();
		}

		private void WriteFile(byte[] data)
		{
			if (fileName.Length == 0)
				throw new ipw61cs(283, j2cs.ipw61aa.a("No file given."));
			if (File.Exists(fileName) && !overwrite)
				throw new ipw61cs(285, j2cs.ipw61aa.a("File exists and Overwrite is false: " + fileName));
			using (FileStream f = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				f.Write(data, 0, data.Length);
			fileCount = 1;
		}

		/// <summary>
		/// A single progress report of 100 percent is given after each operation, and ProgressStep
		/// is stored but never read, while Netcode reports progress in steps of ProgressStep
		/// percent as it works.
		/// </summary>
		private void Progress()
		{
			if (sink != null)
				sink.a(100);
		}

		/// <summary>
		/// Only base64 and quoted-printable are handled here, and any other Format value throws
		/// error 281, while the Netcode component also offers other formats such as UUEncode and
		/// URL encoding.
		/// </summary>
		private static byte[] Decode(int format, byte[] data)
		{
			if (format == Base64)
				return DecodeBase64(j2cs.ipw61aa.a(Encoding.ASCII.GetString(data)));
			if (format == QuotedPrintable)
				return DecodeQuotedPrintable(data);
			throw new ipw61cs(281, j2cs.ipw61aa.a("Unsupported format: " + format));
		}

		private static byte[] Encode(int format, byte[] data)
		{
			if (format == Base64)
				return Encoding.ASCII.GetBytes(Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks));
			if (format == QuotedPrintable)
				return EncodeQuotedPrintable(data);
			throw new ipw61cs(281, j2cs.ipw61aa.a("Unsupported format: " + format));
		}

		// Base64: characters outside the alphabet are skipped; missing padding is tolerated.
		internal static byte[] DecodeBase64(j2cs.ipw61aa text)
		{
			string s = j2cs.ipw61aa.a(text);
			MemoryStream result = new MemoryStream();
			int bits = 0, count = 0;
			foreach (char c in s) {
				int v;
				if (c >= 'A' && c <= 'Z') v = c - 'A';
				else if (c >= 'a' && c <= 'z') v = c - 'a' + 26;
				else if (c >= '0' && c <= '9') v = c - '0' + 52;
				else if (c == '+') v = 62;
				else if (c == '/') v = 63;
				else if (c == '=') break;
				else continue;
				bits = (bits << 6) | v;
				count += 6;
				if (count >= 8) {
					count -= 8;
					result.WriteByte((byte)(bits >> count));
					bits &= (1 << count) - 1;
				}
			}
			return result.ToArray();
		}

		// Quoted-printable: =XX escapes and "=" soft line breaks; anything else is kept as it is.
		internal static byte[] DecodeQuotedPrintable(byte[] data)
		{
			MemoryStream result = new MemoryStream();
			for (int i = 0; i < data.Length; i++) {
				byte b = data[i];
				if (b != (byte)'=') {
					result.WriteByte(b);
					continue;
				}
				int hi = i + 1 < data.Length ? Hex(data[i + 1]) : -1;
				int lo = i + 2 < data.Length ? Hex(data[i + 2]) : -1;
				if (hi >= 0 && lo >= 0) {
					result.WriteByte((byte)(hi * 16 + lo));
					i += 2;
					continue;
				}
				// A soft line break: "=" then optional blanks then CRLF or LF.
				int j = i + 1;
				while (j < data.Length && (data[j] == (byte)' ' || data[j] == (byte)'\t'))
					j++;
				if (j < data.Length && data[j] == 13 && j + 1 < data.Length && data[j + 1] == 10) {
					i = j + 1;
				} else if (j < data.Length && data[j] == 10) {
					i = j;
				} else if (j == data.Length) {
					i = j;
				} else {
					result.WriteByte(b);
				}
			}
			return result.ToArray();
		}

		private static int Hex(byte b)
		{
			if (b >= (byte)'0' && b <= (byte)'9') return b - '0';
			if (b >= (byte)'A' && b <= (byte)'F') return b - 'A' + 10;
			if (b >= (byte)'a' && b <= (byte)'f') return b - 'a' + 10;
			return -1;
		}

		private static byte[] EncodeQuotedPrintable(byte[] data)
		{
			StringBuilder result = new StringBuilder();
			int lineLength = 0;
			for (int i = 0; i < data.Length; i++) {
				byte b = data[i];
				if (b == 13 && i + 1 < data.Length && data[i + 1] == 10) {
					result.Append("\r\n");
					i++;
					lineLength = 0;
					continue;
				}
				string piece;
				bool lineEndNext = i + 1 == data.Length || data[i + 1] == 13;
				if ((b >= 33 && b <= 126 && b != (byte)'=') || ((b == 32 || b == 9) && !lineEndNext))
					piece = ((char)b).ToString();
				else
					piece = "=" + b.ToString("X2");
				if (lineLength + piece.Length > 75) {
					result.Append("=\r\n");
					lineLength = 0;
				}
				result.Append(piece);
				lineLength += piece.Length;
			}
			return Encoding.ASCII.GetBytes(result.ToString());
		}
	}
}

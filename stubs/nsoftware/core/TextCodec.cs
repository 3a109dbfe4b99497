// Stand-in (the library's class is not named by any present file; its field is ipw61cc.ag):
// turns received bytes into text (l(byte[]); a character split between two pieces is kept for
// the next) and text to send into bytes (l(text)), each in its character set (m: of received
// text, p: of sent text; the platform's default until set).
using System;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class TextCodec
	{
		private Decoder decoder = nsoftware.core.j2cs.ipw61i.Text.GetDecoder();
		private Encoding outgoing = nsoftware.core.j2cs.ipw61i.Text;

		internal void m(j2cs.ipw61aa charset)
		{
			decoder = Encoding.GetEncoding(j2cs.ipw61aa.a(charset)).GetDecoder();
		}

		internal void p(j2cs.ipw61aa charset)
		{
			outgoing = Encoding.GetEncoding(j2cs.ipw61aa.a(charset));
		}

		internal j2cs.ipw61aa l(byte[] data)
		{
			char[] text = new char[decoder.GetCharCount(data, 0, data.Length)];
			int count = decoder.GetChars(data, 0, data.Length, text, 0);
			return j2cs.ipw61aa.a(new string(text, 0, count));
		}

		internal byte[] l(j2cs.ipw61aa text)
		{
			return outgoing.GetBytes(j2cs.ipw61aa.a(text));
		}
	}
}

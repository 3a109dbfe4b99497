/*
 * Shared integer constants and two static byte arrays. Several groups carry the same values as the
 * version, PDU and value type constants named in ipw61cv.
 */
using nsoftware.core.j2cs;
using nsoftware;

namespace nsoftware.core {
internal class ipw61dk {

   internal const int a = 1;
   internal const int b = 2;
   internal const int c = 3;
   internal const int d = 4;
   internal const int e = 5;
   internal const int f = 10;
   internal const int g = 6;
   internal const int h = 16;
   internal const int i = 17;
   internal const int j = 0;
   internal const int k = 64;
   internal const int l = 128;
   internal const int m = 192;
   internal const int n = 0;
   internal const int o = 32;
   internal const int p = 128;
   internal const int q = 31;
   internal const int r = 128;
   /// <summary>
   /// Same values as ipw61cv's version codes: 0, 1 and 3.
   /// </summary>
   internal const int s = 0;
   internal const int t = 1;
   internal const int u = 3;
   /// <summary>
   /// Same values as ipw61cv's PDU tags, 160 through 168.
   /// </summary>
   internal const int v = 160;
   internal const int w = 161;
   internal const int x = 162;
   internal const int y = 163;
   internal const int z = 164;
   internal const int aa = 165;
   internal const int ab = 166;
   internal const int ac = 167;
   internal const int ad = 168;
   /// <summary>
   /// Same values as ipw61cv's application type tags, 64 through 71.
   /// </summary>
   internal const int ae = 64;
   internal const int af = 65;
   internal const int ag = 66;
   internal const int ah = 67;
   internal const int ai = 68;
   internal const int aj = 69;
   internal const int ak = 70;
   internal const int al = 71;
   /// <summary>
   /// Same values as ipw61cv's three exception type tags.
   /// </summary>
   internal const int am = 128;
   internal const int an = 129;
   internal const int ao = 130;
   internal const int ap = 3;
   internal const int aq = 0;
   internal const int ar = 1;
   internal const int @as = 2;
   internal const int at = 3;
   internal const int au = 1;
   internal const int av = 2;
   internal const int aw = 4;
   internal const int ax = 0;
   internal const int ay = 1;
   internal const int az = 2;
   internal const int a0 = 1;
   internal const int a1 = 2;
   internal const int a2 = 1;
   internal const int a3 = 2;
   /// <summary>
   /// Twelve-byte array that ipw61cv.l passes to ipw61c.a together with length 12 before checking
   /// the signature.
   /// </summary>
   internal static byte[] a4 = new byte[12];
   internal static byte[] a5 = new byte[8];
}

}

/*
 * Plain holder of one string, two ints, four byte arrays and a long, each defaulting to empty or
 * zero.
 */
using nsoftware.core.j2cs;
using nsoftware;

namespace nsoftware.core {
internal class ipw61cx {

   internal j2cs.ipw61aa a = j2cs.ipw61aa.a("");
   internal int     b = 0;
   internal byte[]  c = new byte[0];
   internal int     d = 0;
   internal byte[]  e = new byte[0];
   internal byte[]  f = new byte[0];
   internal byte[]  g = new byte[0];
   internal long    h = 0;
}

}

/*
 * Received bytes plus an EOL flag. Text converts TextB through ipw61i.a on each read.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpportDataInEventArgs : System.EventArgs
	{
		internal byte[] _TextB;
		public byte[] TextB { get {return _TextB;}}
	
		public String Text { get {return nsoftware.core.j2cs.ipw61i.a(_TextB);}}
	
		internal Boolean _EOL;
		public Boolean EOL { get {return _EOL;}}
	
	}
}

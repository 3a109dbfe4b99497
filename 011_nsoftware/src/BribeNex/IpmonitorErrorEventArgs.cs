/*
 * Event data for OnError, filled by Ipmonitor through the internal fields and exposed read-only.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpmonitorErrorEventArgs : System.EventArgs
	{
		internal int _ErrorCode;
		public int ErrorCode { get {return _ErrorCode;}}
	
		internal String _Description;
		public String Description { get {return _Description;}}
	
	}
}

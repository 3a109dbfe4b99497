/*
 * Read-only error code and description for an Ipport error, filled through internal fields.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpportErrorEventArgs : System.EventArgs
	{
		internal int _ErrorCode;
		public int ErrorCode { get {return _ErrorCode;}}
	
		internal String _Description;
		public String Description { get {return _Description;}}
	
	}
}

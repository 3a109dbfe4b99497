/*
 * Read-only status code and description for an Ipport connected event, filled through internal
 * fields.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpportConnectedEventArgs : System.EventArgs
	{
		internal int _StatusCode;
		public int StatusCode { get {return _StatusCode;}}
	
		internal String _Description;
		public String Description { get {return _Description;}}
	
	}
}

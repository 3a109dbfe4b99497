/*
 * Event data for OnIPAddress, holding one address string set by Ipmonitor.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpmonitorIPAddressEventArgs : System.EventArgs
	{
		internal String _IpAddress;
		public String IpAddress { get {return _IpAddress;}}
	
	}
}

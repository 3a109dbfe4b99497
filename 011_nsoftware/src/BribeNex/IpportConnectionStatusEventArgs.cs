/*
 * Read-only event data naming a connection event with its status code and description. The fields
 * are internal, so only this assembly fills them.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpportConnectionStatusEventArgs : System.EventArgs
	{
		internal String _ConnectionEvent;
		public String ConnectionEvent { get {return _ConnectionEvent;}}
	
		internal int _StatusCode;
		public int StatusCode { get {return _StatusCode;}}
	
		internal String _Description;
		public String Description { get {return _Description;}}
	
	}
}

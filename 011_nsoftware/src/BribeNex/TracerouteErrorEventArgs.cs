/*
 * Error code and description for traceroute error events, set internally and read-only to
 * handlers.
 */
using System;

namespace nsoftware.BribeNex
{
  public class TracerouteErrorEventArgs : EventArgs {
 
    internal int _ErrorCode;
    internal string _Description;

    public int ErrorCode { get { return _ErrorCode; } }
    public string Description { get { return _Description; } }

    public TracerouteErrorEventArgs() { }
  }
}

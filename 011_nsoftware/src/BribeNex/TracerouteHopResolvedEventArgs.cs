/*
 * Data for traceroute events when a hop's host name has been looked up, with a status code.
 */
using System;

namespace nsoftware.BribeNex
{
  public class TracerouteHopResolvedEventArgs : EventArgs {
 
    internal int _HopNumber;
    /// <summary>
    /// Reported as given, with no check against HopHostName here.
    /// </summary>
    internal int _StatusCode;
    internal string _HopHostName;

    public int HopNumber { get { return _HopNumber; } }
    public int StatusCode { get { return _StatusCode; } }
    public string HopHostName { get { return _HopHostName; } }

    public TracerouteHopResolvedEventArgs() { }
  }
}

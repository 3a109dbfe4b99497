/*
 * Per-hop data for traceroute events: hop number, address and duration.
 */
using System;

namespace nsoftware.BribeNex
{
  public class TracerouteHopEventArgs : EventArgs {
 
    /// <summary>
    /// Assigned inside the assembly before the event is raised; handlers only read them.
    /// </summary>
    internal int _HopNumber;
    internal string _HostAddress;
    internal int _Duration;

    public int HopNumber { get { return _HopNumber; } }
    public string HostAddress { get { return _HostAddress; } }
    public int Duration { get { return _Duration; } }

    public TracerouteHopEventArgs() { }
  }
}

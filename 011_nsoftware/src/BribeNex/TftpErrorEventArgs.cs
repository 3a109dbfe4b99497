/*
 * Error details the Tftp component passes to OnError handlers.
 */
using System;

namespace nsoftware.BribeNex
{
  public class TftpErrorEventArgs : EventArgs {
 
    /// <summary>
    /// Filled by Tftp before the event is raised; the public getters are read-only.
    /// </summary>
    internal int _ErrorCode;
    internal string _Description;

    public int ErrorCode { get { return _ErrorCode; } }
    public string Description { get { return _Description; } }

    public TftpErrorEventArgs() { }
  }
}

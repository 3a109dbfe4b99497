/*
 * Event argument classes for connection status, errors, protocol trail messages, and the start,
 * progress and end of a transfer. Each value sits in an internal field behind a read-only
 * property, so only code in this assembly fills it after the parameterless constructor. The start
 * and end transfer classes carry no data.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {
  public class HtmlmailerConnectionStatusEventArgs: EventArgs {

    /// <summary>
    /// Stays null until assembly code sets it before raising the event.
    /// </summary>
    internal string _ConnectionEvent;
    public string ConnectionEvent { get { return _ConnectionEvent; } }

    internal int _StatusCode;
    public int StatusCode { get { return _StatusCode; } }

    internal string _Description;
    public string Description { get { return _Description; } }

    public HtmlmailerConnectionStatusEventArgs() {}
  }

  public class HtmlmailerEndTransferEventArgs: EventArgs {

    public HtmlmailerEndTransferEventArgs() {}
  }

  public class HtmlmailerErrorEventArgs: EventArgs {

    internal int _ErrorCode;
    public int ErrorCode { get { return _ErrorCode; } }

    internal string _Description;
    public string Description { get { return _Description; } }

    public HtmlmailerErrorEventArgs() {}
  }

  public class HtmlmailerPITrailEventArgs: EventArgs {

    /// <summary>
    /// Kept as a plain int, with no range check here.
    /// </summary>
    internal int _Direction;
    public int Direction { get { return _Direction; } }

    internal string _Message;
    public string Message { get { return _Message; } }

    public HtmlmailerPITrailEventArgs() {}
  }

  public class HtmlmailerStartTransferEventArgs: EventArgs {

    public HtmlmailerStartTransferEventArgs() {}
  }

  public class HtmlmailerTransferEventArgs: EventArgs {

    /// <summary>
    /// Long keeps counts above the int limit of about 2.1 billion bytes.
    /// </summary>
    internal long _BytesTransferred;
    public long BytesTransferred { get { return _BytesTransferred; } }

    public HtmlmailerTransferEventArgs() {}
  }
}

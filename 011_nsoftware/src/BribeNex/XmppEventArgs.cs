using System;

using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
  #region BuddyUpdate

  /// <summary>
  /// Contains the arguments of the BuddyUpdate event.
  /// </summary>
  public class XmppBuddyUpdateEventArgs :EventArgs {
    /// <summary>
    /// This is set internally before the event is raised. Handlers can only read it.
    /// </summary>
    internal int _BuddyIdx;

    /// <summary>Buddy index that triggered this event The corresponding buddy's information was updated.</summary>
    public int BuddyIdx { get { return _BuddyIdx; } }

  }

  #endregion

  #region Connected

  /// <summary>
  /// Contains the arguments of the Connected event.
  /// </summary>
  public class XmppConnectedEventArgs :EventArgs {
    /// <summary>
    /// Both values are filled in before the event fires. There are no public setters, so handlers
    /// cannot change what callers see.
    /// </summary>
    internal int _StatusCode;
    internal string _Description;

    /// <summary>The HTTP status code received from the server.</summary>
    public int StatusCode { get { return _StatusCode; } }

    /// <summary>The description of the HTTP status received from the server.</summary>
    public string Description { get { return _Description; } }

  }

  #endregion

  #region ConnectionStatus

  /// <summary>
  /// Contains the arguments of the ConnectionStatus event.
  /// </summary>
  public class XmppConnectionStatusEventArgs :EventArgs {
    /// <summary>
    /// ConnectionEvent is a free-form string, not an enumeration, so compare it as text.
    /// </summary>
    internal string _ConnectionEvent;
    internal int _StatusCode;
    internal string _Description;

    /// <summary>Reports the connection event that just occurred.</summary>
    public string ConnectionEvent { get { return _ConnectionEvent; } }

    /// <summary>The HTTP status code received from the server.</summary>
    public int StatusCode { get { return _StatusCode; } }

    /// <summary>The description of the HTTP status received from the server.</summary>
    public string Description { get { return _Description; } }

  }

  #endregion

  #region Disconnected

  /// <summary>
  /// Contains the arguments of the Disconnected event.
  /// </summary>
  public class XmppDisconnectedEventArgs :EventArgs {
    internal int _StatusCode;
    internal string _Description;

    /// <summary>The HTTP status code received from the server.</summary>
    public int StatusCode { get { return _StatusCode; } }

    /// <summary>The description of the HTTP status received from the server.</summary>
    public string Description { get { return _Description; } }

  }

  #endregion

  #region Error

  /// <summary>
  /// Contains the arguments of the Error event.
  /// </summary>
  public class XmppErrorEventArgs :EventArgs {
    /// <summary>
    /// ErrorCode and Description describe the same failure and are set together.
    /// </summary>
    internal int _ErrorCode;
    internal string _Description;

    /// <summary>Contains the BribeNex-specific error code associated with the error condition.</summary>
    public int ErrorCode { get { return _ErrorCode; } }

    /// <summary>Contains a textual description of the error condition.</summary>
    public string Description { get { return _Description; } }

  }

  #endregion

  #region IQ

  /// <summary>
  /// Contains the arguments of the IQ event.
  /// </summary>
  public class XmppIQEventArgs :EventArgs {
    /// <summary>
    /// Holds the raw query text as received, with no parsing applied at this level.
    /// </summary>
    internal string _Iq;

    /// <summary>The received information query request or response.</summary>
    public string Iq { get { return _Iq; } }

  }

  #endregion

  #region MessageIn

  /// <summary>
  /// Contains the arguments of the MessageIn event.
  /// </summary>
  public class XmppMessageInEventArgs :EventArgs {
    /// <summary>
    /// All sender fields are strings set internally. Any of them may be empty, depending on what
    /// the incoming message carried.
    /// </summary>
    internal string _From;
    internal string _Domain;
    internal string _Resource;
    internal string _MessageText;
    /// <summary>
    /// Kept alongside MessageText so handlers can choose between the plain form and the HTML form
    /// of one message.
    /// </summary>
    internal string _MessageHTML;

    /// <summary>Sender of instant message.</summary>
    public string From { get { return _From; } }

    /// <summary>Fully-qualified domain name of the user that sent the message.</summary>
    public string Domain { get { return _Domain; } }

    /// <summary>Resource identifier of the user that sent the message.</summary>
    public string Resource { get { return _Resource; } }

    /// <summary>A simple text representation of the instant message.</summary>
    public string MessageText { get { return _MessageText; } }

    /// <summary>An HTML representation of the instant message.</summary>
    public string MessageHTML { get { return _MessageHTML; } }

  }

  #endregion

  #region PITrail

  /// <summary>
  /// Contains the arguments of the PITrail event.
  /// </summary>
  public class XmppPITrailEventArgs :EventArgs {
    /// <summary>
    /// By the documented convention, 0 means sent and 1 means received. No other values are checked
    /// here.
    /// </summary>
    internal int _Direction;
    internal string _Pi;

    /// <summary>Set to 0 for transmit and 1 for receive.</summary>
    public int Direction { get { return _Direction; } }

    /// <summary>The processing instruction being emitted.</summary>
    public string Pi { get { return _Pi; } }

  }

  #endregion

  #region Presence

  /// <summary>
  /// Contains the arguments of the Presence event.
  /// </summary>
  public class XmppPresenceEventArgs :EventArgs {
    internal string _User;
    internal string _Domain;
    internal string _Resource;
    /// <summary>
    /// Availability is a plain int. Its meaning follows the component's Availability setting.
    /// </summary>
    internal int _Availability;
    internal string _Status;

    /// <summary>Fully qualified Jabber resource string.</summary>
    public string User { get { return _User; } }

    /// <summary>Domain name of the user.</summary>
    public string Domain { get { return _Domain; } }

    /// <summary>Resource identifier of the user.</summary>
    public string Resource { get { return _Resource; } }

    /// <summary>Reports the availability of the user that sent this presence notification.</summary>
    public int Availability { get { return _Availability; } }

    /// <summary>Contains a textual status message with respect to the Availability setting.</summary>
    public string Status { get { return _Status; } }

  }

  #endregion

  #region SubscriptionRequest

  /// <summary>
  /// Contains the arguments of the SubscriptionRequest event.
  /// </summary>
  public class XmppSubscriptionRequestEventArgs :EventArgs {
    internal string _From;
    internal string _Domain;
    /// <summary>
    /// Accept is the only writable argument. Whatever a handler assigns here is read back after the
    /// event returns, which makes it the reply to the request. If no handler sets it, it keeps the
    /// value it was given before the event was raised.
    /// </summary>
    internal bool _Accept;

    /// <summary>Request subscription from this particular user.</summary>
    public string From { get { return _From; } }

    /// <summary>Domain of requested user.</summary>
    public string Domain { get { return _Domain; } }

    /// <summary>Respond to the request by setting Accept to true or false.</summary>
    public bool Accept { get {return _Accept;} set {_Accept = value;} }

  }

  #endregion

  #region Sync

  /// <summary>
  /// Contains the arguments of the Sync event.
  /// </summary>
  public class XmppSyncEventArgs :EventArgs {
  }

  #endregion

}

/*
 * Carries a connection event name, a status code and a description, each read-only from outside
 * while the internal fields are filled by code in this assembly. It matches
 * SmppConnectionStatusEventArgs field for field but is not marked Serializable, so binary
 * serialization of it throws.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNex {

  /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/class/*' />
  public class SmtpConnectionStatusEventArgs : EventArgs {

    internal string _ConnectionEvent;
    /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/connectionevent/*' />
    public string ConnectionEvent { get {
      return _ConnectionEvent;
    }
    }

    internal int _StatusCode;
    /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/statuscode/*' />
    public int StatusCode { get {
      return _StatusCode;
    }
    }

    internal string _Description;
    /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/description/*' />
    public string Description { get {
      return _Description;
    }
    }

  }
}

/*
 * Captures a socket, a buffer segment, flags, a callback and an ipw61b2 result for an asynchronous
 * socket operation; the constructor stores them and passes the socket and callback to ipw61co.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

using nsoftware.core.j2cs;

namespace nsoftware.core {
  internal class ipw61ed : ipw61co {
    private ipw61b2 result;
    private byte[] buffer;
    private int offset;
    private int size;
    private SocketFlags flags;

    internal ipw61ed(Socket socket, byte[] buffer, int offset, int size, SocketFlags socketFlags, AsyncCallback callback, ipw61b2 result) : base(socket, callback) {
      this.result = result;
      this.buffer = buffer;
      this.offset = offset;
      this.size = size;
      this.flags = socketFlags;
    }
  }
}

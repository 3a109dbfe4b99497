/*
 * Runs a blocking Send on the base class's socket for an asynchronous send, storing either the
 * byte count or the caught exception in the shared result before calling back.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

using nsoftware.core.j2cs;

namespace nsoftware.core {
  internal class ipw61bc : ipw61co {
    private ipw61ci result;
    private byte[] buffer;
    private int offset;
    private int size;
    private SocketFlags flags;

    internal ipw61bc(Socket socket, byte[] buffer, int offset, int size, SocketFlags socketFlags, AsyncCallback callback, ipw61ci result) : base(socket, callback) {
      this.result = result;
      this.buffer = buffer;
      this.offset = offset;
      this.size = size;
      this.flags = socketFlags;
    }

    internal void a() {
      try {
        result.a = base.a.Send(buffer, offset, size, flags);
      } catch (Exception exception) {
        result.b = exception;
      }
      // Both the success and failure paths set the done flag, so the callback tells them apart by
      // checking the exception field.
      result.fg = true;
      base.b.Invoke(result);
    }
  }
}

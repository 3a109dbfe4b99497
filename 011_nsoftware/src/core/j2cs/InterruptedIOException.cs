/*
 * Thrown when a socket wait ends unfinished; carries a fixed message.
 */
namespace nsoftware.core.j2cs {
using System;
using System.Net.Sockets;

internal class InterruptedIOException:System.Exception {
	internal InterruptedIOException():base("Socket IO interrupted."){}
}

}

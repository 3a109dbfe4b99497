/*
 * Writes the trace format that ipw61cq reads back: one line per event with Time, ThreadId and
 * Method fields joined by '|'. Completion lines add an Exception field and optional name/value
 * pairs, and raw data bytes are written followed by a line ending.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace nsoftware.core {
  internal class ipw61e8 {
	private readonly string[] emptyArgs = new string[0];
	private Stream stream;
	private StreamWriter writer;

	internal ipw61e8(Stream stream) {
	  this.stream = stream;
	  writer = new StreamWriter(stream);
	  // AutoFlush pushes each line to the stream before raw bytes are written to that stream
	  // directly, which keeps lines and data in order.
	  writer.AutoFlush = true;
	}

	internal void a() {
	  stream.Close();
	}

	internal void a(string method) {
	  a(method, this.emptyArgs);
	}

	internal void a(string method, string[] args) {
	  StringBuilder line = new StringBuilder();
	  line.Append("Time=").Append(DateTime.Now)
		.Append("|ThreadId=").Append(Thread.CurrentThread.GetHashCode())
		.Append("|Method=").Append(method);
	  // args holds alternating names and values; an odd count reads past the end of the array and
	  // throws.
	  for (int i = 0; i < args.Length; ) {
		line.Append('|').Append(args[i++]).Append('=').Append(args[i++]);
	  }
	  writer.WriteLine(line.ToString());
	}

	internal void b(string method) {
	  a(method, (Exception) null, this.emptyArgs);
	}

	internal void b(string method, string[] args) {
	  a(method, (Exception) null, args);
	}

	internal void a(string method, Exception exception) {
	  a(method, exception, this.emptyArgs);
	}

	internal void a(string method, Exception exception, string[] args) {
	  StringBuilder line = new StringBuilder();
	  line.Append("Time=").Append(DateTime.Now)
		.Append("|ThreadId=").Append(Thread.CurrentThread.GetHashCode())
		.Append("|Method=").Append(method);
	  // Success is written as "null"; a SocketException also gets a ':' and its error code.
	  line.Append("|Exception=").Append(exception == null?"null":exception.GetType().ToString());
	  if (exception is SocketException) {
		line.Append(':').Append(((SocketException) exception).ErrorCode);
	  }
	  for (int i = 0; i < args.Length; ) {
		line.Append('|').Append(args[i++]).Append('=').Append(args[i++]);
	  }
	  writer.WriteLine(line.ToString());
	}

	internal void a(byte[] data, int index, int count) {
	  stream.Write(data, index, count);
	  writer.WriteLine();
	}
  }
}

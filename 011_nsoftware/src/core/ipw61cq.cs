/*
 * Replays a trace written by ipw61e8. Records are pipe-separated key=value lines read through
 * ipw61aq on the same stream, and a record with DataChunkSize is followed by that many raw bytes.
 * Those bytes are queued in the received FIFO for EndReceive and in the sent FIFO for any other
 * method. The matcher scans records that have been read ahead and consumes the one a socket call
 * asks for, and the two read methods hand out the queued bytes.
 */
using System;
using System.IO;
using System.Text;

namespace nsoftware.core {
  internal class ipw61cq {
	private readonly char[] separator = "|".ToCharArray();
	private Stream stream;
	private ipw61aq lineReader;
	internal ipw61eu received = new ipw61eu();
	internal ipw61eu sent = new ipw61eu();
	private string[] current;
	private bool stopAtConnect = true;
	/// <summary>
	/// Holds records that were read ahead but not yet consumed; an empty array stands for end of
	/// file.
	/// </summary>
	private System.Collections.ArrayList records = new System.Collections.ArrayList();
	private StringBuilder buffer = new StringBuilder();

	internal ipw61cq(Stream stream) {
	  this.stream = stream;
	  lineReader = new ipw61aq(stream);
	}

	internal void a() {
	  stream.Close();
	}

	/// <summary>
	/// With exception false this matches a call-start record, which has no Exception key; with true
	/// it matches a completion record, which always has one, even "Exception=null". Records of
	/// other methods are skipped but kept for later calls. At end of file it reports whether any
	/// replayed bytes are still queued.
	/// </summary>
	internal bool a(string method, ref string methodOut, bool exception) {
	  methodOut = "";
	  for (int index = 0; ; index++) {
		if (index == this.records.Count) {
		  this.records.Add(b());
		}
		this.current = (string[]) this.records[index];
		if (this.current.Length == 0) {
		  bool result = received.b() + sent.b() != 0;
		  return result;
		}
		string methodIn = a("Method");
		if (methodIn.Equals(method)) {
		  if (exception == (a("Exception") == null)) {
			continue;
		  }
		  else {
			// The matched record is consumed; if the record after it is a call start, its method
			// is returned as the next expected call.
			this.records.RemoveAt(index);
			if (index == this.records.Count) {
			  this.records.Add(b());
			}
			string[] next = (string[])this.records[index];
			if ((next.Length != 0) && (a("Exception", next) == null)) {
			  methodOut = a("Method", next);
			}
			return true;
		  }
		}
		if ((methodIn.Equals("Connect")) || methodIn.Equals("BeginConnect")) {
		  if ((a("Exception")) == null) {
			// A successful connect record ends the search. When stopAtConnect is off, bytes still
			// queued are instead turned into synthetic Send records, or BeginReceive and
			// EndReceive records, placed before the connect so they can be drained.
			if (stopAtConnect) {
			  return false;
			}
			int pending = 0;
			if (method == "Send") {
			  pending = sent.b();
			  if (pending != 0) {
				this.current = new string[]{"Time=11/11/1111 11:11:11 PM", "ThreadId=1", "Method=Send"};
				this.records.Insert(index++, this.current);
				this.records.Insert(index, new string[]{"Time=11/11/1111 11:11:11 PM", "ThreadId=1", "Method=Send", "DataChunkSize=" + pending, "Exception=null"});
			  }
			}
			else
			  {
				if (method == "BeginReceive") {
				  pending = received.b();
				  if (pending != 0) {
					this.current = new string[]{"Time=11/11/1111 11:11:11 PM", "ThreadId=1", "Method=BeginReceive"};
					this.records.Insert(index++, this.current);
					this.records.Insert(index++,new string[]{"Time=11/11/1111 11:11:11 PM", "ThreadId=1", "Method=BeginReceive", "Exception=null"});
					this.records.Insert(index++, new string[]{"Time=11/11/1111 11:11:11 PM", "ThreadId=1", "Method=EndReceive"});
					this.records.Insert(index++, new string[]{"Time=11/11/1111 11:11:11 PM", "ThreadId=1", "Method=EndReceive", "DataChunkSize=" + pending, "Exception=null"});
				  }
				}
			  }
			return pending != 0;
		  }
		}
	  }
	}

	/// <summary>
	/// The data bytes are read straight from the stream after the line, and then the two-byte line
	/// ending written after them is skipped.
	/// </summary>
	internal string[] b() {
	  string method = lineReader.a();
	  string[] result = method != null?method.Split(separator):new string[0];
	  string method_ = a("Method", result);
	  string dataChunkSize = a("DataChunkSize", result);
	  if (dataChunkSize != null) {
		int num = int.Parse(dataChunkSize);
		byte[] array = new byte[num];
		stream.Read(array, 0, array.Length);
		stream.Seek(2L, SeekOrigin.Current);
		ipw61eu fifo = "EndReceive".Equals(method_)?received:sent;
		fifo.Write(array, 0, array.Length);
	  }
	  return result;
	}

	internal string a(string key) {
	  string result = a(key, this.current);
	  return result;
	}

	/// <summary>
	/// Appending = keeps "Method" from matching a "MethodX" field; for example, key "DataChunkSize"
	/// on "DataChunkSize=512" gives "512", and a missing key gives null.
	/// </summary>
	internal static string a(string key, string[] args) {
	  key += "=";
	  string result;
	  foreach (string str in args) {
		if (str.StartsWith(key)) {
		  result = str.Substring(key.Length);
		  return result;
		}
	  }
	  result = null;
	  return result;
	}

	/// <summary>
	/// Each read returns at most the contiguous bytes up to the FIFO's wrap point, so a caller may
	/// need to read again.
	/// </summary>
	internal int b(byte[] data, int index, int count) {
	  int result = received.Read(data, index, count);
	  return result;
	}

	internal int a(byte[] data, int index, int count) {
	  int result = sent.Read(data, index, count);
	  return result;
	}
  }
}

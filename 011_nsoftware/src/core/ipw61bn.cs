/*
 * Turns a semicolon-separated trace setting into socket wrappers that either record traffic to a
 * file or replay it. The first field is the file path and the rest are flags; a server: field
 * chooses a replay server over a local reader. Record modes wrap the socket in ipw61x with a
 * shared ipw61e8 writer, while replay wraps it in ipw61a4 or ipw61eh. The writer, reader and
 * replay server are kept across connections unless one file per connection is chosen.
 */
using System;
using System.IO;

namespace nsoftware.core {
  internal class ipw61bn : IDisposable {
    internal string path;
    internal int fileCounter;
    internal string server;
    internal string[] options;
    internal bool wrapStream;
    internal ipw61e8 writer;
    internal ipw61cq reader;
    internal ipw61av replayServer;
    internal bool checkSentBytes = true;
    /// <summary>
    /// Truncate stands for no mode chosen yet, and the constructor rejects a setting that leaves it
    /// in place.
    /// </summary>
    internal FileMode mode = FileMode.Truncate;

    internal ipw61bn(string str) {
      options = str.Split(';');
      path = options[0];
      foreach (string s in options) {
        switch (s.ToLower()) {
          case "onefileperconnection":
            fileCounter = 1;
            continue;
          case "dontchecksentbytes":
            checkSentBytes = false;
            continue;
          case "replay":
            mode = FileMode.Open;
            continue;
          case "overwrite":
            mode = FileMode.Create;
            continue;
          case "append":
            mode = FileMode.Append;
            continue;
          // Record only applies when no mode was chosen before it, so "log;overwrite;record" stays
          // Create, while an overwrite or append that comes later still replaces it.
          case "record":
            if (mode == FileMode.Truncate) {
              mode = FileMode.CreateNew;
            }
            continue;
          default:
            if (s.ToLower().StartsWith("server:")) {
              server = s.Substring("server:".Length).Trim();
            }
            continue;
        }
      }
      if (mode == FileMode.Truncate) {
        mode = FileMode.CreateNew;
        throw new Exception("Please specify tracing mode {overwrite, append, record, replay}");
      }
    }

    internal ipw61ev a(ipw61ev socket) {
      string filePath;
      // With onefileperconnection each call uses the next numbered file, for example path "t.log"
      // gives "t.log1" and then "t.log2".
      if(fileCounter != 0) {
        filePath = path + (fileCounter++);
      }
      else {
        filePath = path;
      }
      if(mode == FileMode.Open) {
        if(server != null) {
          if(replayServer == null) {
            replayServer = new ipw61av(server, options);
            Stream stream = new FileStream(filePath, mode);
            replayServer.a(stream);
          }
          else
            if(fileCounter != 0) {
              Stream stream = new FileStream(filePath, mode);
              replayServer.a(stream);
            }
          socket = new ipw61a4(socket, replayServer);
        }
        else {
          // A new file replaces the reader only on the first connection or in per-connection mode,
          // and the previous reader's stream is closed; the writer branch below follows the same
          // rule.
          if(reader == null || fileCounter != 0) {
            Stream stream = new FileStream(filePath, mode);
            if(reader != null) {
              reader.a();
            }
            reader = new ipw61cq(stream);
          }
          socket = new ipw61eh(reader, checkSentBytes);
        }
      }
      else {
        if(writer == null || fileCounter != 0) {
          Stream stream = new FileStream(filePath, mode);
          if(writer != null) {
            writer.a();
          }
          writer = new ipw61e8(stream);
        }
        socket = new ipw61x(socket, writer);
      }
      return socket;
    }

    /// <summary>
    /// Each close has its own try block, so a writer or reader that was never created, or a close
    /// that fails, does not stop the other.
    /// </summary>
    public void Dispose() {
      try {
        writer.a();
      }
      catch {}
      try {
        reader.a();
      }
      catch {}
    }
    
    internal bool a() {
      bool result = (mode == FileMode.Open);
      return result;
    }
  }
}

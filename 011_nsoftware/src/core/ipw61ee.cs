/*
 * Sends a run of numbered requests to one destination and records, for each request, the replying
 * source, the elapsed milliseconds and a status. b(string) sends each request and then waits on
 * the shared lock ah until the receive callback a(type, code, data, flag, source) sets a status
 * and pulses, or until the timeout passes. After each request a result event fires. When name
 * resolution is on, an asynchronous DNS lookup also starts, and its callback fills in the host
 * name and fires another event. The run stops after maxCount requests, at 256, or when base.z()
 * returns false.
 */
using System;
using System.Net;
using System.Collections;
using nsoftware.core.j2cs;

namespace nsoftware.core {
  internal class ipw61ee : ipw61w {
    internal const int ErrorBase = 17000;
    internal const int BusyError = 17312;
    internal const int StatusPending = 0;
    internal const int StatusEchoReceived = 1;
    internal const int StatusDestUnreachable = 2;
    internal const int StatusGeneralFailure = 3;
    internal const int StatusTimedOut = 4;
    /// <summary>
    /// The slot arrays are sized to MaxRequests, and buf[0] carries the slot index as one byte,
    /// which covers 0 to 255.
    /// </summary>
    private const int MaxRequests = 256;
    private const int PayloadLength = 20;
    private int maxCount;
    private int count;
    /// <summary>
    /// Seconds to wait for each reply; the wait loop multiplies it by 1000 to compare it with
    /// TickCount.
    /// </summary>
    private int timeout;
    private int requestId;
    private int[] statuses = new int[MaxRequests];
    private int[] times = new int[MaxRequests];
    private string[] sources = new string[MaxRequests];
    private bool resolveNames;
    private AsyncCallback resolveCallback;
    private IAsyncResult[] resolveResults = new IAsyncResult[MaxRequests];
    private int pendingLookups;
    private ArrayList hostNames;
    private ipw61b5 events;
    private long startTick;
    private bool busy;

    internal ipw61ee(object param, object defaultEventDispatcher) : base(null, defaultEventDispatcher) {
      if (param is ipw61b5) {
        this.events = (ipw61b5) param;
      }
      this.hostNames = new ArrayList();
      this.al(60);
      this.l(true);
      this.maxCount = 64;
      this.timeout = 10;
      this.resolveNames = false;
      this.requestId = 0;
      this.resolveCallback = new AsyncCallback(this.OnResolved);
    }

    public void g() {
      this.bx();
    }

    /// <summary>
    /// Clears every slot under the lock, so lookups left over from an earlier run fail OnResolved's
    /// range and identity checks.
    /// </summary>
    private void Reset() {
      lock(((ipw61ez) this).ah) {
        this.count = 0;
        for(int i = 0; i < MaxRequests; i++) {
          this.times[i] = 0;
          this.sources[i] = "";
          this.statuses[i] = 0;
          this.resolveResults[i] = null;
        }
        this.hostNames.Clear();
        this.pendingLookups = 0;
      }
    }

    /// <summary>
    /// Public indexes are 1-based: 1 to count are valid, and the accessors below return "" or 0 for
    /// any other index.
    /// </summary>
    private bool IsValidIndex(int i) {
      bool result = i > 0 && i <= this.count;
      return result;
    }

    internal int d() {
      int result = this.count;
      return result;
    }

    internal string c(int i) {
      string result = this.IsValidIndex(i)?this.sources[i - 1]:"";
      return result;
    }

    internal string d(int i) {
      string result = this.IsValidIndex(i)?(string) this.hostNames[i - 1]:"";
      return result;
    }

    internal int b(int i) {
      int result = this.IsValidIndex(i)?this.times[i - 1]:0;
      return result;
    }

    internal int h() {
      int result = this.maxCount;
      return result;
    }

    internal void e(int i) {
      // Values below 1 become 1, and the send loop still caps the run at 256.
      this.maxCount = i > 0?i:1;
    }

    internal int c() {
      int result = this.timeout;
      return result;
    }

    internal void f(int i) {
      this.timeout = i;
    }

    /// <summary>
    /// Notifies the base only when the state actually changes.
    /// </summary>
    private void SetBusy(bool z) {
      if (this.busy == z) {
        return;
      }
      this.busy = z;
      base.c(z);
    }

    private bool IsBusy() {
      bool result = this.busy;
      return result;
    }

    internal void b(string str) {

      if (str == null || str.Length == 0) {
        base.c(false);
      }
      else {
        if (this.IsBusy()) {
          throw new ipw61cs(17312, j2cs.ipw61aa.a("Busy performing current action."));
        }
        this.ap();
        this.SetBusy(true);
        this.Reset();
        base.f(j2cs.ipw61aa.a(str));
        this.i(8);
        this.h(0);
        // The id is the low 24 bits of TickCount, written little-endian into bytes 1 to 3; for
        // example 0x123456 gives 0x56, 0x34 and 0x12. Bytes 4 to 19 are '*' padding and byte 20
        // stays zero.
        this.requestId = (int) (Environment.TickCount & 16777215);
        byte[] buf = new byte[21];
        buf[1] = (byte) (this.requestId);
        buf[2] = (byte) (this.requestId >> 8);
        buf[3] = (byte) (this.requestId >> 16);
        for(int i = 4; i < PayloadLength; i++) {
          buf[i] = (byte) '*';
        }
        try {
          this.count = 0;
          while(this.count < this.maxCount && this.count < MaxRequests) {
            if(!(base.z())) {
              break;
            }
            buf[0] = (byte) this.count;
            this.aj(this.count + 1);
            while(true) {
              this.startTick = Environment.TickCount;
              try {
                base.a(buf);
                break;
              }
              catch(ipw61cs ex) {
                if(ex.c() != 135) {
                  throw ex;
                }
                lock(((ipw61ez) this).ah) {
                  this.c0();
                }
              }
            }
            lock(((ipw61ez) this).ah) {
              // Waits on the lock until the receive callback sets this slot's status and pulses.
              // With a timeout of 10, a slot that is still empty after 10000 ms is marked timed
              // out and given its elapsed time.
              while(this.statuses[this.count] == 0 && base.z()) {
                if(Environment.TickCount > this.startTick + this.timeout * 1000) {
                  this.times[this.count] = (int) (Environment.TickCount - this.startTick);
                  this.statuses[this.count] = StatusTimedOut;
                  break;
                }
                this.c0();
              }
              this.a(this.count + 1, this.sources[this.count], this.times[this.count]);
            }
            this.count++;
          }
        }
        finally {
          try {
            if(this.resolveNames) {
              lock(((ipw61ez) this).ah) {
                // When names are being resolved, the run waits until every started lookup has
                // finished before it leaves the busy state (also after the destination's reply
                // closed the socket), unless it was interrupted.
                while(this.pendingLookups > 0 && base.e != 0L) {
                  this.c0();
                }
              }
            }
          }
          finally {
            // Busy is cleared even when sending threw, so that a new run can start.
            SetBusy(false);
          }
        }
      }
    }

    internal bool j() {
      bool result = this.resolveNames;
      return result;
    }

    internal void b(bool z) {
      this.resolveNames = z;
    }

    internal void a(string str) {
      this.b(str);
    }

    /// <summary>
    /// The placeholder keeps hostNames aligned with slot numbers before any lookup finishes, and
    /// the slot number is passed as the lookup state so that OnResolved can find its entry.
    /// </summary>
    internal void a(int index, string source, int time) {
      this.hostNames.Add("");
      if(this.resolveNames && source != string.Empty) {
        lock(((ipw61ez) this).ah) {
          this.pendingLookups++;
          this.resolveResults[index - 1] = Dns.BeginResolve(source, this.resolveCallback, (Object) index);
        }
      }
      this.b(index, source, time);
    }

    private void OnResolved(IAsyncResult iar) {
      int i = (int)iar.AsyncState - 1;
      // A lookup is only used if it is still the one stored for that slot, or it finished
      // within the call that started it.
      string name;
      lock(((ipw61ez) this).ah) {
        if (i >= this.hostNames.Count || !(iar.CompletedSynchronously || this.resolveResults[i] == iar)) {
          return;
        }
        // A failed lookup stores the error text as the name; in both cases the pending count drops
        // and the waiter in b(string) is pulsed.
        try {
          IPHostEntry resultDns = Dns.EndResolve(iar);
          this.hostNames[i] = resultDns.HostName;
        }
        catch (System.Exception e) {
          this.hostNames[i] = "Address could not be resolved. " + e.Message;
        }
        name = (string)this.hostNames[i];
        this.pendingLookups--;
        nsoftware.core.j2cs.ipw61q.a(((ipw61ez) this).ah);
      }
      this.a(i + 1, 0, name);
    }

    public override void a(int type, int code, byte[] data, bool flag, string source) {
      // Defaults to the slot being waited on; when gv is false, the reply is matched by the id and
      // index copied from the request instead.
      int index = this.count;
      switch (type) {
      case 8:
        // Type 8 is handled only when gv is set, and it leaves the status unchanged, recording
        // only the source and time.
        if(!this.gv) {
          return;
        }
        break;

      case 0:
        if(!this.gv) {
          // For type 0 the id comes from bytes 1 to 3 and the index from byte 0 of the data.
          if(data.Length < 4 || ((data[1] & 255) | ((data[2] & 255) << 8) | ((data[3] & 255) << 16)) != this.requestId) {
            return;
          }
          index = data[0];
        }
        this.statuses[index] = StatusEchoReceived;
        base.c(false);
        break;

      case 3:
        if(!this.gv) {
          // Types 3 and 11 carry the request at an offset, so the index is byte 28 and the id is
          // bytes 29 to 31; shorter data or a different id is ignored.
          if(data.Length < 32 || ((data[29] & 255) | ((data[30] & 255) << 8) | ((data[31] & 255) << 16)) != this.requestId) {
            return;
          }
          index = data[28];
        }
        this.statuses[index] = StatusDestUnreachable;
        break;

      case 11:
        if(!this.gv) {
          if(data.Length < 32 || ((data[29] & 255) | ((data[30] & 255) << 8) | ((data[31] & 255) << 16)) != this.requestId) {
            return;
          }
          index = data[28];
        }
        this.statuses[index] = StatusGeneralFailure;
        break;

      default:
        return;
      }
      // Records the source and elapsed time, then pulses the waiter in b(string).
      this.sources[index] = source;
      this.times[index] = (int) (Environment.TickCount - this.startTick);
      nsoftware.core.j2cs.ipw61q.a(((ipw61ez) this).ah);
    }

    public override void j(int i, j2cs.ipw61aa s) {
      if(this.events != null) {
        this.events.a(i, s);
      }
    }

    public virtual void b(int index, string description, int time) {
      if(this.events != null) {
        this.events.a(index, j2cs.ipw61aa.a(description), time);
      }
    }

    public virtual void a(int index, int status_, string message) {
      if(this.events != null) {
        this.events.a(index, status_, j2cs.ipw61aa.a(message));
      }
    }
  }
}

/*
 * Specializes the UDP wrapper to exchange ICMP messages. It works either through a raw IPv4 ICMP
 * socket or, when gv is set, through an ICMP handle opened with IcmpCreateFile and used by
 * IcmpSendEcho. In raw mode, c(byte[],int,int) puts a type, code and checksum header in front of
 * the payload and sends it through the base class. Received packets come back through the override
 * of a(byte[], host, port), which skips a 20-byte IP header, verifies the checksum and passes
 * type, code and payload to the listener. In handle mode each send blocks in SendEcho, and replies
 * are reported before it returns.
 */
using nsoftware.Sys.Internal.Private;
using nsoftware.core.j2cs;
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace nsoftware.core
{
    internal class ipw61w : ipw61dr
    {
        protected bool gv = false;
        private ipw61dv listener;

       public ipw61w(Object owner, Object parent) : base(parent)
       {
          // Only an owner of type ipw61dv becomes the listener; otherwise received messages and
          // errors are dropped. The base class is given parent, not owner.
          if (owner is ipw61dv)
          {
             this.listener = (ipw61dv)owner;
          }
          al(1000);
          gv = false;
       }

       protected internal override j2cs.ipw61aa p(ipw61y property)
       {
          // LogCalls sets gv, which selects handle mode over the raw socket. MaxMessageSize is
          // written through g and read through k, so the reported size excludes the IP header.
          if (property.a(j2cs.ipw61aa.a("LogCalls")))
          {
             if (!property.a())
             {
                gv = property.g();
                return ipw61ez.r;
             }
             return j2cs.ipw61aa.a(string.Format("{0}", gv));
          }
          else if (property.a(j2cs.ipw61aa.a("MaxMessageSize")))
          {
             if (!property.a())
             {
                g(property.d());
                return ipw61ez.r;
             }
             return j2cs.ipw61aa.a(j2cs.ipw61aa.a(ipw61ez.r) + k());
          }

          return base.p(property);
       }

       /// <summary>
       /// Computes the Internet checksum. Bytes are read as 16-bit words with BitConverter, and an
       /// odd trailing byte is padded with zero. The words are summed, the carries are folded back
       /// twice, and the result is complemented. Example: the words 0x0008 and 0x0001 sum to
       /// 0x0009, giving 0xFFF6.
       /// </summary>
       private ushort Checksum(byte[] data, int offset, int length)
       {
          int wordCount = length / 2 + length % 2;
          ushort[] words = new ushort[wordCount];
          int position = 0;
          int index = 0;
          for (index = 0; index < length / 2; index++)
          {
             words[index] = BitConverter.ToUInt16(data, position + offset);
             position += 2;
          }
          if (position < length)
          {
             words[index] = BitConverter.ToUInt16(new byte[] { data[position + offset], 0 }, 0);
          }

          /* Figure the ones complement of the sum of all the 16 bit words */
          int sum = 0;
          for (int i = 0; i < words.Length; i++)
          {
             sum += Convert.ToInt32(words[i]);
          }
          // Folding handles carries past 16 bits: a sum of 0x1FFFE becomes 0x1 + 0xFFFE = 0xFFFF,
          // and the second step adds any carry the first one produced.
          sum = (sum >> 16) + (sum & 0xffff);
          sum += sum >> 16;
          ushort result = (ushort)~sum;

          return result;
       }

       // -----------------------------------------------------------------------------
       // PING-specific routines
       // -----------------------------------------------------------------------------

       internal void i(int value)
       {
          // Both type and code are truncated to one byte, so 264 is stored as 8. In handle mode
          // the type also becomes the TOS value of the echo request.
          messageType = (byte)value;
       }

       internal int l()
       {
          return messageType;
       }

       internal void h(int value)
       {
          messageCode = (byte)value;
       }

       internal int m()
       {
          return messageCode;
       }

       internal override bool z()
       {
          lock (((ipw61ez)this).ah)
          {
             // In handle mode, active means an ICMP handle is open; otherwise it means a socket
             // exists.
             return gv ? icmpHandle != IntPtr.Zero : base.z();
          }
       }

       protected override void s()
       {
          // A raw ICMP socket delivers the IP header along with each message, which is why the
          // receive override skips its first 20 bytes.
          gc = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
       }

       protected override void t()
       {
          if (gd == null)
          {
             // With no local address configured, binds to the first address of the local host name
             // instead of to all interfaces.
             gd = Dns.GetHostByName(Dns.GetHostName()).AddressList[0];
          }
          base.t();
       }

       protected override void ab()
       {
          // Unlike the base version, there is no remote port check, so bd() may be 0 here.
          if (gg == null)
          {
             if (gf == null)
             {
                throw new ipw61a2(102);
             }
             gg = new IPEndPoint(gf, bd());
          }
       }

       protected override void aa()
       {
          // An open handle is reused, and a failed create throws ipw61cs. Handle mode skips base
          // activation entirely, so no socket or receive loop exists in that mode.
          if (gv)
          {
             if (icmpHandle == IntPtr.Zero)
             {
                icmpHandle = CICMPDLL.IcmpCreateFile();
             }
             if (icmpHandle == IntPtr.Zero)
             {
                throw new ipw61cs();
             }
          }
          else
          {
             base.aa();
          }
       }

       protected override void y()
       {
          // In handle mode only the ICMP handle is closed and zeroed; any socket is left to the
          // base path.
          if (gv)
          {
             CICMPDLL.IcmpCloseHandle(icmpHandle);
             icmpHandle = IntPtr.Zero;
          }
          else
          {
             base.y();
          }
       }

       internal void a(byte[] data)
       {
          if (data == null || data.Length == 0)
             return;
          c(data, 0, data.Length);
       }

       internal void c(byte[] data, int offset, int length)
       {
          // The length is checked against the full packet size ba(), not k(). The header is 4
          // bytes: type, code and two checksum bytes, which are zeroed before the checksum is
          // computed. An odd total gains one zero byte so the checksum covers whole words: a
          // 5-byte payload gives 9 bytes, padded to 10. The checksum is written into bytes 2 and
          // 3, and base.a sends the packet through the UDP send path to gg.
          if (data == null || length == 0)
             return;
          lock (((ipw61ez)this).ah)
          {
             if (gv)
             {
                SendEcho(data, offset, length);
                return;
             }
             if (gc == null)
             {
                throw new ipw61dq(109);
             }
             if (length > ba())
             {
                throw new ipw61dq(118);
             }
             int packetLength = (length + 4);
             if (packetLength % 2 == 1)
             {
                packetLength++;
             }
             byte[] packet = new byte[packetLength];
             packet[0] = messageType;
             packet[1] = messageCode;
             Array.Copy(BitConverter.GetBytes((short)0), 0, packet, 2, 2);
             Array.Copy(data, offset, packet, 4, length);

             // calculate checksum
             ushort checksum = Checksum(packet, 0, packet.Length);
             byte[] checksumBytes = BitConverter.GetBytes(checksum);
             Array.Copy(checksumBytes, 0, packet, 2, 2);

             base.a(packet);
          }
       }

       private void SendEcho(byte[] data, int offset, int length)
       {
          // A nonzero offset copies the slice so that IcmpSendEcho gets a payload starting at
          // index 0. The limit is k() minus 20: with MaxMessageSize 1000, ba() is 1020, k() is
          // 1000 and the payload may be at most 980 bytes.
          if (icmpHandle == IntPtr.Zero)
             throw new ipw61dq(109);
          byte[] source;
          if (offset > 0)
          {
             source = data;
             data = new byte[length];
             Array.Copy(source, offset, data, 0, length);
          }
          if (length > k() - SIZE_IP_HEADER)
             throw new ipw61dq(118);

          byte[] replyBuffer = new byte[k()];

          ip_option_information options = new ip_option_information();
          // Uses the socket TTL when positive, otherwise 255.
          options.Ttl = (byte)(bi() > 0 ? bi() : DEFAULT_TIMETOLIVE);
          options.Tos = messageType;
          options.Flags = (byte)0;
          options.OptionsSize = (byte)0;
          options.OptionsData = IntPtr.Zero;

          if (!fr)
          {
             bv();
          }

          // The timeout passed to IcmpSendEcho is in milliseconds, so cy() is multiplied by 1000.
          int replyCount = CICMPDLL.IcmpSendEcho(icmpHandle, (int)gf.Address, data, length, ref options, replyBuffer, replyBuffer.Length, cy() * 1000);

          // Zero replies means failure. Error 11010 maps to ipw61a2(201), and any other code
          // becomes a CSystemException carrying that code.
          if (replyCount == 0)
          {
             int error = CSystem.GetLastError();
             if (error == 11010)
             {
                throw new ipw61a2(201);
             }
             throw new nsoftware.Sys.Internal.Private.CSystemException(error);
          }

          // Each reply structure is copied from the managed buffer into one unmanaged scratch
          // block so it can be marshaled. It is reported with code 0 and checksum false, and its
          // type comes from the status mapping below, staying 0 for statuses not listed. A reply
          // with status 11010 ends processing without reporting the rest; the scratch block is
          // freed on both exits.
          int replyOffset = 0;
          int replySize = Marshal.SizeOf(typeof(icmp_echo_reply));
          IntPtr replyPtr = CSystem.AllocHLocal(replySize);
          icmp_echo_reply reply = new icmp_echo_reply();
          for (int n = 0; n < replyCount; n++)
          {
             Marshal.Copy(replyBuffer, replyOffset, replyPtr, replySize);
             reply = (icmp_echo_reply)Marshal.PtrToStructure(replyPtr, typeof(icmp_echo_reply));

             int type = 0;
             switch (reply.Status)
             {
                case 11002:
                case 11003:
                case 11004:
                case 11005:
                   type = 3;
                   break;
                case 11010:
                   CSystem.FreeHLocal(replyPtr);
                   return;
                case 11013:
                case 11014:
                   type = 11;
                   break;
             }

             byte[] replyData = CSystem.PtrToByteArray(reply.Data, (int)reply.DataSize);

             a(type, 0, replyData, false, new IPAddress((long)reply.Address).ToString());
             replyOffset += replySize;
          }
          CSystem.FreeHLocal(replyPtr);

       }

       private const int SIZE_IP_HEADER = 20;
       private const int SIZE_ICMP_HEADER = 8;
       private const int DEFAULT_TIMETOLIVE = 255;
       private const int DEFAULT_PACKETSIZE = 65516; // 65,535 - 20 bytes for IP header = 65,516
       private byte messageType = 0;
       private byte messageCode = 0;
       private IntPtr icmpHandle = IntPtr.Zero;

       internal void g(int size)
       {
          // Sizes above 65516 are clamped, and 20 bytes are added for the IP header. Example:
          // g(70000) stores ba() = 65536, and k() returns 65516.
          if (size > 65516)
          {
             size = DEFAULT_PACKETSIZE;
          }
          ae(size + SIZE_IP_HEADER);
       }

       internal int k()
       {
          return ba() - SIZE_IP_HEADER;
       }

       public override void a(byte[] packet, j2cs.ipw61aa host, int port)
       {
          // The packet is taken to start with a 20-byte IP header. An empty or header-only packet
          // is ignored, and fewer than 8 ICMP bytes are reported as error ipw61dq(119). The
          // checksum at bytes 22 and 23 is read and zeroed in the caller's array so the recomputed
          // sum matches. The payload starts 4 bytes into the ICMP data: a 28-byte packet gives 8
          // ICMP bytes and a 4-byte payload.
          int icmpLength = packet.Length - SIZE_IP_HEADER;

          if (icmpLength <= 0)
          {
             return;
          }

          if (icmpLength < SIZE_ICMP_HEADER)
          {
             ipw61cs error = new ipw61dq(119);
             a(error.c(), error.a());
             return;
          }

          // get header info from packet:
          // unsigned short checksum;
          ushort receivedChecksum = BitConverter.ToUInt16(packet, 22);
          // zero-out checksum bytes (22,23)
          Array.Copy(BitConverter.GetBytes((short)0), 0, packet, 22, 2);

          ushort computedChecksum = Checksum(packet, 20, icmpLength);
          int type = packet[20]; // icmpdata[0];
          int code = packet[21]; // icmpdata[1];

          int headerLength = 4;
          byte[] payload = new byte[icmpLength - headerLength];
          Array.Copy(packet, 20 + headerLength, payload, 0, payload.Length);

          a(type, code, payload, (receivedChecksum == computedChecksum), j2cs.ipw61aa.a(host));
       }

       public virtual void a(int type, int code, byte[] data, bool checksumValid, string host)
       {
          // Without a listener the message is dropped. The checksum result is passed as 1 or 0.
          if (listener != null)
          {
             listener.a(type, code, data, (checksumValid ? 1 : 0), j2cs.ipw61aa.a(host));
          }
       }

       public override void j(int code, j2cs.ipw61aa description)
       {
          // Errors reach the listener only when one was given to the constructor.
          if (listener != null)
          {
             listener.a(code, description);
          }
       }
    }
}

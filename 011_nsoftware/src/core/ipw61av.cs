/*
 * Opens a TCP connection to a host given as an IP literal or a name, sends a stream prefixed by a
 * short text header, and stores the address and port from the reply in c. The header lists the
 * trace parameters that do not start with "server:" and gives the stream's length. The reply is
 * scanned line by line until a result line arrives. c stays null until a(Stream) has returned
 * normally, so that call must come before ipw61a4 copies c in its constructor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
namespace nsoftware.core
{
	internal class ipw61av
	{
		// variables
		private Socket socket;
		private String[] parameters;
    internal IPEndPoint c;
    internal ipw61av(String host, String[] traceParameters)
    {
      IPAddress address = null;
      // Parse throws for a host that is not an address literal; the empty catch leaves address
      // null, so the name lookup below runs instead.
      try
      {
        address = IPAddress.Parse(host);
      }
      catch (Exception)
      {
      }
      if(null == address)
      {
        // Only the first resolved address is used.
        address = System.Net.Dns.Resolve(host).AddressList[0];
      }
      socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
      try
      {
        socket.Connect(new IPEndPoint(address, 55555));
      }
      catch (Exception)
      {
        // If the connect fails and the host is localhost, a local process is started, followed by
        // a one-second wait and a single retry. For any other host the exception is ignored and
        // the constructor completes.
        if (host.ToLower().Equals("localhost"))
        {
          Process.Start("C:\\dev\\trunk\\TestFramework\\bin\\Debug\\TestFramework.exe");
          Thread.Sleep(1000);
          socket.Connect(new IPEndPoint(address, 55555));
        }
      }
      parameters = traceParameters;
    }
		
		internal void a(Stream input)
		{
			try
			{
        String lower;
				StringBuilder traceParams = new StringBuilder("SocketTraceParams=");
				foreach(String parameter in parameters)
				{
					// The match ignores case, so "Server:x" is dropped, while "port=1" is appended
					// as "port=1;".
					if(! parameter.ToLower().StartsWith("server:"))
					{
						traceParams.Append(parameter).Append(";");
					}
				}
				
				StringBuilder header = new StringBuilder();
				header.Append("SocketTraceParams: ").Append(traceParams.ToString()).Append("\r\n");
				header.Append("Content-Length: ").Append(input.Length).Append("\r\n");
        header.Append("\r\n");
        socket.Send(Encoding.ASCII.GetBytes(header.ToString()));
				
				// The whole stream is read with one Read call into an array of its full length, so
				// Length must be supported.
				byte[] content = new byte[(uint) input.Length];
        input.Read(content, 0, content.Length);
				socket.Send(content);

        String result = null;
        String ipAddress = null;
        Int32 ipPort = 0;

        byte[] buffer = new byte[4096];
        int received;
        String[] lines;
          // ipaddress and ipport values found in earlier receives are kept. The loop stops after
          // the first receive that holds a result line.
          while(result == null)
          {
            received = socket.Receive(buffer);
            if(received == 0)
            {
              throw new IOException("Connection closed before a result line was received.");
            }
            lines = Encoding.ASCII.GetString(buffer, 0, received).Split("\r\n".ToCharArray());
            foreach(String line in lines)
            {
              lower = line.ToLower();
              if(lower.StartsWith("ipaddress:"))
              {
                ipAddress = line.Substring("ipaddress:".Length).Trim();
              }
              else if(lower.StartsWith("ipport:"))
              {
                ipPort = Convert.ToInt32(line.Substring("ipport:".Length).Trim());
              }
              else if(lower.StartsWith("result:"))
              {
                result = line.Substring("result:".Length).Trim();
              }
            }
          }
				
          // If no ipaddress line arrived before the result line, ipAddress is still null here and
          // Parse throws.
          c = new IPEndPoint(IPAddress.Parse(ipAddress), ipPort);
			}
			finally
			{
				// The input is closed whether the exchange succeeded or threw, and errors from
				// Close are ignored.
				if(input != null)
				{
					try
					{
						input.Close();
					}
					catch (Exception)
					{
						// do nothing
					}
				}
			}
		}
	}
}

// Stand-ins for the library's missing stream classes of nsoftware.core.j2cs: ipw61ac (a byte
// stream: read, skip, write, close), ipw61o (a file read as a stream) and ipw61r (a file written
// as a stream), and the exception ipw61f (a host name that cannot be resolved).
using System;
using System.IO;

namespace nsoftware.core.j2cs
{
	internal class ipw61ac
	{
		protected Stream stream;

		internal ipw61ac()
		{
		}

		internal ipw61ac(Stream stream)
		{
			this.stream = stream;
		}

		// Reads a byte (-1 at the end).
		public virtual int b()
		{
			return stream.ReadByte();
		}

		public virtual int b(byte[] target)
		{
			return a(target, 0, target.Length);
		}

		// Reads at most count bytes; -1 at the end.
		public virtual int a(byte[] target, int offset, int count)
		{
			int n = stream.Read(target, offset, count);
			return n == 0 && count > 0 ? -1 : n;
		}

		// Skips count bytes.
		public virtual long a(long count)
		{
			long done = 0;
			byte[] buffer = new byte[4096];
			while (done < count) {
				int n = a(buffer, 0, (int)Math.Min(buffer.Length, count - done));
				if (n <= 0)
					break;
				done += n;
			}
			return done;
		}

		public virtual void b(byte[] data, int offset, int count)
		{
			stream.Write(data, offset, count);
		}

		public virtual void b(int value)
		{
			stream.WriteByte((byte)value);
		}

		public virtual void c()
		{
			if (stream != null)
				stream.Close();
		}
	}

	internal class ipw61o : ipw61ac
	{
		internal ipw61o(string file) : base(new FileStream(file, FileMode.Open, FileAccess.Read))
		{
		}
	}

	internal class ipw61r : ipw61ac
	{
		internal ipw61r(string file) : base(new FileStream(file, FileMode.Create, FileAccess.Write))
		{
		}
	}

	internal class ipw61f : Exception
	{
		internal ipw61f()
		{
		}
	}
}

// Stand-in for nsoftware.core.j2cs.ipw61x (missing): a file name, as the library's file
// streams and filters take it.
using System;
using System.IO;

namespace nsoftware.core.j2cs
{
	internal class ipw61x
	{
		private readonly string path;

		internal ipw61x(string path)
		{
			this.path = path;
		}

		// A new empty temporary file.
		internal static ipw61x a(string prefix, string suffix)
		{
			string name = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N") + "." + suffix);
			File.Create(name).Close();
			return new ipw61x(name);
		}

		// Whether the file exists.
		internal bool h()
		{
			return File.Exists(path);
		}

		// The path.
		internal ipw61aa i()
		{
			return ipw61aa.a(path);
		}

		internal string m()
		{
			return path;
		}

		internal string e()
		{
			return path;
		}

		// The length in bytes.
		internal long n()
		{
			return new FileInfo(path).Length;
		}

		// Deletes the file.
		internal void f()
		{
			File.Delete(path);
		}
	}
}

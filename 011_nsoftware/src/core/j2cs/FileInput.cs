namespace nsoftware.core.j2cs {

using System;
using System.IO;

/// <summary> A file input stream.  Access errors are reported as
/// IOExceptions.
/// </summary>
internal class FileInput:StreamAdapter {
	
	internal FileInput(ipw61x file):base()
	{
		try
		{
			// Opened for reading only, so a read-only file can be read.
			stream = new System.IO.FileStream(ipw61aa.a(file.i()), FileMode.Open, FileAccess.Read);
		}
		catch (UnauthorizedAccessException fnfe)
		{
			throw new System.IO.IOException(fnfe.Message);
		}
	}
	
	internal FileInput(string name):base()
	{
		try
		{
			stream = new System.IO.FileStream(name, FileMode.Open, FileAccess.Read);
		}
		catch (UnauthorizedAccessException fnfe)
		{
			throw new System.IO.IOException(fnfe.Message);
		}
	}
	
	internal FileInput(string path, bool append):base()
	{
		try
		{
			// Append mode needs write-only access, which FileStream's default read-write access
			// does not give.
			stream = new System.IO.FileStream(path, append ? FileMode.Append : FileMode.Open);
		}
		catch (UnauthorizedAccessException fnfe)
		{
			throw new System.IO.IOException(fnfe.Message);
		}
	}
}

}

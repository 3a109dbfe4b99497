namespace nsoftware.core.j2cs {

using System;
using System.IO;

/// <summary> A file output stream.  Access errors are reported as
/// IOExceptions.
/// </summary>
internal class FileOutput:StreamAdapter {
	
	internal FileOutput(string fileObj):base()
	{
		try
		{
			// FileMode.Create truncates any existing file.
			stream = new System.IO.FileStream(fileObj, FileMode.Create, FileAccess.Write);
		}
		catch (UnauthorizedAccessException fnfe)
		{
            // Only access-denied errors are turned into IOException; FileNotFoundException is
            // already an IOException.
            throw new System.IO.IOException(fnfe.Message);
		}
	}
}

}

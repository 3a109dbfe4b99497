using System.IO;

namespace Renridor.ServiceDesk.Installer.Tools
{
	public class DirectoryManager
	{
		/// <summary>
		/// Copies a folder with all its files and subfolders, creating the destination; files that
		/// already exist there are overwritten.
		/// </summary>
		public static void CopyDirectory(string sourcePath, string destinationPath)
		{
			Directory.CreateDirectory(destinationPath);
			foreach (string file in Directory.GetFiles(sourcePath))
			{
				File.Copy(file, Path.Combine(destinationPath, Path.GetFileName(file)), true);
			}
			foreach (string folder in Directory.GetDirectories(sourcePath))
			{
				CopyDirectory(folder, Path.Combine(destinationPath, Path.GetFileName(folder)));
			}
		}
	}
}

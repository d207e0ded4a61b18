/*
 * File and folder existence checks that answer false for a null or empty path.
 */
using System.IO;

namespace KS.Common
{
	public static class HelperFunctions
	{
		public static bool FileExists(string path)
		{
			return !string.IsNullOrEmpty(path) && File.Exists(path);
		}

		public static bool DirExists(string path)
		{
			return !string.IsNullOrEmpty(path) && Directory.Exists(path);
		}
	}
}

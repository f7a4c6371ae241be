// Stands in for the VALDETEC Toolkit library (VALDETEC.Toolkit.Utility), which no registry serves.
using System;
using System.IO;

using VALDETEC.Toolkit.WpfApp;

namespace VALDETEC.Toolkit.Utility
{
	public static class StringUtil
	{
		public static bool IsNotEmpty(string value)
		{
			return !string.IsNullOrEmpty(value);
		}
	}

	public static class FileUtil
	{
		public static void ConfirmPath(string path)
		{
			Directory.CreateDirectory(path);
		}
	}

	public static class ModuleUtil
	{
		public static string GetFilePath(string fileName, WpfFilePathPosition position)
		{
			return Path.Combine(AppContext.BaseDirectory, fileName.Replace('\\', Path.DirectorySeparatorChar));
		}
	}
}

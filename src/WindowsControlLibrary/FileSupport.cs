using System;
using System.IO;
using System.Text;

namespace WindowsControlLibrary
{
	public class FileSupport
	{
		public static string GetValidFilename(string Filepath, char Replacement)
		{
			// '/' is turned into '_' before the path is split, so a slash counts as part of the
			// name and not as a directory separator.
			Filepath = Filepath.Replace('/', '_');
            int sepIndex    = Filepath.LastIndexOf('\\');
            string path     = sepIndex >= 0 ? Filepath.Substring(0, sepIndex) : string.Empty;
            // The directory part ends before the last backslash, so the remainder still starts with a
            // backslash and is trimmed here. Only the name part is cleaned; the directory is kept
            // as it is.
            string filename = Filepath.Substring(path.Length).TrimStart(new char[] { '\\' });
			StringBuilder sb = new StringBuilder(filename.Trim());
			foreach	(char invalidChar in System.IO.Path.GetInvalidFileNameChars())
				sb.Replace(invalidChar, Replacement);
			if (path.Length > 0)
				sb.Insert(0, '\\').Insert(0, path);
			return sb.ToString();
		}

		public static void GetValidFilename(ref StringBuilder SbFilename, char Replacement)
		{
			string Filepath = SbFilename.ToString().Replace('/', '_');
			// A backslash is appended, so an empty directory gives a length of 1, and the test
			// below puts a prefix back only when a real directory exists.
			int sepIndex = Filepath.LastIndexOf('\\');
			string path = (sepIndex >= 0 ? Filepath.Substring(0, sepIndex) : string.Empty) + '\\';
			string filename = Filepath.Substring(sepIndex + 1);
			SbFilename.Length = 0;
			SbFilename.Append(filename.Trim());
			foreach	(char invalidChar in System.IO.Path.GetInvalidFileNameChars())
				SbFilename.Replace(invalidChar, Replacement);
			if (path.Length > 1)
				SbFilename.Insert(0, path);
		}
	}
}

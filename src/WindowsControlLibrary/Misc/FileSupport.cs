/*
 * Sanitizes only the file-name part of a path. Slashes become underscores, invalid file-name
 * characters after the last backslash are replaced, and the directory part is put back unchanged.
 */
namespace WindowsControlLibrary.Misc
{
   using System;
   using System.IO;
   using System.Text;

   /// <summary>
   /// Methods to support File functionality
   /// </summary>
   public class FileSupport
   {
      public static string GetValidFilename( string Filepath, char Replacement )
      {
         // This runs before the split, so a forward slash never counts as a directory separator;
         // for example "C:\tmp\a/b:c.txt" with '_' becomes "C:\tmp\a_b_c.txt".
         Filepath = Filepath.Replace( '/', '_' );
         int sepIndex = Filepath.LastIndexOf( '\\' );
         string rootPath = sepIndex >= 0 ? Filepath.Substring( 0, sepIndex ) : string.Empty;
         StringBuilder sb = new StringBuilder( Filepath.Substring( rootPath.Length).TrimStart('\\').Trim() );
         char[] invalidChars = Path.GetInvalidFileNameChars();

         foreach (char invalidChar in invalidChars)
            sb.Replace( invalidChar, Replacement );

         if( rootPath.Length > 0 )
         {
            sb.Insert( 0, '\\' );
            sb.Insert( 0, rootPath );
         }

         return sb.ToString();
      }


      /// <summary>
		/// Ersetzt ungültige Zeichen im Dateinamen des übergebenen Pfades.
		/// </summary>
		/// <param name="SbFilename">Pfad, der bereinigt wird</param>
		/// <param name="Replacement">Ersatzzeichen für ungültige Zeichen</param>
		public static void GetValidFilename( ref StringBuilder SbFilename, char Replacement )
		{
			string stmp = SbFilename.ToString().Replace('/', '_');
			int sepIndex = stmp.LastIndexOf('\\');
			string rootPath = (sepIndex >= 0 ? stmp.Substring(0, sepIndex) : string.Empty) + @"\";
			string fileNameOnly = stmp.Substring(sepIndex + 1);
			SbFilename.Length = 0;
			SbFilename.Append(fileNameOnly.Trim());

			char[] invalidChars = Path.GetInvalidFileNameChars();
			foreach (char invalidChar in invalidChars)
				SbFilename.Replace(invalidChar, Replacement);

			// The root always ends in a backslash, so a length of 1 means there was no directory,
			// or only a leading backslash, which is then dropped: "\a.txt" yields "a.txt".
			if (rootPath.Length > 1)
				SbFilename.Insert(0, rootPath);
		}
	}
}

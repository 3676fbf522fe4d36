/*
 * Sets values under two registry keys, each scoped by a using block, and runs the registry export
 * of RegistryHelperDialog. It then reads the .reg file from the program's startup folder. The
 * checks cover the header line, the escaping of a quote and a backslash, the value under the
 * subkey and an empty CR_Driver entry.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Fenvito.Tests.Support;
using WindowsControlLibrary.RegistryHelper;
using Xunit;

namespace Fenvito.Tests.other
{
    public class RegistryExportTests
    {
        [Fact]
        public void TheExportWritesTheStoredValues()
        {
            const string pfad = @"Software\Valnefen\Fenvito";
            // The quote in the path tests escaping: C:\Fen"vito must come out as "C:\\Fen\"vito".
            using (new Settings(pfad, ("Server", "db.test"), ("Path", @"C:\Fen""vito")))
            using (new Settings(pfad + @"\Mandant", ("Mandant", "other_reg")))
            {
                string datei = Path.Combine(Application.StartupPath, "Zephirregistry.reg");
                // The old file is deleted first, so a stale export cannot satisfy the assertions.
                File.Delete(datei);

                // The export tells in a message box when it is done.
                using (var dialog = new RegistryHelperDialog())
                using (new Dialogs())
                    dialog.Regkopieren();

                // Encoding.Default is the system code page on .NET Framework.
                string[] zeilen = File.ReadAllLines(datei, Encoding.Default);
                File.Delete(datei);
                Assert.Equal("Windows Registry Editor Version 5.00", zeilen[0]);
                Assert.Contains("\"Server\"=\"db.test\"", zeilen);
                Assert.Contains(@"""Path""=""C:\\Fen\""vito""", zeilen);
                int mandant = System.Array.IndexOf(zeilen, @"[HKEY_CURRENT_USER\Software\Valnefen\Fenvito\Mandant]");
                // The value is expected two lines below the key header, not directly below it.
                Assert.Equal("\"Mandant\"=\"other_reg\"", zeilen[mandant + 2]);
                // CR_Driver is never set here, yet it is expected in the file with an empty value.
                Assert.Contains("\"CR_Driver\"=\"\"", zeilen);
            }
        }
    }
}

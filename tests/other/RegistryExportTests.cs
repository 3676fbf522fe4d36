using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using WindowsControlLibrary.RegistryHelper;
using Xunit;

namespace Fenvito.Tests.other
{
    public class RegistryExportTests
    {
        /// <summary>Closes the message box that the export shows when it is done.</summary>
        private static void MeldungSchließen()
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    timer.Dispose();
                    f.Close();
                }
            };
            timer.Start();
        }

        [Fact]
        public void TheExportWritesTheStoredValues()
        {
            const string pfad = @"Software\Valnefen\Fenvito";
            string[] namen = { "Server", "Path" };
            object[] vorher = namen.Select(n => RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad, n, null)).ToArray();
            object vorherMandant = RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad + @"\Mandant", "Mandant", null);
            bool mandantSchlüssel = Registry.CurrentUser.OpenSubKey(pfad + @"\Mandant") != null;
            try
            {
                RegUtils.WriteValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad, "Server", "db.test", true);
                RegUtils.WriteValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad, "Path", @"C:\Fen""vito", true);
                RegUtils.WriteValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad + @"\Mandant", "Mandant", "other_reg", true);
                string datei = Path.Combine(Application.StartupPath, "Zephirregistry.reg");
                File.Delete(datei);

                using (var dialog = new RegistryHelperDialog())
                {
                    MeldungSchließen();
                    dialog.Regkopieren();
                }

                string[] zeilen = File.ReadAllLines(datei, Encoding.Default);
                File.Delete(datei);
                Assert.Equal("Windows Registry Editor Version 5.00", zeilen[0]);
                Assert.Contains("\"Server\"=\"db.test\"", zeilen);
                Assert.Contains(@"""Path""=""C:\\Fen\""vito""", zeilen);
                int mandant = System.Array.IndexOf(zeilen, @"[HKEY_CURRENT_USER\Software\Valnefen\Fenvito\Mandant]");
                Assert.Equal("\"Mandant\"=\"other_reg\"", zeilen[mandant + 2]);
                Assert.Contains("\"CR_Driver\"=\"\"", zeilen);
            }
            finally
            {
                for (int i = 0; i < namen.Length; i++)
                    Zurück(pfad, namen[i], vorher[i]);
                Zurück(pfad + @"\Mandant", "Mandant", vorherMandant);
                if (!mandantSchlüssel)
                    RegUtils.DeleteKey(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad + @"\Mandant");
            }
        }

        private static void Zurück(string pfad, string name, object wert)
        {
            if (wert == null)
                RegUtils.DeleteValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad, name);
            else
                RegUtils.WriteValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, pfad, name, wert, true);
        }
    }
}

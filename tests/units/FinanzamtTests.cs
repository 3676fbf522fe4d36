using System.Windows.Forms;
using CallaTia;
using Fenvito.Tests.Support;
using WindowsControlLibrary.FinanzamtControls;
using WindowsControlLibrary.SpecialControls;
using Xunit;

namespace Fenvito.Tests.units
{
    /// <summary>
    /// Tax offices: the screen needs its licence; the search dialog that the tax office picker
    /// opens needs none, and there an office is made, listed and handed over.
    /// </summary>
    public class FinanzamtTests : IClassFixture<Login>
    {
        public FinanzamtTests(Login login)
        {
            login.As("units", "admin");
        }

        [Fact]
        public void FinanzamtWirdImSuchdialogAngelegtGefundenUndÜbernommen()
        {
            Assert.Throws<LicenseException>(() => new FinanzamtFormular());

            // The picker opens the dialog from a screen of the main window.
            try
            {
                WindowsControlLibrary.FenvitoBaseForm.MainWindow = new Form();
                using (FinanzamtFormular dlg = new FinanzamtFormular(true, "", ""))
                {
                    dlg.Show();
                    Reach.Call(dlg, "Neu");
                    Reach.Find<TextBox>(dlg, "tbNummer").Text = "9201";
                    Reach.Find<TextBox>(dlg, "tbName").Text = "Finanzamt Augsburg-Stadt";
                    Reach.Find<TextBox>(dlg, "tbOrt").Text = "Augsburg";
                    Reach.Find<TextBox>(dlg, "tbPostfach").Text = "60 11 40";
                    Assert.True((bool)Reach.Call(dlg, "Speichern"));
                    dlg.Close();
                }

                // The office is one of the mandant's country, so the next search lists it.
                using (FinanzamtFormular dlg = new FinanzamtFormular(true, "", ""))
                {
                    dlg.Show();
                    FenvitoVirtualListView liste = Reach.Find<FenvitoVirtualListView>(dlg, "vlvFinanzamt");
                    Assert.Equal(1, liste.ItemCount);
                    liste.SetFocusSelection(0, true);
                    Assert.Equal("9201", dlg.AusgewaehltesFinanzamt.Bufa_nr);
                    Assert.Equal("Augsburg", dlg.AusgewaehltesFinanzamt.Ort);
                    Assert.Equal("60 11 40", dlg.AusgewaehltesFinanzamt.Postfach);
                    dlg.Close();
                }
            }
            finally
            {
                WindowsControlLibrary.FenvitoBaseForm.MainWindow.Dispose();
                WindowsControlLibrary.FenvitoBaseForm.MainWindow = null;
            }
        }
    }
}

/*
 * Tests the postcode lookup of the address field. The test seeds a state label, two states and
 * three places for LandID 1, then loads the user's own address into the field. It types the
 * postcode start "803" and presses the search button. The popup lists only München; choosing that
 * row by keyboard fills postcode, town and dialling code. Saving the address then stores state ID
 * 2.
 */
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.AnschriftControls;
using WindowsControlLibrary.Benutzerverwaltung;
using Xunit;

namespace Fenvito.Tests.units
{
    /// <summary>Address entry: the place lookup by postcode fills town, state and dialling code.</summary>
    public class AnschriftTests : IClassFixture<Login>
    {
        private readonly User user;

        public AnschriftTests(Login login)
        {
            // Logs in for the "units" tests as admin; the test uses this user's database
            // connection, its address and its ID.
            user = login.As("units", "admin");
        }

        [Fact]
        public void OrtWirdÜberDiePostleitzahlGefunden()
        {
            DB_Connection db = user.Datenbankverbindung;
            // Gives country 1 a state designation, so that its places can be assigned to the
            // Bundesland rows inserted next.
            db.InsertValues("bundeslandbezeichnung", new Parameter("BundeslandBezeichnungID", 1), new Parameter("aBezeichnungEinzahl", "Bundesland"), new Parameter("aBezeichnungMehrzahl", "Bundesländer"));
            db.nonquery("UPDATE land SET BundeslandBezeichnungID=1 WHERE LandID=1");
            db.InsertValues("bundesland", new Parameter("BundID", 2), new Parameter("LandID", 1), new Parameter("aBundname", "Bayern"));
            db.InsertValues("bundesland", new Parameter("BundID", 3), new Parameter("LandID", 1), new Parameter("aBundname", "Berlin"));
            // Of the three places only 80331 starts with "803", so the search must list München
            // alone. Augsburg shares its state, and Berlin belongs to state 3.
            db.InsertValues("ort", new Parameter("BundID", 2), new Parameter("LandID", 1), new Parameter("aPLZ", "80331"), new Parameter("aOrt", "München"), new Parameter("aVorwahl", "089"));
            db.InsertValues("ort", new Parameter("BundID", 2), new Parameter("LandID", 1), new Parameter("aPLZ", "86150"), new Parameter("aOrt", "Augsburg"), new Parameter("aVorwahl", "0821"));
            db.InsertValues("ort", new Parameter("BundID", 3), new Parameter("LandID", 1), new Parameter("aPLZ", "10115"), new Parameter("aOrt", "Berlin"), new Parameter("aVorwahl", "030"));

            using (Form form = new Form())
            using (Dialogs d = new Dialogs())
            {
                AnschriftsFeld feld = new AnschriftsFeld();
                form.Controls.Add(feld);
                form.Show();
                // The user's own address, as the user screen shows it.
                Anschrift anschrift = user.Anschrift;
                feld.Anschrift = anschrift;
                feld.tbPLZ.Text = "803";

                // Germany is the mandant's own country, so the lookup needs no licence there.
                Reach.Find<Button>(feld, "buSuchen").PerformClick();
                // The search must show no dialog at all, so no message or licence prompt came up.
                Assert.Empty(d.Seen);
                FenvitoVirtualListView liste = Reach.Find<FenvitoVirtualListView>(feld.PopUp, "lvList");
                // Items2 holds the popup's rows; exactly one matches the typed postcode start.
                Assert.Equal(1, liste.Items2.Count);
                Assert.Equal("München", liste.Items2[0].SubItems[1].Text);

                // SelectNextItem selects the first row, and Return on the popup takes that row
                // over into the field's boxes.
                liste.SelectNextItem();
                Message m = new Message();
                feld.PopUp.NotifyKeys(ref m, Keys.Return);
                Assert.Equal("80331", feld.tbPLZ.Text);
                Assert.Equal("München", feld.tbOrt.Text);
                Assert.Equal("089", feld.tbVorwahl.Text);

                // The chosen state is stored with the user's address.
                Assert.True(feld.ValidateAndAcceptChanges());
                anschrift.Save();
                Assert.Equal("2", db.gettext("SELECT a.BundeslandID FROM anschrift a JOIN user u ON u.AnschriftID=a.AnschriftID WHERE u.UserID=?", new Parameter("UserID", user.ID)));
                // Reloading by AnschriftID shows that the saved state ID resolves back to its
                // name.
                Assert.Equal("Bayern", new Anschrift(anschrift.AnschriftID).Bundesland);
                form.Close();
            }
        }
    }
}

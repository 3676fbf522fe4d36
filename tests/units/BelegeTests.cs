using System;
using System.Linq;
using System.Windows.Forms;
using BelegeModul;
using Fenvito.Tests.Support;
using WindowsControlLibrary.Belege;
using WindowsControlLibrary.DruckEinstellungen;
using Xunit;
using CheckBox = WindowsControlLibrary.FenvitoCheckBox;

namespace Fenvito.Tests.units
{
    /// <summary>
    /// Document types and print options: the static lookups a document form asks, and the print
    /// settings controls set for a document type and read back.
    /// </summary>
    public class BelegeTests : IClassFixture<Login>
    {
        public BelegeTests(Login login)
        {
            login.As("units", "admin");
        }

        [Fact]
        public void BelegTypenWerdenEingeordnetUndBenannt()
        {
            // Purchase is the 0x40000000 bit, also in the negative main-document values; zero is no side.
            Assert.True(BelegTypen.IsEinkaufbeleg(BelegTyp.AbrufBestellung));
            Assert.True(BelegTypen.IsVerkaufbeleg(BelegTyp.AbrufAuftrag));
            Assert.False(BelegTypen.IsVerkaufbeleg(BelegTyp.Unknown));
            Assert.True(BelegTypen.GleicherWaWiBereich(BelegTyp.Auftrag, BelegTyp.Lieferschein));
            Assert.False(BelegTypen.GleicherWaWiBereich(BelegTyp.Bestellung, BelegTyp.Auftrag));
            Assert.True(BelegTypen.IsHauptbeleg(BelegTyp.RückgabeauftragHB));
            Assert.False(BelegTypen.IsHauptbeleg(BelegTyp.RückgabeauftragFB));
            Assert.Equal(BelegTyp.RückgabeauftragHB, BelegTypen.Map(BelegTyp.RückgabeauftragFB));
            Assert.True(BelegTypen.IsRechnungsbeleg(BelegTyp.Kassenbon));
            Assert.False(BelegTypen.IsRechnungsbeleg(BelegTyp.GutschriftVK));
            Assert.True(BelegTypen.IstGAEB_Beleg(TypSchlüssel.Abschlagsrechnung));
            Assert.False(BelegTypen.IstGAEB_Beleg(TypSchlüssel.Standard_Hauptbeleg));

            // Short codes: EK and VK share one, the extended code keeps them apart; unknown is "??".
            Assert.Equal("PR", BelegeToolkit.BelegTypKurzzeichen(BelegTyp.ProformarechnungEK));
            Assert.Equal("PRek", BelegeToolkit.BelegTypKurzzeichenExt(BelegTyp.ProformarechnungEK));
            Assert.Equal("??", BelegeToolkit.BelegTypKurzzeichen(BelegTyp.Unknown));
            Assert.Equal("KB", BelegeToolkit.PositionsTypKürzel(PositionsTyp.Kundenbeistellung));
            Assert.Equal("KBS", BelegeToolkit.PositionsTypKürzelExt(PositionsTyp.Kundenbeistellung));
            Assert.Equal("Stücklistenposition", BelegeToolkit.PositionsTypBezeichnung(PositionsTyp.Stückliste));
            Assert.Equal("?", BelegeToolkit.PositionsTypBezeichnung(PositionsTyp.Unbekannt));
            Assert.Equal("Der Liefertermin", BelegeToolkit.FälligkeitsdatumMitArtikelBez(BelegTyp.Auftrag));
            Assert.Equal("Lieferfristen", BelegeToolkit.FälligkeitsdatumPluralBez(BelegTyp.Auftrag));
            Assert.Equal("Das Zahlungsziel", BelegeToolkit.FälligkeitsdatumMitArtikelBez(BelegTyp.Eingangsrechnung));

            // The type pickers: one side each, found by the enum value.
            BelegTypWrapper[] einkauf = BelegTypWrapper.GetWrappers(true);
            Assert.All(einkauf, w => Assert.True(BelegTypen.IsEinkaufbeleg(w.BelegTyp)));
            Assert.Contains(BelegTypWrapper.Bestellung, einkauf);
            Assert.Equal("Rüstschein WG", BelegTypWrapper.GetWrapperBezeichner(BelegTyp.RüstscheinWR));

            // Head print options per type, the BelegNr2 label made from the short code.
            Assert.Null(BelegDruckeinstellungen.OhnePreise.BelegSpezifischeBezeichnung(BelegTyp.Ausgangsrechnung));
            Assert.Equal("Kundenauftr.-Nr. für LS", BelegDruckeinstellungen.BelegNr2.BelegSpezifischeBezeichnung(BelegTyp.Lieferschein));
            Assert.Equal("Ref. als Lief.-AN-Nr.", BelegDruckeinstellungen.BelegDruckeinstellungenMitBelegSpezifischeBezeichnung(BelegDruckeinstellungen.Belegnummer2, BelegTyp.Bestellung).Bezeichnung);
            Assert.True(MwStBerechungsart.IstOhneSteuern(MwStBerechungsart.GetByID(3)));
            Assert.False(MwStBerechungsart.IstOhneSteuern(MwStBerechungsart.Inklusive));

            // Periods: last month across the year's turn, the quarter of August, and everything.
            Zeitraum.GetZeitraum(new DateTime(2024, 1, 15, 10, 0, 0), Zeitraum.LetzterMonat, out DateTime von, out DateTime bis);
            Assert.Equal((new DateTime(2023, 12, 1), new DateTime(2023, 12, 31, 23, 59, 59)), (von, bis));
            Zeitraum.GetZeitraum(new DateTime(2024, 8, 10), Zeitraum.DiesesQuartal, out von, out bis);
            Assert.Equal((new DateTime(2024, 7, 1), new DateTime(2024, 9, 30, 23, 59, 59)), (von, bis));
            Zeitraum.GetZeitraum(new DateTime(2024, 8, 10), Zeitraum.Alles, out von, out bis);
            Assert.Equal((Zeitraum.Minimum, Zeitraum.Maximum), (von, bis));
        }

        [Fact]
        public void DruckeinstellungenWerdenFürEinenBelegTypGesetztUndGelesen()
        {
            using (Form f = new Form())
            {
                var druck = new DruckEinstellungenControl();
                var kopf = new DruckParameterControl();
                var import = new StücklistenImportTypeControl();
                f.Controls.AddRange(new Control[] { druck, kopf, import });
                f.Show();

                // An order: set and inherit ticks come back as they went in.
                druck.SetDruckeinstellungen(BelegTyp.Auftrag, ArtikelDruckAnsicht.Kurztext | ArtikelDruckAnsicht.Bild, ArtikelDruckAnsicht.Langtext);
                druck.GetDruckeinstellungen(out ArtikelDruckAnsicht sichtbar, out ArtikelDruckAnsicht vorbeleg);
                Assert.Equal(0x05, (int)sichtbar);
                Assert.Equal(0x02, (int)vorbeleg);
                Assert.True(Reach.Find<Panel>(druck, ArtikelDruckAnsicht.Kundenartikelnummer.Bezeichnung).Controls[2].Visible);

                // Ticking "bestätigt zum" ticks and locks "Liefertermin"; unticking frees it, still ticked.
                CheckBox bestätigt = Reach.Find<CheckBox>(druck, "bestätigt zum"), liefertermin = Reach.Find<CheckBox>(druck, "Liefertermin");
                bestätigt.Checked = true;
                Assert.True(liefertermin.Checked && !liefertermin.Enabled);
                bestätigt.Checked = false;
                Assert.True(liefertermin.Checked && liefertermin.Enabled);

                // A purchase order hides the customer's article number.
                druck.SetDruckeinstellungen(BelegTyp.Bestellung, 0, 0);
                Assert.False(Reach.Find<Panel>(druck, ArtikelDruckAnsicht.Kundenartikelnummer.Bezeichnung).Controls[2].Visible);

                // Head options of a purchase order: the two "Belegnummer 2" options exclude each other.
                kopf.FillBelegKopfDruckAnsicht(BelegTyp.Bestellung, TypSchlüssel.Standard);
                int Index(BelegDruckeinstellungen o) => kopf.Items.Cast<BelegDruckeinstellungen>().ToList().FindIndex(i => i.ID == o.ID);
                kopf.Flags = BelegDruckeinstellungen.Belegnummer2Alternativ | BelegDruckeinstellungen.OhnePreise;
                kopf.SelectedIndex = Index(BelegDruckeinstellungen.Belegnummer2);
                kopf.SetItemChecked(kopf.SelectedIndex, true);
                Assert.Equal(BelegDruckeinstellungen.Belegnummer2 | BelegDruckeinstellungen.OhnePreise, kopf.Flags);

                // The parts-list import type: list index and export type are one.
                import.FillExportType();
                import.Flags = ExportType.MarkierteArtikel;
                Assert.Equal("Markierte Artikel", import.Text);
            }
        }
    }
}

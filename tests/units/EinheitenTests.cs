/*
 * Covers units: the value-with-unit control (conversion through its context menu, anchoring, the
 * width of the calculate button, a unit chosen with no value), the unit edit dialog (a new unit, a
 * duplicate symbol, XML export and import), the picker, the e-invoice unit code, and the area and
 * volume dialogs. The constructor logs in as the admin user and reloads EinheitenTabelle, so each
 * test reads the current database. Tests that change rows restore them and reload again at their
 * end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.SpecialControls.Einheiten;
using Xunit;

namespace Fenvito.Tests.units
{
    /// <summary>Units: conversion in the value-with-unit control, XML export and import, area and volume.</summary>
    public class EinheitenTests : IClassFixture<Login>
    {
        /// <summary>
        /// Used for direct SQL on the ppseinheit table.
        /// </summary>
        private readonly DB_Connection db;

        public EinheitenTests(Login login)
        {
            db = login.As("units", "admin").Datenbankverbindung;
            EinheitenTabelle.Reload();
        }

        [Fact]
        public void WertWirdInDieNächstgrößereEinheitUmgerechnet()
        {
            Einheit m = EinheitenTabelle.GetEinheitByID(EinheitenTabelle.METER);
            Einheit km = EinheitenTabelle.GetEinheitByID(EinheitenTabelle.KILOMETER);
            using (EinheitenControl ec = new EinheitenControl())
            {
                ec.EinheitKategorie = EinheitKategorie.Weg;
                // 1500 m to start with.
                ec.WertEinheit = new WertEinheit(1500m, m);

                // "Umrechnen in .." lists the units of the category; km is the next one above m.
                MenuItem umrechnen = Reach.Find<ComboBox>(ec).ContextMenu.MenuItems[2];
                // Each menu item's Tag holds a unit ID; clicking the km item converts the value.
                foreach (MenuItem mi in umrechnen.MenuItems)
                    if ((int)mi.Tag == km.ID)
                        mi.PerformClick();

                Assert.Same(km, ec.Einheit);
                // 1500 m is 1.5 km, and 1.5 km in millimetres is 1,500,000.
                Assert.Equal(1.5m, ec.WertEinheit.Wert);
                Assert.Equal(1500000m, ec.WertEinheit.Convert(EinheitenTabelle.GetEinheitByID(EinheitenTabelle.MILLIMETER)).Wert);
            }
        }

        [Fact]
        public void AuswahlfeldAusUndWiederEingeblendetBehältDieVerankerung()
        {
            using (EinheitenControl ec = new EinheitenControl())
            {
                DecimalTextBox tbWert = Reach.Field<DecimalTextBox>(ec, "tbWert");
                ec.ShowCombobox = false;
                // Anchor stays Left | Right whether the combobox is hidden or shown again.
                Assert.Equal(AnchorStyles.Left | AnchorStyles.Right, tbWert.Anchor);
                ec.ShowCombobox = true;
                Assert.Equal(AnchorStyles.Left | AnchorStyles.Right, tbWert.Anchor);
            }
        }

        [Fact]
        public void BerechnenKnopfVorDemAnzeigenNurEinmalEingeschoben()
        {
            using (Form form = new Form())
            using (EinheitenControl ec = new EinheitenControl())
            {
                // The form is not shown yet, as while a screen loads.
                form.Controls.Add(ec);
                DecimalTextBox tbWert = Reach.Field<DecimalTextBox>(ec, "tbWert");
                // The width is taken before any category is set.
                int breit = tbWert.Width;
                ec.EinheitKategorie = EinheitKategorie.Fläche;
                // Area and volume both make the text box 22 pixels narrower, and a second such
                // category does not narrow it again; going back to Weg restores the width.
                Assert.Equal(breit - 22, tbWert.Width);
                ec.EinheitKategorie = EinheitKategorie.Volumen;
                Assert.Equal(breit - 22, tbWert.Width);
                ec.EinheitKategorie = EinheitKategorie.Weg;
                Assert.Equal(breit, tbWert.Width);
            }
        }

        [Fact]
        public void EinheitGewähltBevorEinWertEingegebenWurde()
        {
            using (EinheitenControl ec = new EinheitenControl { EinheitenUmrechnen = true })
            {
                // Tag is still null: no value was typed yet.
                ec.EinheitKategorie = EinheitKategorie.Weg;
                ec.Einheit = EinheitenTabelle.GetEinheitByID(EinheitenTabelle.KILOMETER);
                // Choosing a unit before any value was typed gives 0 and does not fail.
                Assert.Equal(0m, ec.WertEinheit.Wert);
            }
        }

        [Fact]
        public void BruchteilDerStandardeinheitBleibtBeimEinheitenwechsel()
        {
            using (EinheitenControl ec = new EinheitenControl { EinheitenUmrechnen = true })
            {
                // Half a metre, the standard unit, typed in and then shown in millimetres.
                ec.EinheitKategorie = EinheitKategorie.Weg;
                // 0.5 m typed in and then shown in millimetres gives 500.
                Reach.Field<DecimalTextBox>(ec, "tbWert").Text = "0,5";
                Reach.Find<ComboBox>(ec).SelectedItem = EinheitenTabelle.GetEinheitByID(EinheitenTabelle.MILLIMETER);
                Assert.Equal(500m, ec.Wert);
            }
        }

        [Fact]
        public void NeueEinheitImSuchdialogAngelegt()
        {
            // The screen needs its licence; the search dialog that the unit pickers open does not.
            Assert.Throws<CallaTia.LicenseException>(() => new EinheitenEditDialog());
            using (EinheitenEditDialog dlg = new EinheitenEditDialog(true))
            using (Dialogs d = new Dialogs())
            {
                dlg.Show();
                Reach.Call(dlg, "Neu");
                EinheitPanel panel = Reach.Find<EinheitPanel>(dlg);
                panel.ztbBezeichnung.Text = "Meile";
                panel.ztbEinheitenzeichen.Text = "mi";
                Reach.Find<ComboBox>(dlg, "cobKategorie").SelectedItem = EinheitKategorie.Weg;
                Reach.Find<DecimalTextBox>(dlg, "tbFaktor").Value = 1609.344m;
                Assert.True((bool)Reach.Call(dlg, "Speichern"));
                // A save that succeeds shows no message.
                Assert.Empty(d.Seen);

                // A second unit with the same symbol is refused.
                Reach.Call(dlg, "Neu");
                panel.ztbBezeichnung.Text = "Seemeile";
                panel.ztbEinheitenzeichen.Text = "mi";
                // The symbol "mi" is taken, so Speichern returns false.
                Assert.False((bool)Reach.Call(dlg, "Speichern"));
                dlg.Close();
            }
            // The lookup by symbol finds "Meile", the only unit saved as "mi".
            Einheit mi = EinheitenTabelle.GetEinheitByMatchCodeAndNothingMore("mi");
            Assert.Equal("Meile", mi.Bezeichnung);
            Assert.Same(EinheitKategorie.Weg, mi.Kategorie);
            Assert.Equal(1609.344m, new WertEinheit(1m, mi).Convert(EinheitenTabelle.GetEinheitByID(EinheitenTabelle.METER)).Wert);
            // Deleting the row and reloading gives the other tests the unit table as it was.
            db.nonquery("DELETE FROM ppseinheit WHERE EinheitID=?", new Parameter("EinheitID", mi.ID));
            EinheitenTabelle.Reload();
        }

        [Fact]
        public void ZugferdCodeKilogrammBleibtBeimSpeichern()
        {
            int kg = EinheitenTabelle.GetEinheitByMatchCodeAndNothingMore("kg").ID;
            // The old code is kept so the finally block can write it back.
            string vorher = db.gettext("SELECT aERechnungUNN20N21Code FROM ppseinheit WHERE EinheitID=?", new Parameter("EinheitID", kg));
            db.nonquery("UPDATE ppseinheit SET aERechnungUNN20N21Code='KGM' WHERE EinheitID=?", new Parameter("EinheitID", kg));
            try
            {
                EinheitenTabelle.Reload();
                // Saving the loaded unit must leave the code "KGM" unchanged.
                EinheitenTabelle.GetEinheitByID(kg).Save();
                Assert.Equal("KGM", db.gettext("SELECT aERechnungUNN20N21Code FROM ppseinheit WHERE EinheitID=?", new Parameter("EinheitID", kg)));
            }
            finally
            {
                db.nonquery("UPDATE ppseinheit SET aERechnungUNN20N21Code=? WHERE EinheitID=?", new Parameter("aERechnungUNN20N21Code", vorher), new Parameter("EinheitID", kg));
                EinheitenTabelle.Reload();
            }
        }

        [Fact]
        public void EinheitImPickerGewählt()
        {
            Einheit kg = EinheitenTabelle.GetEinheitByMatchCodeAndNothingMore("kg");
            using (Form form = new Form())
            using (Dialogs d = new Dialogs(f =>
            {
                // The grid lists the weights that match the typed text; the name column is chosen.
                DataGridView grid = Reach.Find<DataGridView>(f);
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Tag == kg)
                        Reach.Call(Reach.Find<EinheitenGridControl>(f), "dataGridView_CellClicker", grid, new DataGridViewCellEventArgs(2, row.Index), false);
                return DialogResult.OK;
            }))
            {
                EinheitenPicker2 picker = new EinheitenPicker2 { LagerModus = true, IncludedKats = new System.Collections.Generic.List<EinheitKategorie> { EinheitKategorie.Gewicht } };
                form.Controls.Add(picker);
                form.Show();
                Reach.Field<TextBox>(picker, "tbNummer").Text = "Kilo";
                // The search opens the window that the Dialogs callback handles.
                Reach.Field<Button>(picker, "buSuchen").PerformClick();
                Assert.Same(kg, picker.Einheit);
                // Picking from the name column sets the mode to Bezeichnung and fills the box with
                // the full name "Kilogramm".
                Assert.Equal(WaWiEinheitModus.Bezeichnung, picker.EinheitModus);
                Assert.Equal("Kilogramm", Reach.Field<TextBox>(picker, "tbNummer").Text);
                form.Close();
            }
        }

        [Fact]
        public void EinheitenAlsXmlExportiertUndWiederImportiert()
        {
            string datei = Path.Combine(Path.GetTempPath(), "units_einheiten.xml");
            using (EinheitenEditDialog dlg = new EinheitenEditDialog(true))
            using (Dialogs d = new Dialogs(datei, datei))
            {
                Reach.Call(dlg, "Exportieren");
                // Symbols are written as JSON keyed by language.
                Assert.Contains("<Einheitenzeichen>{\"ger\":\"km\"}</Einheitenzeichen>", File.ReadAllText(datei));

                // A changed factor comes back; a deleted unit is added again.
                db.nonquery("UPDATE ppseinheit SET fpFaktor=5 WHERE EinheitID=?", new Parameter("EinheitID", EinheitenTabelle.KILOMETER));
                db.nonquery("DELETE FROM ppseinheit WHERE EinheitID=?", new Parameter("EinheitID", EinheitenTabelle.DUTZEND));
                Reach.Call(dlg, "Importieren");

                Assert.Equal("Die Einheiten wurden aktualisiert.", d.Seen[d.Seen.Count - 1]);
                // The km factor goes back from 5 to 1000.
                Assert.Equal(1000m, Convert.ToDecimal(db.getScalar("SELECT fpFaktor FROM ppseinheit WHERE EinheitID=?", new Parameter("EinheitID", EinheitenTabelle.KILOMETER))));
                // The re-added dozen is found by its symbol and has the factor 12 again.
                Assert.Equal("12", Convert.ToDecimal(db.getScalar("SELECT fpFaktor FROM ppseinheit WHERE aEinheitenzeichen LIKE '%Dtz%'")).ToString("0"));
                // 34 rows after the import, the deleted unit included.
                Assert.Equal("34", db.gettext("SELECT COUNT(*) FROM ppseinheit"));
            }
            EinheitenTabelle.Reload();
        }

        [Fact]
        public void FlächeUndVolumenMitVerschnitt()
        {
            using (FlaechenDimensionenEingabeDialog dlg = new FlaechenDimensionenEingabeDialog())
            {
                dlg.Show();
                // 4 × 3 = 12, plus 10 % waste gives 13.2.
                Reach.Find<TextBox>(dlg, "dtbRechteckA").Text = "4";
                Reach.Find<TextBox>(dlg, "dtbRechteckB").Text = "3";
                Reach.Find<TextBox>(dlg, "dtbVerschnitt").Text = "10";
                dlg.DialogResult = DialogResult.OK;
                dlg.Close();
                Assert.Equal(13.2m, dlg.Fläche);
            }
            using (VolumenDimensionenEingabeDialog dlg = new VolumenDimensionenEingabeDialog())
            {
                dlg.Show();
                // A sphere of radius 3 with 5 % waste.
                Reach.Find<RadioButton>(dlg, "rbKugel").Checked = true;
                Reach.Find<TextBox>(dlg, "dtbKugelR").Text = "3";
                Reach.Find<TextBox>(dlg, "dtbVerschnitt").Text = "5";
                dlg.DialogResult = DialogResult.OK;
                dlg.Close();
                // 4/3·pi·27 = 113.097…, plus 5 %.
                Assert.Equal(118.752m, Math.Round(dlg.Volumen, 3));
            }
        }
    }
}

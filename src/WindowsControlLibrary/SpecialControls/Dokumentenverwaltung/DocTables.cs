/*
 * Groups the table names for the documents of each module as string constants. The private
 * constructor keeps the class from being instantiated outside itself.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls.ArtikelStamm;
using WindowsControlLibrary.SpecialControls.Kundenverwaltung;
using WindowsControlLibrary.SpecialControls.Personalverwaltung;
using WindowsControlLibrary.SpecialControls.ProzesssteuerungNEO;
using WindowsControlLibrary.Tools;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    public sealed class DocTables
    {
        /// <summary>
        /// Being const, these values are copied into calling code at compile time, so a changed
        /// name reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string Aktionen = "aktionsdokumente", Anlagengut = "anlagengutdokumente", Artikel = "artikeldokumente", Fahrzeuge = "fahrzeugdokumente", Kunde = "kundendokumente", Leihpersonal = "leiharbeiterdokumente",
            Mandanten = "mandantendokumente", Personal = "personaldokumente", Postbuch = "postbuchdokumente", PPS_AG= "arbeitsgangdokumente", PPS_Fertigung = "fertigungsdokumente", PPS_Ressourcen = "ppsressourcendokumente", PPS_Technologien = "technologiedokumente",
            Projekte = "projektdokumente", Pruefauftraege = "pruefauftragdokumente", Pruefplaene = "pruefplandokumente", Rechnungswesen = "rechnungswesendokumente", VerträgeEinkauf = "vertraege_einkauf_dokumente", VerträgeVerkauf = "vertraege_verkauf_dokumente";

        private DocTables()
        {
            // Reads the current user and discards the result.
            var _ = User.Current;
        }
    }
}

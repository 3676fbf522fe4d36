/*
 * Describes the database table named kontaktadressen for the Table base class. The constructor
 * hands the table name and the caller's alias to the base, creates one TableColumn per column
 * bound to this instance, and marks KontakteID as primaryKey with autoInc set.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KontaktadressenTable : Table
    {
        /// <summary>
        /// Each readonly field is assigned once in the constructor below; a name added to this list
        /// without a matching assignment there stays null.
        /// </summary>
        public readonly TableColumn KontakteID, AnschriftID, UserID, TitelID, AnredeID, bPrivat, aName, aVorname, aFirma, aTelefonVorw, aTelefon, aFaxVorw,
            aFax, aMobilVorw, aMobil, aEmail, aWeb, aNotizen, VersionHash, dateGeburtstag;

        public KontaktadressenTable(string alias) : base(@"kontaktadressen", alias)
        {
            KontakteID = new TableColumn(this, @"KontakteID");
            // The key is assigned right after its column is created, so primaryKey refers to the
            // created column rather than a field still holding null.
            primaryKey = KontakteID; autoInc = true;
            AnschriftID = new TableColumn(this, @"AnschriftID");
            UserID = new TableColumn(this, @"UserID");
            TitelID = new TableColumn(this, @"TitelID");
            AnredeID = new TableColumn(this, @"AnredeID");
            bPrivat = new TableColumn(this, @"bPrivat");
            aName = new TableColumn(this, @"aName");
            aVorname = new TableColumn(this, @"aVorname");
            aFirma = new TableColumn(this, @"aFirma");
            aTelefonVorw = new TableColumn(this, @"aTelefonVorw");
            aTelefon = new TableColumn(this, @"aTelefon");
            aFaxVorw = new TableColumn(this, @"aFaxVorw");
            aFax = new TableColumn(this, @"aFax");
            aMobilVorw = new TableColumn(this, @"aMobilVorw");
            aMobil = new TableColumn(this, @"aMobil");
            aEmail = new TableColumn(this, @"aEmail");
            aWeb = new TableColumn(this, @"aWeb");
            aNotizen = new TableColumn(this, @"aNotizen");
            VersionHash = new TableColumn(this, @"VersionHash");
            dateGeburtstag = new TableColumn(this, @"dateGeburtstag");
        }
    }
}

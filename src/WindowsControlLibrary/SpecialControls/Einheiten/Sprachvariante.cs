using System.Windows.Forms;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    /// <summary>
    /// One language variant of a unit, holding a name and a symbol, stored as a row of
    /// ppseinheitsprachtext with TexteID as its key.
    /// </summary>
    public class Sprachvariante
    {
        Benutzerverwaltung.User user;
        DatabaseLibrary.DB_Connection dbConn;
        private bool mandantensprache;
        /// <summary>
        /// This starts as an empty string, so a symbol that is never set is saved as empty, while
        /// the other strings start as null.
        /// </summary>
        string einheitenzeichen="";
        private bool isNew;
        private string bez;
        private string sprache;
        private int sprachid;
        private int id;
        private int einheitid;


        public Sprachvariante (Benutzerverwaltung.User user)
        {
            this.user = user;
            dbConn = this.user.Datenbankverbindung;
        }

        /// <summary>
        /// Bezeichnung speichern/lesen
        /// </summary>
        public string Bezeichnung
        {
            get
            {
                return this.bez;
            }
            set
            {
                this.bez = value;
            }
        }

        /// <summary>
        /// ID der Bezeichnung speichern/lesen
        /// </summary>
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// ID der zur Bezeichnung gehörenden Einheit speichern/lesen
        /// </summary>
        public int EinheitID
        {
            get
            {
                return this.einheitid;
            }
            set
            {
                this.einheitid = value;
            }
        }

        /// <summary>
        /// Flag, das anzeigt, ob es sich um einen neuen Datensatz handelt.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return isNew;
            }
            set
            {
                this.isNew = value;
            }
        }

        /// <summary>
        /// Flag, ob es sich um die Standardsprache der Mandantendatenbank handelt.
        /// </summary>
        public bool Mandantensprache
        {
            get
            {
                return mandantensprache;
            }
            set
            {
                mandantensprache = value;
            }
        }

        /// <summary>
        /// Einheitenzeichen, das für diese Sprache gilt
        /// </summary>
        public string Einheitenzeichen
        {
            get
            {
                return einheitenzeichen;
            }
            set
            {
                einheitenzeichen = value;
            }
        }

        /// <summary>
        /// Sprache, auf die sich diese Bezeichnung bezieht.
        /// </summary>
        public string Sprache
        {
            get
            {
                return sprache;
            }
            set
            {
                this.sprache = value;
            }
        }

        /// <summary>
        /// DB-ID der Sprache, auf die sich die Bezeichnung bezieht.
        /// </summary>
        public int SprachID
        {
            get
            {
                return sprachid;
            }
            set
            {
                sprachid = value;
            }
        }

        /// <summary>
        /// Löschen funktioniert über Mandantendatenbank, da Sachdaten die Lernprogrammdatenbank nicht mehr ändern dürfen.
        /// </summary>
        public void Löschen()
        {
            // An id of 0 means no row was saved yet, so nothing is deleted. The id and isNew stay
            // unchanged afterwards.
            if (this.id != 0)
            {
                WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.DeleteRow("ppseinheitsprachtext", "TexteID=" + this.id);
            }
        }

        /// <summary>
        /// Speichert den Text
        /// </summary>
        public void Speichern()
        {
            // isNew alone decides between insert and update, so an object with isNew false and id
            // 0 updates the rows with TexteID=0.
            if (this.isNew)
            {
                // Id holen und speichern

                this.id = WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues_ID("ppseinheitsprachtext",
                    new DatabaseLibrary.Parameter("SprachID", this.sprachid),
                    new DatabaseLibrary.Parameter("EinheitID", this.einheitid),
                    new DatabaseLibrary.Parameter("aEinheitenzeichen", this.einheitenzeichen),
                    new DatabaseLibrary.Parameter("aBez", this.bez));
            }
            else
            {
                // All four columns are overwritten, including SprachID and EinheitID, for the row
                // whose TexteID equals this.id.
                WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.UpdateValues("ppseinheitsprachtext", "TexteID="+this.id,
                    new DatabaseLibrary.Parameter("SprachID", this.sprachid),
                    new DatabaseLibrary.Parameter("EinheitID", this.einheitid),
                    new DatabaseLibrary.Parameter("aEinheitenzeichen", this.einheitenzeichen),
                    new DatabaseLibrary.Parameter("aBez", this.bez));
            }

            // This is cleared after either branch so a second call updates the inserted row
            // instead of adding another. If the insert throws, it stays true.
            this.isNew = false;

        }
    }
}

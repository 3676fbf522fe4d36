/*
 * Defines four fixed font presets as instances of an EnumWrapper subclass, each holding a font
 * family, size and colour loaded from the schriftartvoreinstellungen table. Only Termine is stored
 * per user; the other three use rows with no UserID. Each instance reads its row while the static
 * fields are initialised, so User.Current and its database connection must be available before the
 * class is first used. Property setters change only memory. Save inserts the row if none was found
 * at load and otherwise updates it, and Reload reads all presets again.
 */
namespace WindowsControlLibrary.FenvitoEinrichtung
{
    using DatabaseLibrary;
    using System.Drawing;
    using WindowsControlLibrary.Base;
    using WindowsControlLibrary.Benutzerverwaltung;
    using static WindowsControlLibrary.Globalization.Sprachtools;

    public class SchriftartVoreinstellungen : EnumWrapper
    {
        private Color schriftFarbe;
        private bool isNew;
        private bool userSpezifisch;
        private int fontSize;
        private string fontFamily;

        /// <summary>
        /// Each initialiser runs the private constructor, which queries the database at once.
        /// </summary>
        public static SchriftartVoreinstellungen BelegTextzeilen = new SchriftartVoreinstellungen(1, Translate("Belegtextzeilen"), false);
        public static SchriftartVoreinstellungen ArtikelTexte = new SchriftartVoreinstellungen(2, Translate("Artikeltexte"), false);
        public static SchriftartVoreinstellungen Kontakte = new SchriftartVoreinstellungen(3, Translate("Kontaktebeschreibungen"), false);
        public static SchriftartVoreinstellungen Termine = new SchriftartVoreinstellungen(4, Translate("Terminbeschreibungen"), true);

        private SchriftartVoreinstellungen(int ID, string Bez, bool UserSpezifisch)
            : base(ID, Bez)
        {
            this.userSpezifisch = UserSpezifisch;
            Load();
        }

        /// <summary>
        /// A new Font is built on every get, so each caller receives its own object to dispose.
        /// </summary>
        public Font Font
        {
            get
            {
                return new Font(fontFamily, fontSize);
            }
        }

        public Color SchriftFarbe
        {
            get
            {
                return this.schriftFarbe;
            }
            set
            {
                this.schriftFarbe = value;
            }
        }

        public bool IsUserspezifisch
        {
            get
            {
                return userSpezifisch;
            }
        }

        public int FontSize
        {
            get
            {
                return this.fontSize;
            }
            set
            {
                this.fontSize = value;
            }
        }

        public string FontFamily
        {
            get
            {
                return this.fontFamily;
            }
            set
            {
                this.fontFamily = value;
            }
        }

        private void Load()
        {
            // The filter picks the current user's row for user-specific presets and the shared row
            // with a null UserID otherwise.
            string uSQLStr = "";
            if (userSpezifisch)
                uSQLStr = " AND userID=" + User.Current.ID.ToString();
            else uSQLStr = " AND UserID IS NULL";
            using (IDataReaderEx TMPZDT = User.Current.Datenbankverbindung.getResultReaderEx("SELECT * FROM schriftartvoreinstellungen WHERE SchriftartVoreinstellungsTypID=" + this.ID.ToString() + " " + uSQLStr))
            {
                // ZDT ist nicht belegt
                if (!TMPZDT.Read())
                {
                    // With no row, the defaults Times New Roman, size 11 and black are used, and
                    // isNew makes the next Save insert instead of update.
                    isNew = true;
                    fontSize = 11;
                    fontFamily = "Times New Roman";
                    schriftFarbe = Color.Black;
                }
                else
                {
                    isNew = false;
                    fontSize = TMPZDT.GetInt32("FontSize");
                    // The colour is read back with the full stored ARGB value, alpha included,
                    // matching what Save writes with ToArgb.
                    schriftFarbe = Color.FromArgb(TMPZDT.GetInt32("SchriftFarbe"));
                    fontFamily = TMPZDT.GetString("aFontFamily");
                }
            }
        }

        public void Save()
        {
            if (isNew)
            {
                User.Current.Datenbankverbindung.InsertValues("schriftartvoreinstellungen",
                    new Parameter("SchriftartVoreinstellungsTypID", ID),
                    new Parameter("FontSize", fontSize),
                    new Parameter("SchriftFarbe", SchriftFarbe.ToArgb()),
                    new Parameter("aFontFamily", fontFamily),
                    new Parameter("UserID", (userSpezifisch ? User.Current : null))
                    );
                // After the insert, later saves take the update branch.
                isNew = false;
            }
            else
            {
                string uSQLStr = "";
                if (userSpezifisch)
                    uSQLStr = " AND UserID=" + User.Current.ID.ToString();
                else uSQLStr = " AND UserID IS NULL";
                // The update uses the same filter as Load, so it changes the row that was read, or
                // the new user's row if User.Current has changed since.
                User.Current.Datenbankverbindung.UpdateValues("schriftartvoreinstellungen", "SchriftartVoreinstellungsTypID=" + this.ID.ToString() + " " + uSQLStr,
                    new Parameter("FontSize", fontSize),
                    new Parameter("SchriftFarbe", SchriftFarbe.ToArgb()),
                    new Parameter("aFontFamily", fontFamily)
                    );
            }

        }

        /// <summary>
        /// Hides the base lookup and casts its result to this type.
        /// </summary>
        public new static SchriftartVoreinstellungen GetByID(int Val)
        {
            return (SchriftartVoreinstellungen)EnumWrapper.GetByID(typeof(SchriftartVoreinstellungen), Val);
        }

        public new static SchriftartVoreinstellungen[] GetValues()
        {
            return (SchriftartVoreinstellungen[])EnumWrapper.GetValues(typeof(SchriftartVoreinstellungen));
        }

        /// <summary>
        /// Re-reads every preset; user-specific ones then follow whoever is User.Current, and
        /// unsaved changes in memory are replaced.
        /// </summary>
        public static void Reload()
        {
            foreach (SchriftartVoreinstellungen SV in GetValues())
                SV.Load();
        }

    }
}

/*
 * Represents a language row in the Mandantensprache table with a base language ID and a
 * description, and it also serves translated texts for that language. On the first GetSprachString
 * call, one count query sizes a Hashtable and a second query fills it with every key/text pair for
 * this language's ID. The cache is kept for the instance's lifetime. Lookups that find nothing or
 * an empty text return the key itself.
 */
using System;
using System.Collections;
using DatabaseLibrary.Base;
using DatabaseLibrary;
using Fenvito.Base;
using Fenvito.Dal.Schema;
using System.Data;
using DatabaseLibrary.Dal;
using Benutzerverwaltung;

namespace Fenvito.Globalization
{
    public class Sprache : FenvitoLockableDatenklasse
    {

        #region Properties

        int basisSprachID;
        private string bezeichnung = "";
        MandantenspracheTable t = Tables.Mandantensprache;
        /// <summary>
        /// Null until the first lookup; afterwards it is never reloaded.
        /// </summary>
        private Hashtable strings;

        public string Bezeichnung
        {
            get
            {
                return this.bezeichnung;
            }
            set
            {
                // Whitespace-only values are rejected as well as null and empty ones.
                if (value == null || value.Trim() == "")
                    throw new ArgumentException(Sprachtools.Translate("Bezeichnung darf nicht null oder leer sein"));
                this.bezeichnung = value;
            }
        }

        public int BasisSprachID
        {
            get { return this.basisSprachID; }
            set
            {
                if (!value.IsValidID())
                    throw new ArgumentException(Sprachtools.Translate("BasisSprachID muss eine gültige SprachID sein"));

                this.basisSprachID = value;
            }
        }

        #endregion Properties

        #region Constructoren

        public Sprache()
            : base()
        {
            // A new language defaults its base language to the current user's configured language.
            this.basisSprachID = User.Current.Konfig.SpracheID;
            this.bezeichnung = "Neue Sprache";
        }

        public Sprache(int sprachID)
            : base(sprachID)
        { }

        #endregion Constructoren

        #region Tabellenstandards

        protected override void CreateEntityParameter(EntityParams parms)
        {
            // This runs from the base constructors, before any Load, and these values are
            // write-once.
            parms.Tabelle = Tables.Mandantensprache;
            parms.EntityBezeichnung = "Sprache";
            parms.EntityGeschlecht = Geschlecht.Weiblich;
        }

        #endregion Tabellenstandards

        #region Datenbankzeug

        protected override Parameter[] GetSaveFields()
        {
            return new Parameter[]
			    {
					new Parameter(this.t.SprachID, this.basisSprachID),	
                    new Parameter(this.t.aBezeichnung, this.bezeichnung)
                };
        }

        protected override void LoadFields(IDataReaderEx rd)
        {
            // The field t is usable here even though this is called from the base constructor,
            // because C# field initializers run before the base constructor.
            this.basisSprachID = rd.GetInt32(this.t.SprachID.ColumnName);
            this.bezeichnung = rd.GetString(t.aBezeichnung.ColumnName);
        }

        #endregion Datenbankzeug

        #region Validierung

        protected override void ValidateBeforeSave()
        {}

        #endregion Validierung

        public string GetSprachString(string key)
        {
            if (key == null)
                throw new ArgumentNullException(Sprachtools.Translate("key"));

            // Returned unchanged, with no database access: any key when this language's ID is 1,
            // blank keys, and keys wrapped in angle brackets such as "<x>". Because && binds
            // tighter than ||, key[0] is reached only for non-blank, and so non-empty, keys.
            if (this.ID == 1 || key.Trim() == "" || key[0] == '<' && key[key.Length - 1] == '>')
                return key;

            if (this.strings == null)
            {
                SprachstringTable ss = Tables.Sprachstring;
                StringkeyTable sk = Tables.Stringkey;
                Fenvito.Dal.SelectQuery sq = new Fenvito.Dal.SelectQuery();
                DB_Connection db = User.Current.Datenbankverbindung;
                sq.Select(db.Functions.Count());
                sq.From(ss,sk);
                sq.Where(sk.StringKeyID == ss.StringKeyID & ss.MandantenspracheID == this.ID);

                // The count serves only as the Hashtable's initial capacity.
                int count = Convert.ToInt32(db.gettext(sq.QueryString));
                this.strings = new Hashtable(count);

                sq = new Fenvito.Dal.SelectQuery();
                sq.Select(sk.aKey, ss.aText);
                sq.From(ss, sk);
                sq.Where(sk.StringKeyID == ss.StringKeyID & ss.MandantenspracheID == this.ID);
                using (IDataReaderEx rd = db.getResultReaderEx(sq.QueryString))
                {
                    while (rd.Read())
                    {
                        // Hashtable.Add throws ArgumentException if the same key is read twice.
                        strings.Add(rd.GetString(sk.aKey.Alias), rd.GetString(ss.aText.Alias));
                    }
                }

            }

            // The lookup converts the key with KeyKonvertieren, while stored keys are used exactly
            // as read.
            string value = (string)this.strings[Sprachtools.KeyKonvertieren(key)];
            if (value == null || value == "")
                return key;

            return value;
        }

        public string GetSprachString(string key, params object[] variablen)
        {
            string val = GetSprachString(key);
            // The fallback key is formatted too, e.g. "{0} war bereits gelöscht" with one
            // argument.
            return String.Format(val, variablen);
        }
    }
}

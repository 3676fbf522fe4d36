/*
 * Holds four named font presets (size, family, colour), each stored as a row in the
 * SchriftartVoreinstellungen table keyed by its type ID. A preset is either shared (row with null
 * userID) or tied to the current user's ID. Load reads the matching row, or falls back to defaults
 * when none exists. It records whether a row exists, and Save then either inserts a row or updates
 * the same one that Load filters on. Reload runs Load again on every preset returned by GetValues.
 */
using System;
using System.Linq;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using System.Text;
using DatabaseLibrary;
using System.Data;
using System.Drawing;

namespace WindowsControlLibrary
{
    public class SchriftartVoreinstellungen : EnumWrapper
    {
        int fontSize;
        string fontFamily;
        Color schriftFarbe;
        bool userSpezifisch;
        /// <summary>
        /// Chooses between insert and update in Save; set by Load and cleared after a successful
        /// insert.
        /// </summary>
        bool isNew = false;

        /// <summary>
        /// Load runs straight away, so creating any preset queries the database through
        /// User.Current, which must already be set.
        /// </summary>
        private SchriftartVoreinstellungen(int id, string bez, bool userSpezifisch) : base(id, bez) { this.userSpezifisch = userSpezifisch; Load(); }

        private void Load()
        {
            String addSql = "";
            
            // User-specific presets match only the current user's row; shared presets match rows
            // whose userID is null.
            if (userSpezifisch)
            {
                addSql = " and userID=" + User.Current.ID + "";
             }
            else
            {
                addSql = " and userID is null";
            }
            using (IDataReaderEx schriftReader = User.Current.Datenbankverbindung.getResultReaderEx("select * from SchriftartVoreinstellungen where SchriftartVoreinstellungsTypID=" + ID + " " + addSql))
            {
                // Only the first matching row is used.
                if (schriftReader.Read())
                {
                    isNew = false;
                    FontSize = schriftReader.GetInt32("fontsize");
                    // The colour is stored as a packed ARGB integer, which Save writes back with
                    // ToArgb.
                    SchriftFarbe = Color.FromArgb(schriftReader.GetInt32("SchriftFarbe"));
                    FontFamily = schriftReader.GetString("afontfamily");
                }
                else
                {
                    // With no row, the defaults are 11, Times New Roman and black, and the next
                    // Save inserts them rather than updating.
                    isNew = true;
                    FontSize = 11;
                    FontFamily = "Times New Roman";
                    SchriftFarbe = Color.Black;
                }
            }
        }
        public bool IsUserspezifisch
        {
            get { return userSpezifisch; }
        }

        public String FontFamily { get { return fontFamily; } set { fontFamily = value; } }
        public int FontSize { get { return fontSize; } set { fontSize = value; } }

        public Font Font
        {
            get
            {
                // A new Font is built on every access from the current family and size, so later
                // changes to the settings show up on the next read.
                return new Font(fontFamily, fontSize);
            }
        }

        public Color SchriftFarbe { get { return schriftFarbe; } set { schriftFarbe = value; } }

        public void Save()
        {
            if (isNew)
            {
                User.Current.Datenbankverbindung.InsertValues("SchriftartVoreinstellungen", 
                    new Parameter("SchriftartVoreinstellungsTypID", ID), 
                    new Parameter("fontsize", FontSize), 
                    new Parameter("SchriftFarbe", SchriftFarbe.ToArgb()), 
                    new Parameter("afontfamily", FontFamily),
                    new Parameter("UserID", userSpezifisch ? User.Current : null)
                    );
                // Later Saves on this instance update the row just inserted instead of inserting
                // again.
                isNew = false;
            }
            else
            {
                string addSql = "";

                if (userSpezifisch)
                {
                    addSql = " and userID=" + User.Current.ID + "";
                }
                else
                {
                    addSql = " and userID is null";
                }
                // The update filter matches Load's filter, so it writes the same row Load read;
                // the type ID and user are not changed.
                User.Current.Datenbankverbindung.UpdateValues("SchriftartVoreinstellungen", "SchriftartVoreinstellungsTypID=" + ID + " " + addSql, new Parameter("fontsize", FontSize), new Parameter("SchriftFarbe", SchriftFarbe.ToArgb()), new Parameter("afontfamily", FontFamily));
            }
        }

        /// <summary>
        /// Re-reads every preset, e.g. after the current user changes, so user-specific ones pick
        /// up that user's row. A preset found in the database is marked as existing.
        /// </summary>
        public static void Reload()
        {
            foreach (SchriftartVoreinstellungen writer in GetValues())
            {
                writer.Load();
            }
        }

        /// <summary>
        /// Each static field constructs its preset and loads it from the database when the type is
        /// first initialised.
        /// </summary>
        public static SchriftartVoreinstellungen BelegTextzeilen = new SchriftartVoreinstellungen(1, "Belegtextzeilen", false);
        public static SchriftartVoreinstellungen ArtikelTexte = new SchriftartVoreinstellungen(2, "Artikeltexte", false);
        public static SchriftartVoreinstellungen Kontakte = new SchriftartVoreinstellungen(3, "Kontaktebeschreibungen", false);
        public static SchriftartVoreinstellungen Termine = new SchriftartVoreinstellungen(4, "Terminbeschreibungen", true);

        /// <summary>
        /// Hides the base lookup and casts its result, so an ID that belongs to another type's
        /// value fails at the cast.
        /// </summary>
        public static new SchriftartVoreinstellungen GetByID(int val)
        {
            return (SchriftartVoreinstellungen)EnumWrapper.GetByID(typeof(SchriftartVoreinstellungen), val);
        }

        public static new SchriftartVoreinstellungen[] GetValues()
        {
            return (SchriftartVoreinstellungen[])EnumWrapper.GetValues(typeof(SchriftartVoreinstellungen));
        }
    }
}

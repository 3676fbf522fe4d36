/*
 * Holds the colour settings of one profile. Rows of the farbtabelle table for that profile are
 * read into a per-instance dictionary. The indexer answers from that dictionary first, then from
 * the default profile's set, and last from a static table of built-in colours. Writes through the
 * indexer change both the dictionary and the loaded table rows, and they reach the database only
 * when Save is called. The static Delete removes a profile's rows directly, and GetValue reads the
 * built-in table alone.
 */
namespace WindowsControlLibrary.FenvitoEinrichtung
{
    using DatabaseLibrary;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using WindowsControlLibrary.Base;
    using WindowsControlLibrary.Benutzerverwaltung;
    using WindowsControlLibrary.Globalization;
    using WindowsControlLibrary.Misc;

    public class FenvitoColorSet
    {
        private Profile profile;
        /// <summary>
        /// Table of this profile's rows; the indexer setter edits it and Save writes it back.
        /// </summary>
        private FenvitoDataTable zdt;
        private DB_Connection dbConn;
        /// <summary>
        /// Colours parsed from the rows; a key present here wins over every fallback, even when its
        /// value is Color.Empty.
        /// </summary>
        private ZDictionary<eFenvitoColors, Color> dict;

        #region Initialize static Dictionary    

        /// <summary>
        /// Built-in colours, filled once by the static constructor and shared by every instance;
        /// they are the last fallback of the indexer and the only source of GetValue.
        /// </summary>
        private static ZDictionary<eFenvitoColors, Color> sDict;

        static FenvitoColorSet()
        {
            sDict = new ZDictionary<eFenvitoColors, Color>();

            sDict.Add(eFenvitoColors.GridColor_AD1, Color.FromArgb(0, 255, 255));
            sDict.Add(eFenvitoColors.GridColor_AH1, Color.FromArgb(200, 255, 255));
            sDict.Add(eFenvitoColors.GridColor_PD1, Color.FromArgb(240, 240, 240));
            sDict.Add(eFenvitoColors.GridColor_PH1, Color.White);
            
            // These four entries are Color.Empty, so without a stored or default-profile value
            // they yield an empty colour.
            sDict.Add(eFenvitoColors.GridColor_AH2, Color.Empty);
            sDict.Add(eFenvitoColors.GridColor_PD2, Color.Empty);
            sDict.Add(eFenvitoColors.GridColor_AD2, Color.Empty);
            sDict.Add(eFenvitoColors.GridColor_PH2, Color.Empty);
            
            // System-Farben
            sDict.Add(eFenvitoColors.Scrollfarbe, SystemColors.Highlight);
            sDict.Add(eFenvitoColors.FenvitoBackColor, SystemColors.Window);
            sDict.Add(eFenvitoColors.DefaultBackText, SystemColors.Control);
            sDict.Add(eFenvitoColors.DefaultBackColor, SystemColors.Window);
            sDict.Add(eFenvitoColors.DefaultFontColor, SystemColors.ControlText);
            sDict.Add(eFenvitoColors.ProtectedFontColor, SystemColors.ControlText);
            sDict.Add(eFenvitoColors.TextBackgroundColor, SystemColors.Window);

            sDict.Add(eFenvitoColors.ProtectedBackColor, Color.Beige);   // Es soll eigentlich die SystemColors.InactiveBorder sein. Aber die ist ähnlich zu der Gridlinie
        }
        #endregion

        /// <summary>
        /// Builds a new Profile from the ID and takes the current user's database connection rather
        /// than one from the profile.
        /// </summary>
        public FenvitoColorSet(int ID)
        {
            profile = new Profile(ID);
            dbConn = User.Current.Datenbankverbindung;
            Load("ProfileID=" + profile.ID.ToString());
        }

        public FenvitoColorSet(Profile P)
        {
            profile = P;
            dbConn = P.Datenbankverbindung;
            Load("ProfileID=" + profile.ID.ToString());
        }

        public Profile Profile
        {
            get { return profile; }
        }

        public Color this[eFenvitoColors E]
        {
            get
            {
                // Lookup order: a colour stored for this profile is returned directly; otherwise
                // the default profile's set is asked, and that set in turn ends at sDict.
                if (dict.ContainsKey(E))
                    return dict[E];
                Profile DP = Profile.DefaultProfile;
                // Reading the static table when there is no default profile, or when this is the
                // default profile's own set, keeps the lookup from asking itself again.
                if(DP == null || this.Equals(DP.FenvitoColorSet))
                {
                    Color ret;
                    if (!sDict.TryGetValue(E, out ret))
                    {
                        Trace.Assert(false, "Wert für Enumeration '" + E.ToString() + "' nicht definiert!");
                        return Color.Empty;
                    }
                    return ret;
                    
                }
                return DP.FenvitoColorSet[E];
            }
            set
            {
                dict.Add_Update(E, value);
                // Locate finds an existing row for the name; if there is none, a new row gets the
                // colour, the name and this ProfileID, so Save inserts it.
                if (zdt.Locate("eBezeichnung", E.ToString()))
                {
                    zdt["Farbe"] = value.ToArgb();
                }
                else
                {
                    zdt.AddRow();
                    zdt["Farbe"] = value.ToArgb();
                    zdt["eBezeichnung"] = E.ToString();
                    zdt["ProfileID"] = profile.ID;
                }
            }
        }

        private void Load(string Where)
        {
            dict = new ZDictionary<eFenvitoColors, Color>();
            // Where is appended to the query as it stands; both constructors pass a ProfileID
            // filter.
            zdt = new FenvitoDataTable(dbConn, "farbtabelle", "SELECT * FROM farbtabelle WHERE " + Where, null, "FarbID");

            zdt.First();
            while (!zdt.EOF)
            {
                try
                {
                    // Alpha is forced to 255, so a stored 0x00FF0000 loads as opaque red; rows
                    // whose name is not an eFenvitoColors value are skipped.
                    int farbe = zdt.GetInt32("Farbe");
                    dict.Add((eFenvitoColors)Enum.Parse(typeof(eFenvitoColors), zdt.GetString("eBezeichnung")), farbe == 0 ? Color.Empty : Color.FromArgb(farbe | unchecked((int)0xFF000000)));
                } catch(Exception E) { }
                zdt.Next();
            }
        }

        public void Save()
        {
            int id = profile.ID;
            // Only the current row's ProfileID is compared; if it differs from profile.ID, every
            // row is reassigned to that ID before Update.
            if (zdt.RowCount > 0 && zdt.GetInt32("ProfileID") != id)
            {
                zdt.First();
                while (!zdt.EOF)
                {
                    zdt["ProfileID"] = id;
                    zdt.Next();
                }
            }
            zdt.Update();
        }

        /// <summary>
        /// Deletes the stored rows of P straight in the database; instances already loaded keep
        /// their dictionary and table.
        /// </summary>
        public static void Delete(Profile P)
        {
            P.Datenbankverbindung.DeleteMultipleRows("farbtabelle", "ProfileID=" + P.ID.ToString());
        }

        /// <summary>
        /// Ignores every profile and reads only the built-in table; an undefined value asserts and
        /// returns Color.Empty.
        /// </summary>
        public static Color GetValue(eFenvitoColors E)
        {
            Color ret;
            if (!sDict.TryGetValue(E, out ret))
            {
                Trace.Assert(false, "Wert für Enumeration '" + E.ToString() + "' nicht definiert!");
                return Color.Empty;
            }
            return ret;
        }
    }
}

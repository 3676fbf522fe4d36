/*
 * Loads a minimal production-order record: a few columns from fertigungsauftrag joined to its
 * variant. Such records can also be found from an external service row or from a document
 * assignment row. Each lookup uses the current user's database connection and an SQL string built
 * from an integer ID. PPSGlobalLoader itself has no members.
 */
using System.Windows.Forms;

using DatabaseLibrary;

using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Datagroup;
using WindowsControlLibrary.DataTools;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Strukturen;
using WindowsControlLibrary.Validations;

namespace WindowsControlLibrary.Interfaces
{
    /// <summary>
    /// Holds only the key fields of one production order, all filled by the constructor from a
    /// single query.
    /// </summary>
    public class LightweightFertigungsauftrag
    {
        public int ID;
        public int AuftragNummer;

        /// <summary>Die Original-Technologie-ID, auf der der Auftrag aufbaut.</summary>
        public int OriginalTechnologieID;
        /// <summary>Die Technologie-ID, auf der der Auftrag basiert. Kann nicht die TechnologieID aus der OriginalTechnologieID sein.</summary>
        public int TechnologieID;

        /// <summary>Die Varianten-ID der Stammtechnologie</summary>
        public int VariantenID;
        public FertigungsauftragArt Art;

        public string VolleNummer
        {
            get
            {
                // For example, a Lagerauftrag with number 1234 gives its translated "LA" code
                // followed by "1234".
                return Art.Kürzel + AuftragNummer.ToString();
            }
        }

        public LightweightFertigungsauftrag(int auftragID)
        {
            // Because of the inner join on varianten, an order without a variant row for its
            // original technology returns no row and so raises the not-found exception.
            string sql = "SELECT f.AuftragID, f.TechnologieID, " +
                "f.OriginalTechnologieID, f.aAuftragnummer, f.eart, v.variantenid " +
                "FROM fertigungsauftrag f " +
                "JOIN varianten v ON v.technologieid = f.originaltechnologieid " +
                "WHERE f.auftragid=" + auftragID.ToString();

            var con = User.Current.Datenbankverbindung;

            using (var dr = con.getResultReaderEx(sql))
            {
                if (!dr.Read())
                    throw new FenvitoException("Fertigungsauftrag nicht gefunden.");

                this.ID = dr.GetInt32("AuftragID");
                this.AuftragNummer = dr.GetInt32("aAuftragNummer");
                this.TechnologieID = dr.GetInt32("TechnologieID");
                this.OriginalTechnologieID = dr.GetNullsafeInt("OriginalTechnologieID");
                this.VariantenID = dr.GetInt32("VariantenID");
                // eArt is mapped through FertigungsauftragArt.GetByID, so it is expected to be 0,
                // 1 or 2.
                this.Art = FertigungsauftragArt.GetByID(dr.GetInt32("eArt"));
            }
        }

        public static LightweightFertigungsauftrag GetByFremdleistung(int fremdleistungID)
        {
            try
            {
                // Finds the order through the external service's position; the constructor then
                // loads it with a second query.
                string sql = "SELECT fap.AuftragID " +
                    "FROM fremdleistung fl " +
                    "JOIN fertigungsauftragsposition fap ON fl.fapid = fap.positionid " +
                    "WHERE fl.flid=" + fremdleistungID.ToString();

                using (var dr = User.Current.Datenbankverbindung.getResultReaderEx(sql))
                {
                    if (dr.Read())
                        return new LightweightFertigungsauftrag(dr.GetInt32("AuftragID"));
                }
            }
            catch
            {
            }

            // Reached when no row matches or when any step above throws, including the
            // constructor's not-found exception, because the empty catch swallows every exception.
            return null;
        }

        public static LightweightFertigungsauftrag GetByFeAuftragBelegZuordnung(int feAuftragBelegZuordnungID)
        {
            try
            {
                // Same pattern: only the order ID is read here, and a missing assignment or a
                // failing load gives null.
                string sql = "SELECT feAuftragID FROM feauftragbelegzuordnung " +
                    "WHERE zuordnungid=" + feAuftragBelegZuordnungID.ToString();

                using (var dr = User.Current.Datenbankverbindung.getResultReaderEx(sql))
                {
                    if (dr.Read())
                        return new LightweightFertigungsauftrag(dr.GetInt32("feAuftragID"));
                }
            }
            catch
            {
            }

            return null;
        }
    }

    public class PPSGlobalLoader
    {
    }
}

/*
 * Loads a small snapshot of one production order: its id, order number, current and original
 * technology, the variant joined through the original technology, and its kind. The constructor
 * reads the row through the current user's database connection. The two static helpers first
 * resolve an order id from a Fremdleistung or a feauftragbelegzuordnung row and then call the
 * constructor with it.
 */
using System.Data;
using PPS.Fertigungsaufträge.Enum;
using Benutzerverwaltung;
using DatabaseLibrary;

namespace PPS.Fertigungsaufträge
		{
			/// <summary>
			/// Summary description for LightweightFertigungsauftrag.
			/// </summary>
			public class LightweightFertigungsauftrag
			{
				public int ID;
				public int AuftragNummer;
				public int OriginalTechnologieID;
				public int TechnologieID;
				public int VariantenID;

				public FertigungsauftragArt Art;

				public string VolleNummer
				{
					get
					{
						// Prefixes the order number with the kind's Kürzel, so Kürzel "X" and
						// AuftragNummer 42 give "X42".
						return Art.Kürzel+AuftragNummer;
					}
				}
				public LightweightFertigungsauftrag(int auftragID)
				{
					// Because of the inner join with varianten, an order with no variant row for
					// its original technology returns no row and so hits the exception below.
					string sql = "SELECT f.AuftragID, f.TechnologieID, f.OriginalTechnologieID, f.aAuftragnummer, f.eart, v.variantenid FROM fertigungsauftrag f JOIN varianten v ON v.technologieid = f.originaltechnologieid WHERE f.auftragid="+auftragID;
					using(IDataReaderEx r = User.Current.Datenbankverbindung.getResultReaderEx(sql))
					{
						if(!r.Read())
							throw new FenvitoException("Fertigungsauftrag nicht gefunden.");
						
						ID = r.GetInt32("AuftragID");
						AuftragNummer = r.GetInt32("aAuftragNummer");
						TechnologieID = r.GetInt32("TechnologieID");
						OriginalTechnologieID = r.GetNullsafeInt("OriginalTechnologieID");
						VariantenID = r.GetInt32("VariantenID");
						Art = FertigungsauftragArt.GetByID(r.GetInt32("eArt"));
					}
				}

				public static LightweightFertigungsauftrag GetByFremdleistung(int fremdleistungID)
				{
					// Any failure is swallowed, including the constructor's not-found exception,
					// so callers see only null.
					try
					{
						string sql = "SELECT fap.AuftragID FROM fremdleistung fl JOIN fertigungsauftragsposition fap ON fl.fapid = fap.positionid WHERE fl.flid="+fremdleistungID;
						using(IDataReaderEx r = User.Current.Datenbankverbindung.getResultReaderEx(sql))
						{
							if(r.Read())
								return new LightweightFertigungsauftrag(r.GetInt32("AuftragID"));
						}
					}
					catch
					{
					}
					return null;
				}

				public static LightweightFertigungsauftrag GetByFeAuftragBelegZuordnung(int feAuftragBelegZuordnungID)
				{
					// As above, a missing assignment row and every error both end in null.
					try
					{
						string sql = "SELECT feAuftragID FROM feauftragbelegzuordnung WHERE zuordnungid="+feAuftragBelegZuordnungID;
						using(IDataReaderEx r = User.Current.Datenbankverbindung.getResultReaderEx(sql))
						{
							if(r.Read())
								return new LightweightFertigungsauftrag(r.GetInt32("feAuftragID"));
						}
					}
					catch
					{
					}
					return null;
				}
			}
		}

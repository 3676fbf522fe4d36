/*
 * Records changes to one database record as history entries, reads them back, and builds queries
 * that list history across several modules. An instance is bound to a parent record, its entity
 * parameters and two columns of a link table that connects record IDs to history IDs. The Log
 * methods build a HistoryEntry and hand it to AddEntry, which lists it for the session and either
 * saves it at once or queues it until Save or Reject. GetHistoryEntries returns queued entries
 * together with stored rows read through joins over history, the link table, the record table and
 * the user table. Static members delete old history and assemble a per-module query that, when no
 * module is given, is combined with UNION.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.Base.Manager.VarName;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Dal;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Workflow;
using Fenvito.Dal.Schema;
using Fenvito.Base;

namespace WindowsControlLibrary.Änderungsverfolgung
{
    /// <summary>
    /// Both constructors are protected, so instances come only from derived types that supply the
    /// link-table columns.
    /// </summary>
    public class History
	{
		private IDatensatz parent;
		private EntityParams parms;
		/// <summary>
		/// Column of the link table holding the record's ID; its Table is the link table that
		/// Delete and QueryFürHistorySuche use.
		/// </summary>
		private TableColumn datensatzFK;
		/// <summary>
		/// Column of the link table holding the HistoryID of the history row.
		/// </summary>
		private TableColumn historyFK;

		/// <summary>
		/// Takes the entity parameters from the parent's EntityParameter.
		/// </summary>
		protected History(FenvitoDatenklasse Parent, TableColumn ZwischenTabelleDatensatzFK, TableColumn ZwischenTabelleHistoryFK)
			: this(Parent, Parent.EntityParameter, ZwischenTabelleDatensatzFK, ZwischenTabelleHistoryFK)
		{
		}

		/// <summary>
		/// Every entry logged while Enabled, whether saved or not; Count reports its size and
		/// FindEntry searches it by field name.
		/// </summary>
		private ArrayList sessionEntries = new ArrayList();

		/// <summary>
		/// Entries waiting for Save; emptied by Save, Reject and Delete.
		/// </summary>
		private ArrayList unsavedEntries = new ArrayList();

		/// <summary>
		/// When false, AddEntry drops new entries, but entries already queued are still written by
		/// Save.
		/// </summary>
		private bool enabled = true;

		protected History(IDatensatz Parent, EntityParams Parms, TableColumn ZwischenTabelleDatensatzFK, TableColumn ZwischenTabelleHistoryFK)
		{
			parent = Parent;
			parms = Parms;
			datensatzFK = ZwischenTabelleDatensatzFK;
			historyFK = ZwischenTabelleHistoryFK;
		}

		/// <summary>
		/// The table holding both foreign keys, taken from the record-side column.
		/// </summary>
		private Table Zuordnungstabelle => datensatzFK.Table;

		internal TableColumn DatensatzFK => datensatzFK;

		internal TableColumn HistoryFK => historyFK;

		internal EntityParams EntityParams => parms;

		internal IDatensatz Parent => parent;

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		/// <summary>
		/// Counts session entries, including ones already saved, so Save and Reject leave it
		/// unchanged.
		/// </summary>
		public int Count => sessionEntries.Count;

        /// <summary>
        /// Does nothing while disabled, so the entry is neither listed nor saved. Otherwise it
        /// lists the entry once, then either saves it immediately or queues it once for Save.
        /// </summary>
        private void AddEntry(HistoryEntry Entry, bool InstantSave)
		{
			if (Enabled)
			{
				// An entry reused by FindEntry is already listed and is not added again.
				if (!sessionEntries.Contains(Entry))
					sessionEntries.Add(Entry);
				// An instant save bypasses the queue, so a later Reject cannot withdraw it.
				if (InstantSave)
				{
					Entry.Save();
					return;
				}
				if (!unsavedEntries.Contains(Entry))
					unsavedEntries.Add(Entry);
			}
		}

		/// <summary>
		/// The formatted parent becomes the value stored on the deletion entry.
		/// </summary>
		public void Delete()
		{
			Delete(Format.Object(parent));
		}

		/// <summary>
		/// Removes this record's history rows and their link rows in one multi-table DELETE, clears
		/// both lists, then logs a DatensatzGelöscht entry carrying Wert and writes it through
		/// Save.
		/// </summary>
		public void Delete(string Wert)
		{
			User.Current.Datenbankverbindung.nonquery("DELETE h, z FROM history h, " + Zuordnungstabelle.TableName + " z WHERE h.HistoryID=z." + historyFK.ColumnName + " AND z." + datensatzFK.ColumnName + "=" + ((IDatabaseRow)parent).ID);
			sessionEntries.Clear();
			unsavedEntries.Clear();
			// Unlike the other Log methods, this entry is built without a parent record.
			HistoryEntry Entry = new HistoryEntry((IDatensatz)null, this);
			Entry.Feld = "";
			Entry.Wert = Wert;
			Entry.ÄnderungsStatus = ÄnderungsStatus.DatensatzGelöscht;
			AddEntry(Entry, InstantSave: false);
			// Save writes the deletion entry and empties the queue again.
			Save();
		}

		/// <summary>
		/// Removes up to Anzahl entries from the end of both lists, capped by the number of queued
		/// entries, and returns the count removed. Example: 5 queued and Anzahl 3 removes 3 from
		/// each list and returns 3; Anzahl 0 removes nothing and returns 0.
		/// </summary>
		public int DeleteEntries(int Anzahl)
		{
			int entfernt = Math.Min(unsavedEntries.Count, Anzahl);
			if (entfernt > 0)
			{
				sessionEntries.RemoveRange(sessionEntries.Count - entfernt, entfernt);
				unsavedEntries.RemoveRange(unsavedEntries.Count - entfernt, entfernt);
			}
			return entfernt;
		}

		/// <summary>
		/// Matches on Feld alone, whatever the entry's status, so repeated updates of one field
		/// share a single entry. With no match a fresh entry for the parent is returned.
		/// </summary>
		private HistoryEntry FindEntry(string Feld)
		{
			foreach (HistoryEntry sessionEntry in sessionEntries)
			{
				if (sessionEntry.Feld == Feld)
				{
					return sessionEntry;
				}
			}
			return new HistoryEntry(parent, this);
		}

		/// <summary>
		/// Queued entries come first, in reverse order of queueing, followed by stored rows of this
		/// record oldest first.
		/// </summary>
		public HistoryEntry[] GetHistoryEntries()
		{
			HistoryTable history = Tables.History;
			UserTable userTable = Tables.User;
			SelectQuery selectQuery = new SelectQuery();
			// Username is first and last name joined by a space and trimmed, so an empty first
			// name leaves no leading blank.
			selectQuery.Select(
				((Table)history).All, 
				new AliasedExpression(selectQuery.Functions.Trim(selectQuery.Functions.Concat(userTable.aVName, " ", userTable.aName)), "Username")
			);
			selectQuery.From(new Table[1]
			{
				history
			});
			// The link table connects history rows to the record table, and the WHERE clause below
			// narrows them to the parent's ID.
			selectQuery.Join(historyFK.Table, (Expression)historyFK == ((Table)history).PrimaryKey);
			selectQuery.Join(parms.Tabelle, (Expression)datensatzFK == parms.Tabelle.PrimaryKey);
			selectQuery.Join(userTable, (Expression)userTable.UserID == history.UserID);
			selectQuery.Where((Expression)parms.Tabelle.PrimaryKey == (object)((IDatabaseRow)parent).ID);
			selectQuery.OrderBy(history.dateZeit, SortOrder.Ascending);
			// HistoryID orders entries that share the same timestamp.
			selectQuery.OrderBy(history.HistoryID, SortOrder.Ascending);
			List<HistoryEntry> list = new List<HistoryEntry>();
			// Each entry is inserted at index 0. Example: queued A then B yields B, A.
			foreach (HistoryEntry unsavedEntry in unsavedEntries)
			{
				list.Insert(0, unsavedEntry);
			}
			using (IDataReaderEx reader = User.Current.Datenbankverbindung.getResultReaderEx(selectQuery.QueryString))
			{
				while (reader.Read())
				{
					HistoryEntry item = new HistoryEntry(parent, reader, this);
					list.Add(item);
				}
			}
			return list.ToArray();
		}

		public void LogCopy(object Wert)
		{
			// Copy entries carry no field name, only the formatted value.
			HistoryEntry Entry = new HistoryEntry(parent, this);
			Entry.Feld = "";
			Entry.Wert = Format.Object(Wert);
			Entry.ÄnderungsStatus = ÄnderungsStatus.DatensatzKopiert;
			AddEntry(Entry, InstantSave: false);
		}

		public void LogCreation()
		{
			LogCreation(null);
		}

		/// <summary>
		/// The source record's JSON goes to the entry constructor; the parameterless overload
		/// passes null.
		/// </summary>
		public void LogCreation(ZJson UrsprungsDatensatz)
		{
			HistoryEntry Entry = new HistoryEntry(parent, this, UrsprungsDatensatz);
			Entry.ÄnderungsStatus = ÄnderungsStatus.DatensatzErstellt;
			AddEntry(Entry, InstantSave: false);
		}

		public void LogItemGeändert(string Itemtyp, string Wert)
		{
			LogItemGeändert(Itemtyp, Wert, InstantSave: false);
		}

		/// <summary>
		/// Itemtyp is stored as Feld. Unlike LogUpdate, every call creates a new entry, so several
		/// item changes to the same type are kept side by side.
		/// </summary>
		public void LogItemGeändert(string Itemtyp, string Wert, bool InstantSave)
		{
			HistoryEntry Entry = new HistoryEntry(parent, this);
			Entry.Feld = Itemtyp;
			Entry.Wert = Wert;
			Entry.ÄnderungsStatus = ÄnderungsStatus.ItemGeändert;
			AddEntry(Entry, InstantSave);
		}

		public void LogItemGelöscht(string Itemtyp, string Wert)
		{
			LogItemGelöscht(Itemtyp, Wert, InstantSave: false);
		}

		public void LogItemGelöscht(string Itemtyp, string Wert, bool InstantSave)
		{
			HistoryEntry Entry = new HistoryEntry(parent, this);
			Entry.Feld = Itemtyp;
			Entry.Wert = Wert;
			Entry.ÄnderungsStatus = ÄnderungsStatus.ItemGelöscht;
			AddEntry(Entry, InstantSave);
		}

		public void LogItemHinzugefügt(string Itemtyp, string Wert)
		{
			LogItemHinzugefügt(Itemtyp, Wert, InstantSave: false);
		}

		public void LogItemHinzugefügt(string Itemtyp, string Wert, bool InstantSave)
		{
			HistoryEntry Entry = new HistoryEntry(parent, this);
			Entry.Feld = Itemtyp;
			Entry.Wert = Wert;
			Entry.ÄnderungsStatus = ÄnderungsStatus.ItemHinzugefügt;
			AddEntry(Entry, InstantSave);
		}

		/// <summary>
		/// Always creates a new entry with the value, whereas LogUpdate with a value reuses the
		/// entry for the same field; OnUpdateValue logs through this method.
		/// </summary>
		public void LogItemNeu(string Feld, object Wert)
		{
			HistoryEntry Entry = new HistoryEntry(parent, this);
			Entry.Feld = Feld;
			Entry.Wert = Format.Object(Wert);
			Entry.ÄnderungsStatus = ÄnderungsStatus.FeldGeändert;
			AddEntry(Entry, InstantSave: false);
		}

		public void LogUpdate(string Feld)
		{
			LogUpdate(Feld, InstantSave: false);
		}

		/// <summary>
		/// Reuses the field's entry, so only the last value survives in a session. Example:
		/// updating Preis to 10 and then to 12 leaves one entry holding 12.
		/// </summary>
		public void LogUpdate(string Feld, object Wert)
		{
			HistoryEntry Entry = FindEntry(Feld);
			Entry.Feld = Feld;
			Entry.Wert = Format.Object(Wert);
			Entry.ÄnderungsStatus = ÄnderungsStatus.FeldGeändert;
			AddEntry(Entry, InstantSave: false);
		}

		/// <summary>
		/// Records that a field changed without recording its value; a reused entry keeps whatever
		/// Wert it already had.
		/// </summary>
		public void LogUpdate(string Feld, bool InstantSave)
		{
			HistoryEntry Entry = FindEntry(Feld);
			Entry.Feld = Feld;
			Entry.ÄnderungsStatus = ÄnderungsStatus.UnbekannteÄnderung;
			AddEntry(Entry, InstantSave);
		}

		/// <summary>
		/// Logs a field change only when the values really differ. Nothing is logged if both are
		/// database rows that DatensatzToolkit.Vergleich reports as matching, if both are null, if
		/// they are equal, or if their text forms match.
		/// </summary>
		public void OnUpdateValue(string Feld, object OldValue, object NewValue)
		{
			if (OldValue is IDatabaseRow && NewValue is IDatabaseRow && DatensatzToolkit.Vergleich(OldValue as IDatabaseRow, NewValue as IDatabaseRow) || (OldValue == null && NewValue == null))
			{
				return;
			}
			if (object.Equals(OldValue, NewValue))
			{
				return;
			}
			// JSON values compare by GetString; null and "{}" both count as "". Example: old null
			// and new "{}" give "" and "", so nothing is logged.
			string oldText;
			if (OldValue is ZJson oldJson)
			{
				oldText = oldJson.GetString();
			}
			else
			{
				oldText = (OldValue == null || OldValue.ToString() == "{}") ? "" : OldValue.ToString();
			}
			string newText;
			if (NewValue is ZJson newJson)
			{
				newText = newJson.GetString();
			}
			else
			{
				newText = (NewValue == null || NewValue.ToString() == "{}") ? "" : NewValue.ToString();
			}
			if (object.Equals(oldText, newText))
			{
				return;
			}
			// Rich text, strings longer than 200 characters and arrays are logged without a value.
			// Example: a 250-character string becomes an unknown change, while "abc" is logged
			// with its value.
			if (NewValue is string && (Converter.IsRichText(NewValue as string) || (NewValue as string).Length > 200) || NewValue is Array)
			{
				LogUpdate(Feld);
			}
			else
			{
				LogItemNeu(Feld, NewValue);
			}
		}

		/// <summary>
		/// Builds a COUNT query over history rows of this link table for one field whose value
		/// matches the search terms. The main table appears only in the WHERE clause, so the text
		/// fits where that alias is already in scope. The search condition is appended as text
		/// after " and ".
		/// </summary>
		public string QueryFürHistorySuche(string Feldname, string Suchbegriffe, Table AliasedHauptTabelle)
		{
			HistoryTable historyTable = Tables.History;
			SelectQuery selectQuery = new SelectQuery();
			selectQuery.Select(User.Current.Datenbankverbindung.Functions.Count());
			selectQuery.From(new Table[2]
			{
				historyTable,
				Zuordnungstabelle
			});
			selectQuery.Where((Expression)DatensatzFK == (Expression)AliasedHauptTabelle.PrimaryKey & (Expression)((Table)historyTable).PrimaryKey == (Expression)HistoryFK & (Expression)historyTable.aFeld == (object)Feldname);
			return selectQuery.QueryString + " and " + SucheToolkit.GetSuchString(new string[1]
			{
				historyTable.aWert.QualifiedName
			}, Suchbegriffe);
		}

		public void Reject()
		{
			// Only the queue is cleared; rejected entries stay in the session list and still
			// count.
			unsavedEntries.Clear();
		}

		/// <summary>
		/// Saves queued entries in order. If one save throws, the whole queue stays in place,
		/// including entries already written.
		/// </summary>
		public void Save()
		{
			foreach (HistoryEntry unsavedEntry in unsavedEntries)
			{
				unsavedEntry.Save();
			}
			unsavedEntries.Clear();
		}

		/// <summary>
		/// Deletes history rows strictly older than Upto; with a module, only rows whose HistoryID
		/// appears in that module's table. The statement targets the history table only.
		/// </summary>
		public static void CleanHistory(DateTime Upto, HistoryModul Modul)
		{
			if (Modul == null)
			{
				User.Current.Datenbankverbindung.nonquery("DELETE FROM history WHERE dateZeit<?", new Parameter("dateZeit", Upto));
			}
			else
			{
				User.Current.Datenbankverbindung.nonquery("DELETE FROM history WHERE dateZeit<? AND HistoryID IN (SELECT HistoryID FROM " + Modul.Table.TableName + ")", new Parameter("dateZeit", Upto));
			}
		}

		/// <summary>
		/// Base query for the static listing: history joined to its user, with each filter added
		/// only when its argument is not null.
		/// </summary>
		private static SelectQuery GetQuery(User User, FenvitoDate Von, FenvitoDate Bis, ÄnderungsStatus Änderung, HistoryModul Modul)
		{
			HistoryTable history = Tables.History;
			UserTable usert = Tables.User;
			SelectQuery selectQuery = new SelectQuery();
			selectQuery.From(new Table[1]
			{
				history
			});
			selectQuery.Join(usert, (Expression)usert.UserID == history.UserID);
			if (User != null)
			{
				selectQuery.Where((Expression)history.UserID == (object)User.ID);
			}
			if (Von != (FenvitoDate)null)
			{
				selectQuery.Where((Expression)history.dateZeit >= (object)Von);
			}
			if (Bis != (FenvitoDate)null)
			{
				selectQuery.Where((Expression)history.dateZeit <= (object)Bis);
			}
			if (Änderung != null)
			{
				selectQuery.Where((Expression)history.eStatus == (object)Änderung);
			}
			return selectQuery;
		}

		/// <summary>
		/// The entries that GetHistoryQuery finds, each with the name of its record (Bezeichnung)
		/// and its module. They have neither parent nor History attached.
		/// </summary>
		public static HistoryEntry[] GetHistoryEntries(User User, FenvitoDate Von, FenvitoDate Bis, ÄnderungsStatus Änderung, HistoryModul Modul)
		{
			List<HistoryEntry> list = new List<HistoryEntry>();
			// The query is executed as text built by GetHistoryQuery.
			using (IDataReaderEx reader = WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx(GetHistoryQuery(User, Von, Bis, Änderung, Modul)))
			{
				while (reader.Read())
				{
					HistoryEntry entry = new HistoryEntry(null, reader, null);
					// These names are the aliases set in every branch of GetHistoryQuery.
					entry.Bezeichnung = reader.GetString("Bezeichnung");
					entry.Modul = reader.GetString("Modul");
					list.Add(entry);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Each module branch joins history to that module's link table and left-joins the module's
		/// table. It takes a display name from there, falling back to history.aWert through
		/// COALESCE. With a specific module only its branch runs and result is that query. With a
		/// null module every branch runs and they are combined by UNION further down.
		/// </summary>
		public static string GetHistoryQuery(User User, FenvitoDate Von, FenvitoDate Bis, ÄnderungsStatus Änderung, HistoryModul Modul)
		{
			string result = "";
			HistoryTable hist = Tables.History;
			UserTable usert = Tables.User;
			// UNION matches columns by position, so every branch selects Modul and Bezeichnung
			// first, then these columns in this order; the Einheit branch writes out the same
			// order in SQL.
			void select(SelectQuery aktSelectQuery)
			{
				aktSelectQuery.Select(new AliasedExpression(hist.dateZeit, "Datum"));
				aktSelectQuery.Select(new AliasedExpression(hist.aFeld, "Änderung"));
				aktSelectQuery.Select(new AliasedExpression(aktSelectQuery.Functions.Concat(usert.aVName, " ", usert.aName), "Username"));
				aktSelectQuery.Select(hist.All);
			}
			SelectQuery sq = null;
			if (Modul == null || Modul == HistoryModul.Artikel)
			{
				ArtikelhistoryzuordnungTable artikel = Tables.Artikelhistoryzuordnung;
				VariantenTable varianten = Tables.Varianten;
				sq = GetQuery(User, Von, Bis, Änderung, Modul);
				sq.Join(artikel, artikel.HistoryID == hist.HistoryID);
				sq.LeftJoin(varianten, artikel.ArtikelID == varianten.VariantenID);
				// The module's string form is emitted as a quoted literal and read back into
				// entry.Modul.
				sq.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Artikel + "'"), "Modul"));
				sq.Select(new AliasedExpression(sq.Functions.Coalesce(varianten.aArtikelNummer, hist.aWert), "Bezeichnung"));
				select(sq);
				result = sq.QueryString;
			}
			SelectQuery sqLieferanten = null;
			if (Modul == null || Modul == HistoryModul.Lieferantenkatalog)
			{
				LieferantenartikelhistoryzuordnungTable lieferanten = Tables.Lieferantenartikelhistoryzuordnung;
				VariantenTable varianten2 = Tables.Varianten;
				LieferantenartikelstammTable stamm = Tables.Lieferantenartikelstamm;
				sqLieferanten = GetQuery(User, Von, Bis, Änderung, Modul);
				sqLieferanten.Join(lieferanten, lieferanten.HistoryID == hist.HistoryID);
				sqLieferanten.Join(stamm, stamm.LieferantenArtikelstammID == lieferanten.LieferantenartikelID);
				sqLieferanten.LeftJoin(varianten2, stamm.VariantenID == varianten2.VariantenID);
				sqLieferanten.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Lieferantenkatalog + "'"), "Modul"));
				sqLieferanten.Select(new AliasedExpression(stamm.aBestellnummer, "Bezeichnung"));
				select(sqLieferanten);
				result = sqLieferanten.QueryString;
			}
			SelectQuery sqBeleg = null;
			if (Modul == null || Modul == HistoryModul.Belege)
			{
				BeleghistoryzuordnungTable beleg = Tables.Beleghistoryzuordnung;
				EinkaufbelegTable belege = Tables.Einkaufbeleg;
				sqBeleg = GetQuery(User, Von, Bis, Änderung, Modul);
				sqBeleg.Join(beleg, beleg.HistoryID == hist.HistoryID);
				sqBeleg.LeftJoin(belege, beleg.BelegID == belege.BelegID);
				sqBeleg.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Belege + "'"), "Modul"));
				sqBeleg.Select(new AliasedExpression(sqBeleg.Functions.Coalesce(belege.BelegNummer, hist.aWert), "Bezeichnung"));
				select(sqBeleg);
				result = sqBeleg.QueryString;
			}
			SelectQuery sqWaehrung = null;
			if (Modul == null || Modul == HistoryModul.Währung)
			{
				WaehrunghistoryzuordnungTable waehrung = Tables.Waehrunghistoryzuordnung;
				WaehrungTable waehrungen = Tables.Waehrung;
				sqWaehrung = GetQuery(User, Von, Bis, Änderung, Modul);
				sqWaehrung.Join(waehrung, waehrung.HistoryID == hist.HistoryID);
				sqWaehrung.LeftJoin(waehrungen, waehrung.WaehrungID == waehrungen.WaehrungID);
				sqWaehrung.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Währung + "'"), "Modul"));
				sqWaehrung.Select(new AliasedExpression(sqWaehrung.Functions.Coalesce(waehrungen.aKuerzel, hist.aWert), "Bezeichnung"));
				select(sqWaehrung);
				result = sqWaehrung.QueryString;
			}
			SelectQuery sqAufgaben = null;
			if (Modul == null || Modul == HistoryModul.Aufgaben)
			{
				AufgabenhistoryzuordnungTable aufgabenhistory = Tables.Aufgabenhistoryzuordnung;
				AufgabenTable aufgaben = Tables.Aufgaben;
				sqAufgaben = GetQuery(User, Von, Bis, Änderung, Modul);
				sqAufgaben.Join(aufgabenhistory, aufgabenhistory.HistoryID == hist.HistoryID);
				sqAufgaben.LeftJoin(aufgaben, aufgabenhistory.AufgabenID == aufgaben.AufgabenID);
				sqAufgaben.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Aufgaben + "'"), "Modul"));
				sqAufgaben.Select(new AliasedExpression(sqAufgaben.Functions.Coalesce(aufgaben.AufgabenNummer, hist.aWert), "Bezeichnung"));
				select(sqAufgaben);
				result = sqAufgaben.QueryString;
			}
			SelectQuery sqInfo = null;
			if (Modul == null || Modul == HistoryModul.Geschäftspartner)
			{
				GeschaeftspartnerhistoriezuordnungTable info = Tables.Geschaeftspartnerhistoriezuordnung;
				KundenTable kunde = Tables.Kunden;
				sqInfo = GetQuery(User, Von, Bis, Änderung, Modul);
				sqInfo.Join(info, info.HistoryID == hist.HistoryID);
				sqInfo.LeftJoin(kunde, info.GeschaeftspartnerID == kunde.KundenID);
				sqInfo.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Geschäftspartner + "'"), "Modul"));
				sqInfo.Select(new AliasedExpression(sqInfo.Functions.Coalesce(kunde.Nummer, hist.aWert), "Bezeichnung"));
				select(sqInfo);
				result = sqInfo.QueryString;
			}
			SelectQuery sqStücklisten = null;
			if (Modul == null || Modul == HistoryModul.Stückliste)
			{
				StuecklistenhistoryzuordnungTable stueckliste = Tables.Stuecklistenhistoryzuordnung;
				StuecklistenTable stuecklisten = Tables.Stuecklisten;
				sqStücklisten = GetQuery(User, Von, Bis, Änderung, Modul);
				sqStücklisten.Join(stueckliste, stueckliste.HistoryID == hist.HistoryID);
				sqStücklisten.LeftJoin(stuecklisten, stueckliste.StuecklisteID == stuecklisten.StuecklistenID);
				sqStücklisten.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Stückliste + "'"), "Modul"));
				sqStücklisten.Select(new AliasedExpression(sqStücklisten.Functions.Coalesce(stuecklisten.aNummer, hist.aWert), "Bezeichnung"));
				select(sqStücklisten);
				result = sqStücklisten.QueryString;
			}
			SelectQuery sqInventur = null;
			if (Modul == null || Modul == HistoryModul.Inventur)
			{
				InventurhistoryzuordnungTable historieZuordnung = Tables.Inventurhistoryzuordnung;
				InventurTable inventur = new InventurTable("Inventur");
				sqInventur = GetQuery(User, Von, Bis, Änderung, Modul);
				sqInventur.Join(historieZuordnung, historieZuordnung.HistoryID == hist.HistoryID);
				sqInventur.LeftJoin(inventur, historieZuordnung.InventurID == inventur.InventurID);
				sqInventur.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Inventur + "'"), "Modul"));
				sqInventur.Select(new AliasedExpression(sqInventur.Functions.Coalesce(inventur.InventurID, hist.aWert), "Bezeichnung"));
				select(sqInventur);
				result = sqInventur.QueryString;
			}
			SelectQuery sqVersand = null;
			if (Modul == null || Modul == HistoryModul.Versand)
			{
				SendunghistoryzuordnungTable matching = Tables.Sendunghistoryzuordnung;
				SendungTable sendung = new SendungTable("Sendung");
				sqVersand = GetQuery(User, Von, Bis, Änderung, Modul);
				sqVersand.Join(matching, matching.HistoryID == hist.HistoryID);
				sqVersand.LeftJoin(sendung, matching.SendungID == sendung.SendungID);
				sqVersand.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Versand + "'"), "Modul"));
				sqVersand.Select(new AliasedExpression(sqVersand.Functions.Coalesce(sendung.SendungID, hist.aWert), "Bezeichnung"));
				select(sqVersand);
				result = sqVersand.QueryString;
			}
			string sqEinheit = null;
			if (Modul == null || Modul == HistoryModul.Einheit)
			{
				// Written as SQL text; an absent filter becomes (1=1) so each following AND still
				// has a left operand. Example: no Von and a given Bis gives "WHERE (1=1) AND
				// history.dateZeit<='…' AND (1=1)".
				sqEinheit = "SELECT 'Einheiten' AS Modul,COALESCE(einheit.aBez,history.aWert) AS Bezeichnung,history.dateZeit AS Datum,history.aFeld AS Änderung,CONCAT(user.aVName,\" \",user.aName) AS Username,history.*  FROM history JOIN " + User.Current.table + " ON user.UserID=history.UserID JOIN einheithistoryzuordnung ON einheithistoryzuordnung.HistoryID=history.HistoryID LEFT JOIN ppseinheit einheit ON einheithistoryzuordnung.EinheitID=einheit.EinheitID WHERE " + ((Von != (FenvitoDate)null) ? ("history.dateZeit>='" + Von + "'") : "(1=1)") + ((Bis != (FenvitoDate)null) ? (" AND history.dateZeit<='" + Bis + "'") : " AND (1=1)") + ((Änderung != null) ? (" AND history.eStatus=" + Änderung.ID) : " AND (1=1)");
				if (User != null)
				{
					// The user filter is added only when a user is given, after the other
					// conditions.
					sqEinheit = sqEinheit + " AND history.UserID=" + User.ID;
				}
				result = sqEinheit;
			}
			SelectQuery sqProjekt = null;
			if (Modul == null || Modul == HistoryModul.Projekt)
			{
				ProjekthistoriezuordnungTable projekt = Tables.Projekthistoriezuordnung;
				ProjekteTable projekte = new ProjekteTable("Projekte");
				sqProjekt = GetQuery(User, Von, Bis, Änderung, Modul);
				sqProjekt.Join(projekt, projekt.HistoryID == hist.HistoryID);
				sqProjekt.LeftJoin(projekte, projekt.ProjektID == projekte.ProjektID);
				sqProjekt.Select(new AliasedExpression(new ComplexExpression("'" + HistoryModul.Projekt + "'"), "Modul"));
				sqProjekt.Select(new AliasedExpression(sqProjekt.Functions.Coalesce(projekte.aBezeichnung, hist.aWert), "Bezeichnung"));
				select(sqProjekt);
				result = sqProjekt.QueryString;
			}
			// Rebuilds result from every branch that ran, overriding the single-branch value
			// assigned above; with a null module all branches are non-null.
			if (result == "" || Modul == null)
			{
				result = ((sqEinheit != null) ? (sqEinheit + " UNION ") : "") + ((sqBeleg != null) ? (sqBeleg.QueryString + " UNION ") : "") + ((sqProjekt != null) ? (sqProjekt.QueryString + " UNION ") : "") + ((sq != null) ? (sq.QueryString + " UNION ") : "") + ((sqVersand != null) ? (sqVersand.QueryString + " UNION ") : "") + ((sqWaehrung != null) ? (sqWaehrung.QueryString + " UNION ") : "") + ((sqAufgaben != null) ? (sqAufgaben.QueryString + " UNION ") : "") + ((sqInventur != null) ? (sqInventur.QueryString + " UNION ") : "") + ((sqStücklisten != null) ? (sqStücklisten.QueryString + " UNION ") : "") + ((sqInfo != null) ? (sqInfo.QueryString + " UNION ") : "") + ((sqLieferanten != null) ? sqLieferanten.QueryString : "");
			}
			// The same suffix is added to the single-branch query and to the combined UNION query.
			result = result + " Group BY history." + hist.HistoryID.ColumnName + " DESC";
			return result;
		}
	}
}

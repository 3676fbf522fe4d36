/*
 * Records and reads a change history for one database record, and also queries or purges history
 * across several modules. The log methods turn field, item, creation, copy and deletion events
 * into HistoryEntry objects and pass them through AddEntry. AddEntry keeps every entry of the
 * session in one list and the entries not yet written in a second list, until Save writes them or
 * Reject drops them. Stored entries are tied to the record through a link table whose two
 * foreign-key columns a subclass passes to the constructor. The static members work on the whole
 * history table through the current user's database connection, without a record instance.
 */
using System;
using System.Collections;
using System.Text;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary;
using Fenvito.Base;

namespace Fenvito.Änderungsverfolgung
{
	public class History
	{
        /// <summary>
        /// The record whose changes are logged; its ID keys the record-specific queries and the
        /// delete.
        /// </summary>
        private IDatensatz parent;
        /// <summary>
        /// Supplies the record's main table, which GetHistoryEntries joins to filter by the
        /// record's primary key.
        /// </summary>
        private EntityParams parms;

        /// <summary>
        /// When false, AddEntry drops every entry, so nothing is logged or queued.
        /// </summary>
        private bool enabled = true;
        /// <summary>
        /// Every entry logged in this session, including ones already saved or rejected; FindEntry
        /// searches it to reuse an entry per field.
        /// </summary>
        private ArrayList sessionEntries = new ArrayList();
        /// <summary>
        /// Entries waiting for Save; always a subset of sessionEntries, in the order they were
        /// first queued.
        /// </summary>
        private ArrayList unsavedEntries = new ArrayList();
        private TableColumn datensatzFK;
        private TableColumn historyFK;
        /// <summary>
        /// The link table is taken from datensatzFK's table, and Delete and QueryFürHistorySuche
        /// use historyFK's column on it, so both columns are expected to belong to this table.
        /// </summary>
        private Table Zuordnungstabelle
        {
            get
            {
                return datensatzFK.Table;
            }
        }
        internal TableColumn DatensatzFK
        {
            get
            {
                return datensatzFK;
            }
        }
        internal TableColumn HistoryFK
        {
            get
            {
                return historyFK;
            }
        }
        internal EntityParams EntityParams
        {
            get { return parms; }
        }

        internal IDatensatz Parent
        {
            get { return parent; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Protected, so only a subclass can supply the link-table columns for its record type.
        /// </summary>
        protected History(IDatensatz parent, EntityParams parms, TableColumn zwischenTabelleDatensatzFK, TableColumn zwischenTabelleHistoryFK)
        {
            this.parent = parent;
            this.parms = parms;
            this.datensatzFK = zwischenTabelleDatensatzFK;
            this.historyFK = zwischenTabelleHistoryFK;
        }

		/// <summary>
		/// Takes the entity parameters from the record itself.
		/// </summary>
		protected History(FenvitoDatenklasse parent, TableColumn zwischenTabelleDatensatzFK, TableColumn zwischenTabelleHistoryFK) : this(parent, parent.EntityParameter, zwischenTabelleDatensatzFK, zwischenTabelleHistoryFK)
		{
		}

        /// <summary>
        /// Called with a field's old and new value, and logs nothing when the values match. Rows
        /// count as matching when DatensatzToolkit.Vergleich returns true; other values match
        /// through Object.Equals. Rich text, strings over 200 characters and arrays are logged
        /// without their value as an unknown change. For example, a 250-character string goes to
        /// LogUpdate(feld) with status UnbekannteÄnderung, while the value 42 is stored formatted.
        /// </summary>
        public void OnUpdateValue(string feld, object oldValue, object newValue)
        {
            if (oldValue is IDatabaseRow && newValue is IDatabaseRow && DatensatzToolkit.Vergleich(oldValue as IDatabaseRow, newValue as IDatabaseRow))
                return;
            if (Object.Equals(oldValue, newValue))
                return;
            // The && binds the string checks together, so an array triggers the value-less branch
            // regardless of the string tests.
            if (newValue is string && (Converter.IsRichText((string)newValue) || (newValue as string).Length > 200) || newValue is Array)
            {
                LogUpdate(feld);
            }
            else
                LogUpdate(feld, newValue);
        }

        public void LogCreation()
        {
            LogCreation(null);
        }

        /// <summary>
        /// Always creates a new entry, so each call adds a separate creation entry; the
        /// parameterless overload passes null as the origin.
        /// </summary>
        public void LogCreation(string ursprungsDatensatz)
        {
            HistoryEntry entry = new HistoryEntry(parent, this, ursprungsDatensatz);
            entry.ÄnderungsStatus = ÄnderungsStatus.DatensatzErstellt;
            AddEntry(entry, false);
        }

        /// <summary>
        /// Feld is set to an empty string, so the copy entry is not tied to any field.
        /// </summary>
        public void LogCopy(object wert)
        {
            HistoryEntry entry = new HistoryEntry(parent, this);
            entry.Feld = "";
            entry.Wert = Format.Object(wert);
            entry.ÄnderungsStatus = ÄnderungsStatus.DatensatzKopiert;
            AddEntry(entry, false);
        }

        /// <summary>
        /// Matches on Feld alone, whatever the entry's status. An item entry whose itemtyp equals
        /// feld is therefore reused too. When there is no match, it returns a fresh entry that is
        /// not yet in either list.
        /// </summary>
        private HistoryEntry FindEntry(string feld)
        {
            foreach (HistoryEntry entry in sessionEntries)
            {
                if (entry.Feld == feld)
                {
                    return entry;
                }
            }
            return new HistoryEntry(parent, this);
        }

        /// <summary>
        /// Repeated edits of one field in a session collapse into one entry: after editing "Preis"
        /// from 10 to 12 and then to 15, a single entry holds 15. Because a reused entry is added
        /// to unsavedEntries again if it was already written, the next Save writes it once more.
        /// </summary>
        public void LogUpdate(string feld, object wert)
        {
            HistoryEntry entry = FindEntry(feld);
            entry.Feld = feld;
            entry.Wert = Format.Object(wert);
            entry.ÄnderungsStatus = ÄnderungsStatus.FeldGeändert;
            AddEntry(entry, false);
        }

        /// <summary>
        /// Wert is left untouched, so a reused entry keeps the value it held before while its
        /// status becomes UnbekannteÄnderung.
        /// </summary>
        public void LogUpdate(string feld, bool instantSave)
        {
            HistoryEntry entry = FindEntry(feld);
            entry.Feld = feld;
            entry.ÄnderungsStatus = ÄnderungsStatus.UnbekannteÄnderung;
            AddEntry(entry, instantSave);
        }

        public void LogUpdate(string feld)
        {
            LogUpdate(feld, false);
        }

        public void LogItemHinzugefügt(string itemtyp, string wert)
        {
            LogItemHinzugefügt(itemtyp, wert, false);
        }

        /// <summary>
        /// Item methods always create a new entry, so every add, delete or change of an item is
        /// logged separately, unlike field updates.
        /// </summary>
        public void LogItemHinzugefügt(string itemtyp, string wert, bool instantSave)
        {
            HistoryEntry entry = new HistoryEntry(parent, this);
            entry.Feld = itemtyp;
            entry.Wert = wert;
            entry.ÄnderungsStatus = ÄnderungsStatus.ItemHinzugefügt;
            AddEntry(entry, instantSave);
        }

        public void LogItemGelöscht(string itemtyp, string wert)
        {
            LogItemGelöscht(itemtyp, wert, false);
        }

        public void LogItemGelöscht(string itemtyp, string wert, bool instantSave)
        {
            HistoryEntry entry = new HistoryEntry(parent, this);
            entry.Feld = itemtyp;
            entry.Wert = wert;
            entry.ÄnderungsStatus = ÄnderungsStatus.ItemGelöscht;
            AddEntry(entry, instantSave);
        }

        public void LogItemGeändert(string itemtyp, string wert)
        {
            LogItemGeändert(itemtyp, wert, false);
        }

        public void LogItemGeändert(string itemtyp, string wert, bool instantSave)
        {
            HistoryEntry entry = new HistoryEntry(parent, this);
            entry.Feld = itemtyp;
            entry.Wert = wert;
            entry.ÄnderungsStatus = ÄnderungsStatus.ItemGeändert;
            AddEntry(entry, instantSave);
        }

        /// <summary>
        /// Counts all session entries, including saved and rejected ones, not just pending ones.
        /// </summary>
        public int Count
        {
            get
            {
                return sessionEntries.Count;
            }
        }

        /// <summary>
        /// Removes the last i entries from both lists, where i is the smaller of the pending count
        /// and Anzahl. With 3 pending and Anzahl 5, i is 3. It returns the number removed. A zero
        /// or negative Anzahl removes nothing and is returned as given. The session list is trimmed
        /// from its end by the same count, so this matches the pending entries only when they are
        /// the newest session entries.
        /// </summary>
        public int DeleteEntries(int Anzahl)
        {
            int i = Math.Min(unsavedEntries.Count, Anzahl);
            if (i > 0)
            {
                sessionEntries.RemoveRange(sessionEntries.Count - i, i);
                unsavedEntries.RemoveRange(unsavedEntries.Count - i, i);
            }
            return i;
        }

        /// <summary>
        /// Contains checks keep an entry from appearing twice in either list when FindEntry returns
        /// one already held. Instant entries are saved at once and are not queued. An entry that is
        /// already queued stays queued even when it is saved instantly.
        /// </summary>
        private void AddEntry(HistoryEntry entry, bool instantSave)
        {
            if (Enabled)
            {
                if (!sessionEntries.Contains(entry))
                    sessionEntries.Add(entry);
                if (instantSave)
                    entry.Save();
                else if (!unsavedEntries.Contains(entry))
                    unsavedEntries.Add(entry);
            }
        }

        /// <summary>
        /// Writes the pending entries in queue order. If one Save throws, the list is not cleared,
        /// so entries written before the failure stay queued.
        /// </summary>
        public void Save()
        {
            foreach (HistoryEntry entry in unsavedEntries)
            {
                entry.Save();
            }
            unsavedEntries.Clear();
        }

        /// <summary>
        /// Only the pending list is cleared; rejected entries remain in sessionEntries, so Count
        /// and FindEntry still see them.
        /// </summary>
        public void Reject()
        {
            unsavedEntries.Clear();
        }

        /// <summary>
        /// A multi-table delete removes both the history rows and their link rows for this record,
        /// with the record ID bound as a parameter.
        /// </summary>
        public void Delete()
        {
            WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery(
                               "delete h, z from history h, " + Zuordnungstabelle.TableName +
                               " z where h.historyID=z." + historyFK.ColumnName +
                               " and z." + datensatzFK.ColumnName + "=?",
                               new Parameter(datensatzFK.ColumnName, parent.ID));
            // The lists are cleared first so that the Save below writes only the deletion entry
            // and not changes that were still pending.
            sessionEntries.Clear();
            unsavedEntries.Clear();
            // The deletion entry has no parent and keeps the formatted record as its value. If
            // Enabled is false, AddEntry drops it, and the old history is deleted without any
            // deletion entry.
            HistoryEntry entry = new HistoryEntry(null, this);
            entry.Feld = "";
            entry.Wert = Format.Object(Parent);
            entry.ÄnderungsStatus = ÄnderungsStatus.DatensatzGelöscht;
            AddEntry(entry, false);
            Save();
        }

        /// <summary>
        /// Builds a COUNT query over history rows of one field that are linked to the row of the
        /// aliased main table, so it can serve as a correlated subquery.
        /// </summary>
        public string QueryFürHistorySuche(string feldname, string suchbegriffe, Table aliasedHauptTabelle)
        {
            Dal.Schema.HistoryTable tblHistory = Dal.Schema.Tables.History;
            Dal.SelectQuery q = new Dal.SelectQuery();
            q.Select(WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.Functions.Count());
            q.From(tblHistory, Zuordnungstabelle);
            q.Where(DatensatzFK == aliasedHauptTabelle.PrimaryKey & tblHistory.PrimaryKey == HistoryFK
                & tblHistory.aFeld == feldname);
            // The search condition is joined with " and ", so it extends the WHERE clause of the
            // generated query string.
            return q.QueryString + " and " + SucheToolkit.GetSuchString(tblHistory.aWert.QualifiedName, suchbegriffe);
        }

        /// <summary>
        /// Returns the pending entries first, newest first, followed by the stored rows oldest
        /// first. For example, pending a, b, c and stored rows d, e give c, b, a, d, e.
        /// </summary>
        public HistoryEntry[] GetHistoryEntries()
        {
            Dal.Schema.HistoryTable tblHistory = Dal.Schema.Tables.History;
            Dal.Schema.UserTable tblUser = Dal.Schema.Tables.User;

            Dal.SelectQuery q = new Dal.SelectQuery();
            // Trim removes the stray space when the first or last name is empty.
            q.Select(tblHistory.All,
                     new AliasedExpression(q.Functions.Trim(q.Functions.Concat(tblUser.aVName, " ", tblUser.aName)), "Username"));
            q.From(tblHistory);
            q.Join(historyFK.Table, historyFK == tblHistory.PrimaryKey);
            q.Join(parms.Tabelle, datensatzFK == parms.Tabelle.PrimaryKey);
            // This is an inner join, so history rows without a matching user row are not returned.
            q.Join(tblUser, tblUser.UserID == tblHistory.UserID);
            q.Where(parms.Tabelle.PrimaryKey == parent.ID);
            q.OrderBy(tblHistory.dateZeit, SortOrder.Ascending);
            q.OrderBy(tblHistory.HistoryID, SortOrder.Ascending);
            ArrayList arrayList = new ArrayList();
            foreach (HistoryEntry entry in unsavedEntries)
            {
                // Inserting at index 0 reverses the pending order.
                arrayList.Insert(0, entry);
            }
            using (IDataReaderEx reader = WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx(q.QueryString))
            {
                while (reader.Read())
                {
                    HistoryEntry entry = new HistoryEntry(parent, reader, this);
                    arrayList.Add(entry);
                }
                return (HistoryEntry[])arrayList.ToArray(typeof(HistoryEntry));
            }
        }

        /// <summary>
        /// Base query over all history rows with the user's full name. Each filter that is not null
        /// adds a Where condition, and a null filter means no restriction on that column.
        /// </summary>
        private static Dal.SelectQuery GetQuery(
            User user,
            FenvitoDate von,
            FenvitoDate bis,
            ÄnderungsStatus änderung,
            HistoryModul modul)
        {
            Dal.Schema.HistoryTable tblHistory = Dal.Schema.Tables.History;
            Dal.Schema.UserTable tblUser = Dal.Schema.Tables.User;
            Dal.SelectQuery q = new Dal.SelectQuery();
            q.Select(
                tblHistory.All,
                new AliasedExpression(q.Functions.Concat(tblUser.aVName, " ", tblUser.aName), "Username"));
            q.From(tblHistory);
            q.Join(tblUser, tblUser.UserID == tblHistory.UserID);
            if (user != null)
            {
                q.Where(tblHistory.UserID == user.ID);
            }
            if (von != null)
            {
                q.Where(tblHistory.dateZeit >= von);
            }
            if (bis != null)
            {
                q.Where(tblHistory.dateZeit <= bis);
            }
            if (änderung != null)
            {
                q.Where(tblHistory.eStatus == änderung);
            }
            return q;
        }

        /// <summary>
        /// Gets all history entries for a user in a time span.
        /// </summary>
        /// <param name="user">user, or null for all users</param>
        /// <param name="von">date from or null (FenvitoDate.Min)</param>
        /// <param name="bis">date until or null (FenvitoDate.Max)</param>
        /// <param name="änderung">change type or null for all change types</param>
        /// <param name="modul">module name or null for all modules</param>
        /// <returns></returns>
        public static HistoryEntry[] GetHistoryEntries(
            User user,
            FenvitoDate von,
            FenvitoDate bis,
            ÄnderungsStatus änderung,
            HistoryModul modul)
        {
            string query = "";
            Dal.Schema.HistoryTable tblHistory = Dal.Schema.Tables.History;
            Dal.Schema.ArtikelhistoryzuordnungTable tblHistArtikel = Dal.Schema.Tables.Artikelhistoryzuordnung;
            Dal.Schema.VariantenTable tblVariante = Dal.Schema.Tables.Varianten;
            Dal.Schema.BasisartikelTable tblArtikel = Dal.Schema.Tables.Basisartikel;
            // Each of the ten module blocks below repeats one pattern. It starts a fresh base
            // query and inner-joins the module's link table, so only history rows linked to that
            // module are included. It then left-joins the module's record table and adds a
            // Bezeichnung column from the record's number or name. When the record no longer
            // exists, Bezeichnung falls back to the history value. Finally it adds a constant
            // Modul column naming the branch.
            Dal.SelectQuery q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistArtikel, tblHistArtikel.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblArtikel, tblHistArtikel.ArtikelID == tblArtikel.BasisArtikelID);
            // Joining variants by base article yields one row per variant number when an article
            // has several variants.
            q.LeftJoin(tblVariante, tblVariante.BasisArtikelID == tblArtikel.BasisArtikelID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblVariante.aArtikelNummer, tblHistory.aWert),
                    "Bezeichnung"));
            // The module name is emitted as a double-quoted constant, so every row carries the
            // module that produced it.
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Artikel + "\""), "Modul"));
            // When a module is requested, only its own subquery is kept in query; all subqueries
            // are still added to alleQueries.
            if (modul == HistoryModul.Artikel)
                query = q.QueryString;
            // The subqueries are later joined with UNION, which also drops rows that are exactly
            // identical.
            string alleQueries = q.QueryString;
            Dal.Schema.BeleghistoryzuordnungTable tblHistEinkaufbeleg =
                Dal.Schema.Tables.Beleghistoryzuordnung;
            Dal.Schema.EinkaufbelegTable tblEinkaufbeleg =
                Dal.Schema.Tables.Einkaufbeleg;
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistEinkaufbeleg, tblHistEinkaufbeleg.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblEinkaufbeleg, tblHistEinkaufbeleg.BelegID == tblEinkaufbeleg.BelegID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblEinkaufbeleg.BelegNummer, tblHistory.aWert),
                    "Bezeichnung"));
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Belege + "\""), "Modul"));
            if (modul == HistoryModul.Belege)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.WaehrunghistoryzuordnungTable tblHistWaehrung =
                Dal.Schema.Tables.Waehrunghistoryzuordnung;
            Dal.Schema.WaehrungTable tblWaehrung = Dal.Schema.Tables.Waehrung;
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistWaehrung, tblHistWaehrung.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblWaehrung, tblHistWaehrung.WaehrungID == tblWaehrung.WaehrungID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblWaehrung.aKuerzel, tblHistory.aWert),
                    "Bezeichnung"));
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Währung + "\""), "Modul"));
            if (modul == HistoryModul.Währung)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.AufgabenhistoryzuordnungTable tblHistAufgaben =
                Dal.Schema.Tables.Aufgabenhistoryzuordnung;
            Dal.Schema.AufgabenTable tblAufgaben = Dal.Schema.Tables.Aufgaben;
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistAufgaben, tblHistAufgaben.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblAufgaben, tblHistAufgaben.AufgabenID == tblAufgaben.AufgabenID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblAufgaben.AufgabenNummer, tblHistory.aWert),
                    "Bezeichnung"));
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Aufgaben + "\""), "Modul"));
            if (modul == HistoryModul.Aufgaben)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.GeschaeftspartnerhistoriezuordnungTable tblHistGeschaeftspartner =
                Dal.Schema.Tables.Geschaeftspartnerhistoriezuordnung;
            Dal.Schema.KundenTable tblAddressen = Dal.Schema.Tables.Kunden;
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistGeschaeftspartner, tblHistGeschaeftspartner.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblAddressen, tblHistGeschaeftspartner.GeschaeftspartnerID == tblAddressen.KundenID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblAddressen.Nummer, tblHistory.aWert),
                    "Bezeichnung"));
            q.Select(
                new AliasedExpression(
                    new ComplexExpression("\"" + HistoryModul.Geschäftspartner + "\""),
                    "Modul"));
            if (modul == HistoryModul.Geschäftspartner)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.StuecklistenhistoryzuordnungTable tblHistStuecklisten =
                Dal.Schema.Tables.Stuecklistenhistoryzuordnung;
            Dal.Schema.StuecklistenTable tblStuecklisten = Dal.Schema.Tables.Stuecklisten;
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistStuecklisten, tblHistStuecklisten.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblStuecklisten, tblHistStuecklisten.StuecklisteID == tblStuecklisten.StuecklistenID);
            q.Select(
                new AliasedExpression(q.Functions.Coalesce(tblStuecklisten.aNummer, tblHistory.aWert), "Bezeichnung"));
            q.Select(
                new AliasedExpression(
                    new ComplexExpression("\"" + HistoryModul.Stückliste + "\""),
                    "Modul"));
            if (modul == HistoryModul.Stückliste)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.InventurhistoryzuordnungTable tblHistInventur =
                Dal.Schema.Tables.Inventurhistoryzuordnung;
            Dal.Schema.InventurTable tblInventur = new Dal.Schema.InventurTable("Inventur");
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistInventur, tblHistInventur.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblInventur, tblHistInventur.InventurID == tblInventur.InventurID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblInventur.InventurID, tblHistory.aWert),
                    "Bezeichnung"));
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Inventur + "\""), "Modul"));
            if (modul == HistoryModul.Inventur)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.SendunghistoryzuordnungTable tblHistSendung =
                Dal.Schema.Tables.Sendunghistoryzuordnung;
            Dal.Schema.SendungTable tblSendung = new Dal.Schema.SendungTable("Sendung");
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistSendung, tblHistSendung.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblSendung, tblHistSendung.SendungID == tblSendung.SendungID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblSendung.SendungID, tblHistory.aWert),
                    "Bezeichnung"));
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Versand + "\""), "Modul"));
            if (modul == HistoryModul.Versand)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.EinheithistoryzuordnungTable tblHistEinheit =
                Dal.Schema.Tables.Einheithistoryzuordnung;
            Dal.Schema.PpseinheitTable tblEinheit = new Dal.Schema.PpseinheitTable("Einheit");
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistEinheit, tblHistEinheit.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblEinheit, tblHistEinheit.EinheitID == tblEinheit.EinheitID);
            q.Select(
                new AliasedExpression(q.Functions.Coalesce(tblEinheit.aBez, tblHistory.aWert), "Bezeichnung"));
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Einheit + "\""), "Modul"));
            if (modul == HistoryModul.Einheit)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;
            Dal.Schema.ProjekthistoriezuordnungTable tblHistProjekt =
                Dal.Schema.Tables.Projekthistoriezuordnung;
            Dal.Schema.ProjekteTable tblProjekt = new Dal.Schema.ProjekteTable("Projekte");
            q = GetQuery(user, von, bis, änderung, modul);
            q.Join(tblHistProjekt, tblHistProjekt.HistoryID == tblHistory.HistoryID);
            q.LeftJoin(tblProjekt, tblHistProjekt.ProjektID == tblProjekt.ProjektID);
            q.Select(
                new AliasedExpression(
                    q.Functions.Coalesce(tblProjekt.aBezeichnung, tblHistory.aWert),
                    "Bezeichnung"));
            q.Select(new AliasedExpression(new ComplexExpression("\"" + HistoryModul.Projekt + "\""), "Modul"));
            if (modul == HistoryModul.Projekt)
                query = q.QueryString;
            alleQueries += " union " + q.QueryString;

            // Falls back to the union of all modules when modul is null or matches none of the ten
            // branches, in which case query is still empty.
            if (query == "" || modul == null)
                query = alleQueries;
            // The ORDER BY is appended after the union, so it sorts the combined result newest
            // first by HistoryID.
            query = query + " order by " + tblHistory.HistoryID.ColumnName + " desc";
            ArrayList arrayList = new ArrayList();
            using (IDataReaderEx reader = WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx(query))
            {
                while (reader.Read())
                {
                    // Rows come from several modules, so the entries get no parent record or
                    // History instance; Bezeichnung and Modul are filled from the extra columns.
                    HistoryEntry history = new HistoryEntry(null, reader, null);
                    history.Bezeichnung = reader.GetString("Bezeichnung");
                    history.Modul = reader.GetString("Modul");
                    arrayList.Add(history);
                }
                return (HistoryEntry[])arrayList.ToArray(typeof(HistoryEntry));
            }
        }

        /// <summary>
        /// Deletes history rows older than upto. Without a module, this covers all modules. With a
        /// module, it covers only rows whose historyid appears in that module's link table. The
        /// date is passed as a parameter, while the table name is concatenated into the SQL.
        /// </summary>
        public static void CleanHistory(DateTime upto, HistoryModul modul)
        {
            if (modul == null)
                WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("delete from history where dateZeit<?",
                                                     new Parameter("dateZeit", upto));
            else
                WindowsControlLibrary.Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery(
                    "delete from history where dateZeit<? and historyid IN (SELECT historyid FROM " + modul.Table.TableName +
                    ")", new Parameter("dateZeit", upto));
        }
    }
}

/*
 * Tests the database layer against one mandant database built from the shipped script. MandantDb
 * creates it once for the class and drops it afterwards, so the tests share its tables and work
 * with their own keys and values prefixed "dal.". The tests cover parameterised reads and writes
 * with umlauts and blobs, generated keys, copied rows, and nested transactions with savepoints.
 * They also cover the schema-based query builder, the navigable FenvitoDataTable, and how SQL
 * errors reach the error dialog helper or only the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using Fenvito.Dal.Schema;
using Fenvito.Tests.Support;
using Xunit;

namespace Fenvito.Tests.dal
{
    /// <summary>A mandant database made from the shipped GEN_create_mand.sql, for the tests of this class.</summary>
    public sealed class MandantDb : IDisposable
    {
        public static readonly string Name = "dal_" + Login.Run;
        /// <summary>
        /// Created when xUnit builds the fixture, before the first test of the class; CreateMandant
        /// first drops any database of that name.
        /// </summary>
        public readonly DB_Connection Db = TestDb.CreateMandant(Name);

        /// <summary>
        /// Runs once after the class's last test, closing the connection before the database is
        /// dropped.
        /// </summary>
        public void Dispose()
        {
            Db.Close();
            TestDb.Drop(Name);
        }
    }

    public class DalTests : IClassFixture<MandantDb>
    {
        private readonly DB_Connection db;

        public DalTests(MandantDb fixture)
        {
            db = fixture.Db;
        }

        [Fact]
        public void RoundTripWithParametersUmlautsAndBlob()
        {
            byte[] bild = { 0, 1, 2, 255, 0, 7 };
            // Bytes 0 and 255 in the blob and non-ASCII text in the name check that both survive
            // the round trip; the blob parameter is typed as Image.
            db.InsertValues("backgroundpict", new Parameter("BildID", 101), new Parameter("aName", "Grüße aus Köln – 5 €"),
                new Parameter("blobBild", bild, System.Data.Odbc.OdbcType.Image));

            Assert.Equal("Grüße aus Köln – 5 €", db.gettext("SELECT aName FROM backgroundpict WHERE BildID=?", new Parameter("BildID", 101)));
            Assert.Equal(bild, db.ReadBlob("backgroundpict", "blobBild", "BildID", 101));
            using (DataReaderEx rd = db.getResultReaderEx("SELECT * FROM backgroundpict WHERE aName LIKE ?", new Parameter("aName", "Grüße%")))
            {
                Assert.Equal(1, rd.Rows);
                Assert.True(rd.Read());
                Assert.Equal(101, rd.GetInt32("BildID"));
                Assert.Equal(bild, rd.GetBlob("blobBild"));
                Assert.False(rd.Read());
            }
            // A query that finds no row gives null, not an empty string.
            Assert.Null(db.gettext("SELECT aName FROM backgroundpict WHERE BildID=?", new Parameter("BildID", -1)));
        }

        [Fact]
        public void InsertValuesIdGivesTheNewKey()
        {
            int first = db.InsertValues_ID("settingskey", new Parameter("aKey", "dal.a"));
            int second = db.InsertValues_ID("settingskey", new Parameter("aKey", "dal.b"));
            Assert.True(first > 0);
            // The test expects the two new keys to follow each other directly.
            Assert.Equal(first + 1, second);
            Assert.Equal("dal.b", db.gettext("SELECT aKey FROM settingskey WHERE SettingsKeyID=" + second));
        }

        [Fact]
        public void InsertSelectResetsANullParameterToTheColumnDefaultAndCopiesTheRest()
        {
            int quelle = db.InsertValues_ID("benutzergruppen", new Parameter("aName", "dal.quelle"), new Parameter("aBeschreibung", "Text"),
                new Parameter("blobRollenRechte", new byte[] { 1, 2 }));
            // Copies the row selected by the condition into the same table. The two parameters
            // replace aName and aBeschreibung, the null one taking the column's default, and the
            // blob is copied unchanged.
            int kopie = db.InsertSelect_ID("benutzergruppen", "benutzergruppen", "GruppenID=" + quelle,
                new Parameter("aName", "dal.kopie"), new Parameter("aBeschreibung", null));
            Assert.NotEqual(quelle, kopie);
            Assert.Null(db.gettext("SELECT aBeschreibung FROM benutzergruppen WHERE GruppenID=" + kopie));
            Assert.Equal(new byte[] { 1, 2 }, db.ReadBlob("benutzergruppen", "blobRollenRechte", "GruppenID", kopie));
        }

        [Fact]
        public void RollbackUndoesTheWholeTransaction()
        {
            // Opens two transaction levels with a savepoint in the inner one. Rolling back to the
            // savepoint removes only dal.savepoint and returns 1 here.
            db.BeginTransaction();
            db.InsertValues("programmmodul", new Parameter("aModul", "dal.outer"));
            db.BeginTransaction();
            Savepoint sp = db.SetSavepoint();
            db.InsertValues("programmmodul", new Parameter("aModul", "dal.savepoint"));
            Assert.Equal(1, db.RollbackToSavepoint(sp, false));
            db.InsertValues("programmmodul", new Parameter("aModul", "dal.inner"));
            // Rolling back the inner level leaves the outer transaction open, but its Commit then
            // returns false and none of the three inserts remains.
            db.Rollback();
            Assert.True(db.InTransaction);
            Assert.False(db.Commit());

            Assert.Equal(0, db.TransactionLevel);
            Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM programmmodul WHERE aModul LIKE 'dal.%'"));

            // A fresh transaction afterwards commits normally, so the failed one left no state
            // behind.
            db.BeginTransaction();
            db.InsertValues("programmmodul", new Parameter("aModul", "dal.kept"));
            Assert.True(db.Commit());
            Assert.Equal("1", db.gettext("SELECT COUNT(*) FROM programmmodul WHERE aModul LIKE 'dal.%'"));
        }

        [Fact]
        public void QueryFromSchemaClassesWithWhereAndJoin()
        {
            // As the address loads itself (Anschrift): all of the address and the country's name.
            AnschriftTable a = Tables.Anschrift;
            LandTable l = Tables.Land;
            MandantTable m = new MandantTable("m");
            var q = new Fenvito.Dal.SelectQuery();
            // a.All selects every address column, and the other two columns are read back by their
            // aliases.
            q.Select(a.All, l.aLandname, m.aFirm1);
            q.From(a);
            q.Join(l, l.LandID == a.LandID);
            q.Join(m, m.AnschriftID == a.AnschriftID);
            // & joins the conditions with AND, and the null compared as object comes out as IS NOT
            // NULL instead of =NULL.
            q.Where(a.AnschriftID == 1 & m.aFirm1 != (object)null);
            q.OrderBy(l.aLandname, DatabaseLibrary.Dal.SortOrder.Ascending);

            Assert.Contains("WHERE (anschrift.AnschriftID=1 AND m.aFirm1 IS NOT NULL)", q.QueryString);
            using (IDataReaderEx rd = db.getResultReaderEx(q.QueryString))
            {
                Assert.True(rd.Read());
                Assert.Equal(1, rd.GetInt32(a.LandID.ColumnName));
                Assert.Equal("Deutschland", rd.GetString(l.aLandname.Alias));
                // Test GmbH is the firm name that TestDb.CreateMandant fills into the script.
                Assert.Equal("Test GmbH", rd.GetString(m.aFirm1.Alias));
                Assert.False(rd.Read());
            }
        }

        [Fact]
        public void KeyedDeleteOnTheScaleCategoryLinksHitsOnlyThatScale()
        {
            // As a data class deletes its row: by the schema's key column and the record's ID.
            StaffeldefinitionkategorienzuordnungTable t = Tables.Staffeldefinitionkategorienzuordnung;
            db.nonquery("INSERT INTO staffeldefinitionkategorienzuordnung (StaffeldefinitionID, KategorienID) VALUES (901,907),(902,907)");
            // The schema's key column for this link table is the scale's ID. The condition
            // therefore removes only scale 901's link, and scale 902 with the same category stays.
            db.DeleteRow(t.TableName, t.PrimaryKey.ColumnName + "=901");
            Assert.Equal("902", db.gettext("SELECT GROUP_CONCAT(StaffeldefinitionID) FROM staffeldefinitionkategorienzuordnung WHERE KategorienID=907"));
        }

        [Fact]
        public void DataTableNavigatesLocatesAndWritesBack()
        {
            db.nonquery("INSERT INTO titel (TitelID, aTitel) VALUES (1,'Dr.'),(2,'Prof.'),(3,'Dipl.-Ing.')");
            var zdt = new FenvitoDataTable(db, "titel", "SELECT * FROM titel ORDER BY TitelID", null, "TitelID");
            Assert.Equal(3, zdt.RowCount);
            var seen = new List<int>();
            // First, EOF and Next walk the rows in the query's order.
            for (zdt.First(); !zdt.EOF; zdt.Next())
                seen.Add(zdt.GetInt32("TitelID"));
            Assert.Equal(new[] { 1, 2, 3 }, seen);

            Assert.True(zdt.Locate("aTitel", "Prof."));
            Assert.Equal(1, zdt.Cursor);
            // Locate compares case-sensitively, and a failed search leaves the cursor where the
            // last hit put it.
            Assert.False(zdt.Locate("aTitel", "prof."));
            Assert.Equal(1, zdt.Cursor);

            zdt["aTitel"] = "Prof. Dr.";
            Assert.True(zdt.Locate("TitelID", "3"));
            // DeleteRow returns 2, the number of rows left after removing the third title.
            Assert.Equal(2, zdt.DeleteRow());
            zdt.AddRow();
            zdt["TitelID"] = 4;
            zdt["aTitel"] = "Mag.";
            Assert.True(zdt.IsTableModified());
            // Update writes the edit, the deletion and the new row, after which the table no
            // longer counts as modified.
            Assert.True(zdt.Update());

            Assert.False(zdt.IsTableModified());
            Assert.Equal(new List<string> { "Dr.", "Prof. Dr.", "Mag." }, db.getSingleColumn("SELECT aTitel FROM titel ORDER BY TitelID"));
        }

        [Fact]
        public void SqlErrorReachesTheErrorDialogHelper()
        {
            var helper = new RecordingDialogHelper();
            // The helper is static on DB_Connection, so the finally resets it for the other tests.
            DB_Connection.ErrorDialogHelper = helper;
            try
            {
                // The failing statement is handed to the helper, and a FenvitoException still
                // reaches the caller; 1146 is the MariaDB error for a missing table.
                var e = Assert.Throws<FenvitoException>(() => db.nonquery("UPDATE no_such_table SET x=1"));
                Assert.Equal(new[] { "UPDATE no_such_table SET x=1" }, helper.Statements.ToArray());
                Assert.Equal(1146, e.NativeError);

                // Asked for: the error goes only to the caller.
                db.EnableExceptions();
                Assert.Throws<FenvitoException>(() => db.gettext("SELECT x FROM no_such_table"));
                // Expected by the data classes: a duplicate key goes only to the caller, typed.
                db.nonquery("INSERT INTO waehrung (WaehrungID, aKuerzel) VALUES (501, 'XXA')");
                // The first insert holds key 501, so the second one collides.
                Assert.Throws<FenvitoDuplicateEntryException>(() => db.InsertValues("waehrung", new Parameter("WaehrungID", 501)));
                // Neither of the later errors reached the helper.
                Assert.Single(helper.Statements);
            }
            finally
            {
                DB_Connection.ErrorDialogHelper = null;
            }
        }

        /// <summary>
        /// Records each statement and returns a form that closes itself as soon as it is shown, so
        /// no dialog waits for an answer.
        /// </summary>
        private sealed class RecordingDialogHelper : I_ErrorDialogHelper
        {
            public readonly List<string> Statements = new List<string>();

            public Form CreateErrorDialog(Exception e, string sqlStatement)
            {
                Statements.Add(sqlStatement);
                var f = new Form();
                f.Shown += (s, a) => f.Close();
                return f;
            }
        }
    }
}

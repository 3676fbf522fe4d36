/*
 * Inserts a minimal chain of rows: a variant, a production order, its position, an external
 * service and a document assignment. It then checks that LightweightFertigungsauftrag resolves the
 * order from the service ID and from the assignment ID. An unknown service gives null, and an
 * order whose original technology has no variant makes the constructor throw.
 */
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Interfaces;
using Xunit;

namespace Fenvito.Tests.other
{
    public class LookupTests : IClassFixture<Login>
    {
        private readonly Login login;

        public LookupTests(Login login) => this.login = login;

        [Fact]
        public void AProductionOrderIsFoundByItsExternalServiceAndItsDocumentLink()
        {
            User boss = login.As("other_pps");
            DB_Connection db = boss.Datenbankverbindung;
            // The variant belongs to technology 5, so the order must be linked to it through
            // technology 5.
            int variante = db.InsertValues_ID("varianten", new Parameter("aArtikelNummer", "A-1"), new Parameter("technologieID", 5));
            // The order's current technology is 6, but its original is 5. VariantenID is expected
            // to equal the variant of technology 5, so the lookup goes through the original
            // technology. Kind 1 with number 123 is expected to give the full number "LA123".
            int auftrag = db.InsertValues_ID("fertigungsauftrag", new Parameter("TechnologieID", 6), new Parameter("OriginalTechnologieID", 5), new Parameter("aAuftragnummer", 123), new Parameter("eArt", 1));
            int position = db.InsertValues_ID("fertigungsauftragsposition", new Parameter("AuftragID", auftrag));
            int fremdleistung = db.InsertValues_ID("fremdleistung", new Parameter("FAPID", position));
            int zuordnung = db.InsertValues_ID("feauftragbelegzuordnung", new Parameter("FeAuftragID", auftrag));

            LightweightFertigungsauftrag fa = LightweightFertigungsauftrag.GetByFremdleistung(fremdleistung);
            Assert.Equal(auftrag, fa.ID);
            Assert.Equal(variante, fa.VariantenID);
            Assert.Equal("LA123", fa.VolleNummer);
            Assert.Equal(auftrag, LightweightFertigungsauftrag.GetByFeAuftragBelegZuordnung(zuordnung).ID);
            // An ID with no service row gives null, not an exception.
            Assert.Null(LightweightFertigungsauftrag.GetByFremdleistung(fremdleistung + 1));

            // An order whose original technology has no variant is not found.
            int ohneVariante = db.InsertValues_ID("fertigungsauftrag", new Parameter("OriginalTechnologieID", 9), new Parameter("aAuftragnummer", 124), new Parameter("eArt", 0));
            // Here the constructor throws, where the Get lookups return null for a missing row.
            Assert.Throws<FenvitoException>(() => new LightweightFertigungsauftrag(ohneVariante));
        }
    }
}

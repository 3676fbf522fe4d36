/*
 * Describes the "fibuparameter" table as sixty-two readonly TableColumn fields, all created in the
 * constructor against this instance. FiBuParameterID is built first, then registered as primaryKey
 * with autoInc switched on, and the other columns follow in declaration order. Every field name
 * matches its column string exactly, so the declarations and the constructor lines can be read
 * side by side. A new column needs both a field and a constructor line: a readonly field can only
 * be set in the constructor, so one left out there stays null for the life of the instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class FibuparameterTable : Table
	{
		/// <summary>
		/// The only column given key settings in this class; the constructor makes it primaryKey
		/// and sets autoInc right after creating it.
		/// </summary>
		public readonly TableColumn FiBuParameterID;
		public readonly TableColumn bKSTRechnung;
		public readonly TableColumn bKTRRechnung;
		public readonly TableColumn eDatevSchnittstelle;
		public readonly TableColumn eMaske;
		public readonly TableColumn eAufteilung;
		public readonly TableColumn Nachkomma;
		public readonly TableColumn eUSTVoranmeldung;
		public readonly TableColumn eSKR;
		/// <summary>
		/// The Konto fields from here through KontoAufwendungenKursdiff are plain columns with no
		/// extra setup, each built by a single constructor line.
		/// </summary>
		public readonly TableColumn KontoErloese;
		public readonly TableColumn KontoForderungen;
		public readonly TableColumn KontoHauptkasse;
		public readonly TableColumn KontoKasse;
		public readonly TableColumn KontoKosten;
		public readonly TableColumn KontoKuSkonti;
		public readonly TableColumn KontoLiSkonti;
		public readonly TableColumn KontoMwSt;
		public readonly TableColumn KontoPosten;
		public readonly TableColumn KontoVerbindlichkeiten;
		public readonly TableColumn KontoVorsteuer;
		public readonly TableColumn KontoSaldenvortragKu;
		public readonly TableColumn KontoSaldenvortragLi;
		public readonly TableColumn KontoSaldenvortragSK;
		public readonly TableColumn KontoErtraegeKursdiff;
		public readonly TableColumn KontoAufwendungenKursdiff;
		/// <summary>
		/// Columns with a date, fp, b or e prefix receive the same treatment as every other column;
		/// the constructor attaches no type or flag to them.
		/// </summary>
		public readonly TableColumn dateFristSetzung;
		public readonly TableColumn fpMinBetrag;
		public readonly TableColumn MaxMahnStufe;
		public readonly TableColumn ZinsenMahnStufe;
		public readonly TableColumn MahnRhythmus;
		public readonly TableColumn Zahlungsfrist;
		public readonly TableColumn bSollbesteuerung;
		public readonly TableColumn eBuchungPeriodik;
		public readonly TableColumn bBelegeEinzeln;
		public readonly TableColumn StSchlVerkaufID;
		public readonly TableColumn StSchlEinkaufID;
		public readonly TableColumn GeschaeftsJahrID;
		public readonly TableColumn eKennzeichen;
		/// <summary>
		/// VersionHash is an ordinary column here, built like the rest, with no special handling in
		/// this class.
		/// </summary>
		public readonly TableColumn VersionHash;
		public readonly TableColumn bNullBelegeVerbuchen;
		public readonly TableColumn eKontonummern;
		public readonly TableColumn bEingerichtet;
		public readonly TableColumn KreditlimitJahre;
		public readonly TableColumn dateStartFiBu;
		public readonly TableColumn ZMOption;
		/// <summary>
		/// KontoKuSkontiService, KontoMwStService and KontoVorsteuerService resemble KontoKuSkonti,
		/// KontoMwSt and KontoVorsteuer in name only; the constructor creates them as separate,
		/// unrelated columns.
		/// </summary>
		public readonly TableColumn KontoKuSkontiService;
		public readonly TableColumn KontoMwStService;
		public readonly TableColumn KontoVorsteuerService;
		/// <summary>
		/// The six KontoQSt columns are declared and constructed in the same order, so a new one
		/// should be added in both places at the matching position.
		/// </summary>
		public readonly TableColumn KontoQStGwStVerkauf;
		public readonly TableColumn KontoQStGewinnVerkauf;
		public readonly TableColumn KontoQStGewinnEinkauf;
		public readonly TableColumn KontoQStMwStVerkauf;
		public readonly TableColumn KontoQStMwStEinkauf;
		public readonly TableColumn KontoQStGwStEinkauf;
		/// <summary>
		/// QStSchlMwStID, QStSchlGewinnID and QStSchlGwStID are plain columns; nothing in this
		/// class marks them as keys.
		/// </summary>
		public readonly TableColumn QStSchlMwStID;
		public readonly TableColumn QStSchlGewinnID;
		public readonly TableColumn QStSchlGwStID;
		public readonly TableColumn ePeriodenintervallQSt;
		public readonly TableColumn KontoTransitKasse;
		public readonly TableColumn bVorsteuervortrag;
		public readonly TableColumn fpVorsteuervortragBetrag;
		/// <summary>
		/// The last column, and also the last one created in the constructor, which keeps the
		/// declaration order and the construction order aligned.
		/// </summary>
		public readonly TableColumn KontoPostenKasse;

		/// <summary>
		/// Passes the fixed name "fibuparameter" and the caller's alias to Table. Because every
		/// column is created with new against this instance, two instances built with different
		/// aliases never share TableColumn objects.
		/// </summary>
		public FibuparameterTable(string alias) : base("fibuparameter", alias)
		{
			FiBuParameterID = new TableColumn(this, "FiBuParameterID");
			// Assigned only after FiBuParameterID exists; before that line the readonly field
			// still holds null.
			primaryKey = FiBuParameterID;
			// autoInc is set once here and not changed anywhere else in this class.
			autoInc = true;
			bKSTRechnung = new TableColumn(this, "bKSTRechnung");
			bKTRRechnung = new TableColumn(this, "bKTRRechnung");
			eDatevSchnittstelle = new TableColumn(this, "eDatevSchnittstelle");
			eMaske = new TableColumn(this, "eMaske");
			eAufteilung = new TableColumn(this, "eAufteilung");
			Nachkomma = new TableColumn(this, "Nachkomma");
			eUSTVoranmeldung = new TableColumn(this, "eUSTVoranmeldung");
			eSKR = new TableColumn(this, "eSKR");
			KontoErloese = new TableColumn(this, "KontoErloese");
			KontoForderungen = new TableColumn(this, "KontoForderungen");
			KontoHauptkasse = new TableColumn(this, "KontoHauptkasse");
			KontoKasse = new TableColumn(this, "KontoKasse");
			KontoKosten = new TableColumn(this, "KontoKosten");
			KontoKuSkonti = new TableColumn(this, "KontoKuSkonti");
			KontoLiSkonti = new TableColumn(this, "KontoLiSkonti");
			KontoMwSt = new TableColumn(this, "KontoMwSt");
			KontoPosten = new TableColumn(this, "KontoPosten");
			KontoVerbindlichkeiten = new TableColumn(this, "KontoVerbindlichkeiten");
			KontoVorsteuer = new TableColumn(this, "KontoVorsteuer");
			KontoSaldenvortragKu = new TableColumn(this, "KontoSaldenvortragKu");
			KontoSaldenvortragLi = new TableColumn(this, "KontoSaldenvortragLi");
			KontoSaldenvortragSK = new TableColumn(this, "KontoSaldenvortragSK");
			KontoErtraegeKursdiff = new TableColumn(this, "KontoErtraegeKursdiff");
			KontoAufwendungenKursdiff = new TableColumn(this, "KontoAufwendungenKursdiff");
			dateFristSetzung = new TableColumn(this, "dateFristSetzung");
			fpMinBetrag = new TableColumn(this, "fpMinBetrag");
			MaxMahnStufe = new TableColumn(this, "MaxMahnStufe");
			ZinsenMahnStufe = new TableColumn(this, "ZinsenMahnStufe");
			MahnRhythmus = new TableColumn(this, "MahnRhythmus");
			Zahlungsfrist = new TableColumn(this, "Zahlungsfrist");
			bSollbesteuerung = new TableColumn(this, "bSollbesteuerung");
			eBuchungPeriodik = new TableColumn(this, "eBuchungPeriodik");
			bBelegeEinzeln = new TableColumn(this, "bBelegeEinzeln");
			StSchlVerkaufID = new TableColumn(this, "StSchlVerkaufID");
			StSchlEinkaufID = new TableColumn(this, "StSchlEinkaufID");
			GeschaeftsJahrID = new TableColumn(this, "GeschaeftsJahrID");
			eKennzeichen = new TableColumn(this, "eKennzeichen");
			VersionHash = new TableColumn(this, "VersionHash");
			bNullBelegeVerbuchen = new TableColumn(this, "bNullBelegeVerbuchen");
			eKontonummern = new TableColumn(this, "eKontonummern");
			bEingerichtet = new TableColumn(this, "bEingerichtet");
			KreditlimitJahre = new TableColumn(this, "KreditlimitJahre");
			dateStartFiBu = new TableColumn(this, "dateStartFiBu");
			ZMOption = new TableColumn(this, "ZMOption");
			KontoKuSkontiService = new TableColumn(this, "KontoKuSkontiService");
			KontoMwStService = new TableColumn(this, "KontoMwStService");
			KontoVorsteuerService = new TableColumn(this, "KontoVorsteuerService");
			KontoQStGwStVerkauf = new TableColumn(this, "KontoQStGwStVerkauf");
			KontoQStGewinnVerkauf = new TableColumn(this, "KontoQStGewinnVerkauf");
			KontoQStGewinnEinkauf = new TableColumn(this, "KontoQStGewinnEinkauf");
			KontoQStMwStVerkauf = new TableColumn(this, "KontoQStMwStVerkauf");
			KontoQStMwStEinkauf = new TableColumn(this, "KontoQStMwStEinkauf");
			KontoQStGwStEinkauf = new TableColumn(this, "KontoQStGwStEinkauf");
			QStSchlMwStID = new TableColumn(this, "QStSchlMwStID");
			QStSchlGewinnID = new TableColumn(this, "QStSchlGewinnID");
			QStSchlGwStID = new TableColumn(this, "QStSchlGwStID");
			ePeriodenintervallQSt = new TableColumn(this, "ePeriodenintervallQSt");
			KontoTransitKasse = new TableColumn(this, "KontoTransitKasse");
			bVorsteuervortrag = new TableColumn(this, "bVorsteuervortrag");
			fpVorsteuervortragBetrag = new TableColumn(this, "fpVorsteuervortragBetrag");
			KontoPostenKasse = new TableColumn(this, "KontoPostenKasse");
		}
	}
}

/*
 * Maps the table bestellungartikelobjekt for the data layer. The constructor passes the fixed
 * table name and a caller-chosen alias to the base Table. It creates twenty TableColumn objects
 * bound to this instance and marks BestellungArtikelObjektID as the auto-incremented primary key.
 * Every field name here matches its column string exactly, so a field and its column can be found
 * by the same name.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BestellungartikelobjektTable : DatabaseLibrary.Dal.Table
    {
        /// <summary>
        /// Each field is readonly and assigned once in the constructor. Code that builds queries
        /// can hold these column objects for as long as the table instance is in use.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn BestellungArtikelObjektID;
        public readonly DatabaseLibrary.Dal.TableColumn BestellungArtikelPositionenID;
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        public readonly DatabaseLibrary.Dal.TableColumn LieferantID;
        public readonly DatabaseLibrary.Dal.TableColumn HerstellerID;
        public readonly DatabaseLibrary.Dal.TableColumn aSerial;
        public readonly DatabaseLibrary.Dal.TableColumn aCharge;
        public readonly DatabaseLibrary.Dal.TableColumn aZeichnungsnummer;
        public readonly DatabaseLibrary.Dal.TableColumn aVersion;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn aBemerkungen;
        public readonly DatabaseLibrary.Dal.TableColumn dateHerstellung;
        public readonly DatabaseLibrary.Dal.TableColumn dateVerfall;
        public readonly DatabaseLibrary.Dal.TableColumn dateEinkauf;
        public readonly DatabaseLibrary.Dal.TableColumn fpEKP;
        public readonly DatabaseLibrary.Dal.TableColumn fpMenge;
        public readonly DatabaseLibrary.Dal.TableColumn LagerplatzID;
        public readonly DatabaseLibrary.Dal.TableColumn EKFaktorID;
        public readonly DatabaseLibrary.Dal.TableColumn EtikettenProCharge;
        public readonly DatabaseLibrary.Dal.TableColumn bRetoureObjekt;
        /// <summary>
        /// The alias is the only parameter. Everything else about the table, including its name,
        /// its columns and its key, is fixed by this constructor.
        /// </summary>
        public BestellungartikelobjektTable(string alias) : base("bestellungartikelobjekt", alias)
        {
            BestellungArtikelObjektID = new DatabaseLibrary.Dal.TableColumn(this, "BestellungArtikelObjektID");
            // primaryKey must be set after BestellungArtikelObjektID is created. Otherwise it
            // would hold a null reference, because readonly fields start out unassigned.
            primaryKey = BestellungArtikelObjektID;
            autoInc = true;
            // From this point on, the columns are added in the order they are declared. No column
            // other than the key gets special treatment: none of them is marked as a key or as
            // auto-incremented.
            BestellungArtikelPositionenID = new DatabaseLibrary.Dal.TableColumn(this, "BestellungArtikelPositionenID");
            VariantenID = new DatabaseLibrary.Dal.TableColumn(this, "VariantenID");
            LieferantID = new DatabaseLibrary.Dal.TableColumn(this, "LieferantID");
            HerstellerID = new DatabaseLibrary.Dal.TableColumn(this, "HerstellerID");
            aSerial = new DatabaseLibrary.Dal.TableColumn(this, "aSerial");
            aCharge = new DatabaseLibrary.Dal.TableColumn(this, "aCharge");
            aZeichnungsnummer = new DatabaseLibrary.Dal.TableColumn(this, "aZeichnungsnummer");
            aVersion = new DatabaseLibrary.Dal.TableColumn(this, "aVersion");
            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");
            aBemerkungen = new DatabaseLibrary.Dal.TableColumn(this, "aBemerkungen");
            dateHerstellung = new DatabaseLibrary.Dal.TableColumn(this, "dateHerstellung");
            dateVerfall = new DatabaseLibrary.Dal.TableColumn(this, "dateVerfall");
            dateEinkauf = new DatabaseLibrary.Dal.TableColumn(this, "dateEinkauf");
            // fpEKP and fpMenge are created like every other column. The constructor attaches no
            // type or precision information to them.
            fpEKP = new DatabaseLibrary.Dal.TableColumn(this, "fpEKP");
            fpMenge = new DatabaseLibrary.Dal.TableColumn(this, "fpMenge");
            LagerplatzID = new DatabaseLibrary.Dal.TableColumn(this, "LagerplatzID");
            EKFaktorID = new DatabaseLibrary.Dal.TableColumn(this, "EKFaktorID");
            EtikettenProCharge = new DatabaseLibrary.Dal.TableColumn(this, "EtikettenProCharge");
            // bRetoureObjekt is the last column created. Once it is assigned, all twenty readonly
            // fields hold column objects owned by this instance.
            bRetoureObjekt = new DatabaseLibrary.Dal.TableColumn(this, "bRetoureObjekt");
        }
    } /*class*/
} /*namespace*/

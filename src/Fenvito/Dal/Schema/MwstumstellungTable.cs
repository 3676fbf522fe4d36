/*
 * Maps the mwstumstellung table for the DatabaseLibrary data layer as a Table subclass. The
 * constructor passes the fixed table name and a caller-supplied alias to the base class. It then
 * creates one TableColumn per column, each bound to this instance. MwStID becomes the primary key
 * and autoInc is switched on before the other columns are built.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Sealed, so no subclass can add or replace columns of this table shape.
    /// </summary>
    public sealed class MwstumstellungTable : Table
    {

        /// <summary>
        /// Each column field is readonly and assigned only in the constructor, so an instance keeps
        /// the same TableColumn objects for its whole lifetime.
        /// </summary>
        public readonly TableColumn MwStID;
        public readonly TableColumn eSKR;
        public readonly TableColumn bErmaesigt;
        public readonly TableColumn dateUmstellung;
        public readonly TableColumn fpSteuersatzAlt;
        public readonly TableColumn fpSteuersatzNeu;
        public readonly TableColumn StSchlEinkaufNeu;
        public readonly TableColumn StSchlVerkaufNeu;
        public readonly TableColumn KontoNeuMwSt;
        public readonly TableColumn KontoNeuVSt;
        public readonly TableColumn KontoNeuMwStNF;
        public readonly TableColumn KontoNeuErloes;
        public readonly TableColumn KontoNeuKosten;
        public readonly TableColumn KontoNeuSkontiKunden;
        public readonly TableColumn KontoNeuSkontiLieferanten;
        public readonly TableColumn KontoNeuInnerErwerbe;
        public readonly TableColumn KontoNeuInnerErloese;
        public readonly TableColumn KontoNeuInnerErwerbeVSt;
        public readonly TableColumn KontoNeuInnerErwerbeMwSt;
        public readonly TableColumn KontoNeuInnerErloeseVSt;
        public readonly TableColumn KontoNeuInnerErloeseMwSt;
        public readonly TableColumn fpSteuersatzAltBeleg;
        public readonly TableColumn fpSteuersatzNeuBeleg;


        /// <summary>
        /// The alias is handed through unchanged: instances built with aliases "a" and "b" both
        /// name mwstumstellung but carry different aliases.
        /// </summary>
        public MwstumstellungTable(string alias) 
            : base("mwstumstellung", alias)
        { 
            // The key column must exist before primaryKey is pointed at it; swapping these two
            // lines would store null as the primary key.
            MwStID = new TableColumn(this, "MwStID");
            this.primaryKey = this.MwStID;
            // autoInc is set together with the key, and nothing in this class resets it.
            autoInc = true;

            // Only the string reaches TableColumn as the column name, and here it matches each
            // field name exactly, so renaming a field does not rename the column.
            eSKR = new TableColumn(this, "eSKR");
            bErmaesigt = new TableColumn(this, "bErmaesigt");
            dateUmstellung = new TableColumn(this, "dateUmstellung");
            fpSteuersatzAlt = new TableColumn(this, "fpSteuersatzAlt");
            fpSteuersatzNeu = new TableColumn(this, "fpSteuersatzNeu");
            StSchlEinkaufNeu = new TableColumn(this, "StSchlEinkaufNeu");
            StSchlVerkaufNeu = new TableColumn(this, "StSchlVerkaufNeu");
            KontoNeuMwSt = new TableColumn(this, "KontoNeuMwSt");
            KontoNeuVSt = new TableColumn(this, "KontoNeuVSt");
            KontoNeuMwStNF = new TableColumn(this, "KontoNeuMwStNF");
            KontoNeuErloes = new TableColumn(this, "KontoNeuErloes");
            KontoNeuKosten = new TableColumn(this, "KontoNeuKosten");
            KontoNeuSkontiKunden = new TableColumn(this, "KontoNeuSkontiKunden");
            KontoNeuSkontiLieferanten = new TableColumn(this, "KontoNeuSkontiLieferanten");
            KontoNeuInnerErwerbe = new TableColumn(this, "KontoNeuInnerErwerbe");
            KontoNeuInnerErloese = new TableColumn(this, "KontoNeuInnerErloese");
            KontoNeuInnerErwerbeVSt = new TableColumn(this, "KontoNeuInnerErwerbeVSt");
            KontoNeuInnerErwerbeMwSt = new TableColumn(this, "KontoNeuInnerErwerbeMwSt");
            KontoNeuInnerErloeseVSt = new TableColumn(this, "KontoNeuInnerErloeseVSt");
            KontoNeuInnerErloeseMwSt = new TableColumn(this, "KontoNeuInnerErloeseMwSt");
            fpSteuersatzAltBeleg = new TableColumn(this, "fpSteuersatzAltBeleg");
            fpSteuersatzNeuBeleg = new TableColumn(this, "fpSteuersatzNeuBeleg");
        }
    }
}

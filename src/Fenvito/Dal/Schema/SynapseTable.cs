/*
 * Maps the synapse table under a caller-supplied alias. SynapseID is primaryKey with autoInc set,
 * and nine further columns follow as readonly TableColumn fields, each created with this table as
 * owner.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SynapseTable : Table
    {
        public readonly TableColumn SynapseID;
        public readonly TableColumn aModul;
        public readonly TableColumn aFormular;
        public readonly TableColumn aMethode;
        public readonly TableColumn aPfad;
        public readonly TableColumn aKlasse;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn aNecessaryInterface;
        public readonly TableColumn bEnabled;
        public readonly TableColumn VersionHash;
        
        public SynapseTable(string alias):base("synapse", alias)
        {
            SynapseID = new TableColumn(this, "SynapseID");
            primaryKey = SynapseID;
			// autoInc is set right after primaryKey, in the same order as the other classes here
			// that set it.
			autoInc = true;
            aModul = new TableColumn(this, "aModul");
            aFormular = new TableColumn(this, "aFormular");
            aMethode = new TableColumn(this, "aMethode");
            aPfad = new TableColumn(this, "aPfad");
            aKlasse = new TableColumn(this, "aKlasse");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            aNecessaryInterface = new TableColumn(this, "aNecessaryInterface");
            // A readonly field can only be assigned in this constructor. Adding a column therefore
            // needs both a new field and its creation here.
            bEnabled = new TableColumn(this, "bEnabled");
            VersionHash = new TableColumn(this, "VersionHash");
            
        }
    }
}

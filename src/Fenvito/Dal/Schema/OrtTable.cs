/*
 * Describes the ort table as an aliased Table with eight columns, all built once in the
 * constructor.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class OrtTable : Table
    {
        public readonly TableColumn OrtID;
        public readonly TableColumn BundID;
        public readonly TableColumn LandID;
        public readonly TableColumn aPLZ;
        public readonly TableColumn aOrt;
        public readonly TableColumn aVorwahl;
        public readonly TableColumn bBenutzerdefiniert;
        public readonly TableColumn VersionHash;

        public OrtTable(string alias)
            : base("ort", alias)
        {
            OrtID = new TableColumn(this, "OrtID");
            // primaryKey and autoInc are inherited members set on this instance. They come right
            // after OrtID is created, since primaryKey must point at an existing column object
            // rather than null.
            primaryKey = OrtID;
            autoInc = true;
            BundID = new TableColumn(this, "BundID");
            LandID = new TableColumn(this, "LandID");
            aPLZ = new TableColumn(this, "aPLZ");
            aOrt = new TableColumn(this, "aOrt");
            aVorwahl = new TableColumn(this, "aVorwahl");
            bBenutzerdefiniert = new TableColumn(this, "bBenutzerdefiniert");
            // VersionHash is created last and is a plain column here; nothing in this class treats
            // it differently from the others.
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}

/*
 * Maps the stringkey table under a caller-supplied alias. StringKeyID becomes primaryKey with
 * autoInc set, and the remaining five columns are exposed as readonly TableColumn fields bound to
 * this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StringkeyTable : Table
    {
        public readonly TableColumn StringKeyID;
        public readonly TableColumn aKey;
        public readonly TableColumn MaxPixelBreite;
        public readonly TableColumn Version;
        public readonly TableColumn ZpAvVersion;
        public readonly TableColumn HCRC32;
        
        public StringkeyTable(string alias):base("stringkey", alias)
        {
            StringKeyID = new TableColumn(this, "StringKeyID");
            primaryKey = StringKeyID;
			autoInc = true;
            aKey = new TableColumn(this, "aKey");
            MaxPixelBreite = new TableColumn(this, "MaxPixelBreite");
            Version = new TableColumn(this, "Version");
            // Field and column names differ here: ZpAv_Version has an underscore, and hCRC32
            // starts in lower case.
            ZpAvVersion = new TableColumn(this, "ZpAv_Version");
            HCRC32 = new TableColumn(this, "hCRC32");
            
        }
    }
}

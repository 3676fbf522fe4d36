/*
 * Maps the stringkeysourcefiles table under a given alias with two columns. FileID is primaryKey,
 * and autoInc is set to true right after the key is registered.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StringkeysourcefilesTable : Table
    {
        public readonly TableColumn FileID;
        public readonly TableColumn Filepath;
        
        public StringkeysourcefilesTable(string alias):base("stringkeysourcefiles", alias)
        {
            FileID = new TableColumn(this, "FileID");
            primaryKey = FileID;
			autoInc = true;
            Filepath = new TableColumn(this, "Filepath");
            
        }
    }
}

/*
 * Maps the "awmodule" table as a Table subclass. Its constructor binds three named columns, makes
 * ModulID the key and sets the autoInc flag.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class AwmoduleTable : Table
    {
        public AwmoduleTable(string alias)
            : base("awmodule", alias)
        {  
            ModulID = new TableColumn(this, "ModulID");
            primaryKey = ModulID;
			// This is set in the constructor, so every instance carries the flag whatever alias it
			// was given.
			autoInc = true;
            aModulName = new TableColumn(this, "aModulName");
            aDll = new TableColumn(this, "aDll");
        }

        public readonly TableColumn ModulID;
        public readonly TableColumn aModulName;
        public readonly TableColumn aDll;
    }
}

/*
 * Maps the ressourcenzuordnung table with two columns, RessourcenbelegungsID and
 * RessourcenheaderID, both created in the constructor against this instance and the alias passed
 * to Table; autoInc is not set here.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    public sealed class RessourcenzuordnungTable : Table
    {

        public readonly TableColumn RessourcenbelegungsID;
        public readonly TableColumn RessourcenheaderID;

        public RessourcenzuordnungTable(string alias)
          : base("ressourcenzuordnung", alias)
        {

            this.RessourcenbelegungsID = new TableColumn(this, "RESSOURCENBELEGUNGSID");
            this.primaryKey = this.RessourcenbelegungsID;
            this.RessourcenheaderID = new TableColumn(this, "RESSOURCENHEADERID");
            this.primaryKey = this.RessourcenheaderID;
        }
    }
}

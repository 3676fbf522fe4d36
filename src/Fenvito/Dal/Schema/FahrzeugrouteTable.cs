/*
 * Maps the "fahrzeugroute" table to a sealed Table subclass with nine readonly TableColumn fields,
 * each created in the constructor with a string equal to its field name. Unlike the other Fahrzeug
 * tables here, it declares no FahrzeugID column, only its own key and the columns listed below.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    public sealed class FahrzeugrouteTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn FahrzeugRouteID; // Primärschlüssel
        public readonly TableColumn fpEntfernung;
        public readonly TableColumn aVonOrt;
        public readonly TableColumn aVonPLZ;
        public readonly TableColumn aNachOrt;
        public readonly TableColumn aNachPLZ;
        public readonly TableColumn aRoute;
        public readonly TableColumn aVonStrasse;
        public readonly TableColumn aNachStrasse;

        public FahrzeugrouteTable(string alias)
            : base("fahrzeugroute", alias)
        {
            // FahrzeugRouteID is created before it is set as primaryKey, and autoInc is then set
            // to true, as in the other tables with autoInc.
            FahrzeugRouteID = new TableColumn(this, "FahrzeugRouteID");
            primaryKey = FahrzeugRouteID;
            autoInc = true;
            fpEntfernung = new TableColumn(this, "fpEntfernung");
            aVonOrt = new TableColumn(this, "aVonOrt");
            aVonPLZ = new TableColumn(this, "aVonPLZ");
            aNachOrt = new TableColumn(this, "aNachOrt");
            aNachPLZ = new TableColumn(this, "aNachPLZ");
            aRoute = new TableColumn(this, "aRoute");
            aVonStrasse = new TableColumn(this, "aVonStrasse");
            aNachStrasse = new TableColumn(this, "aNachStrasse");
        }
    }
}
